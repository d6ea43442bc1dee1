/*
 * Holds one restriction facet as a name and a string value for editing in a property grid. When
 * the restriction belongs to a custom constrained type, every property is exposed read-only.
 */
using System;
using System.Xml.Schema;
using System.ComponentModel;

namespace Evnevia.Composer.Schema.Impl
{
	/// <summary>
	/// Summary description for SchemaRestriction_Impl.
	/// </summary>
	public class SchemaRestriction_Impl : SchemaCustomTypeDescriptor, IRestriction
	{
		/// <summary>
		/// Starts as the "length" facet until the user picks another name from
		/// RestrictionConverter's fixed list.
		/// </summary>
		private string m_type = "length";
		private string m_value = string.Empty;
		private bool m_cct = false;

		public SchemaRestriction_Impl()
		{
		}

		public SchemaRestriction_Impl(bool cct)
		{
			m_cct = cct;
		}

		/// <summary>
		/// Gets or sets the value indicating this is restriction is for 
		/// custom constrained type or not.
		/// </summary>
		[BrowsableAttribute(false)]
		public bool IsCct
		{
			get { return m_cct; }
			set { m_cct = value; }
		}

		[TypeConverterAttribute(typeof(RestrictionConverter))]					
		public string RestrictionType
		{
			get { return m_type; }
			set { m_type = value; }
		}

		public string RestrictionValue
		{
			get { return m_value; }
			set { m_value = value; }
		}
		public override PropertyDescriptorCollection GetProperties(Attribute [] attributes)
		{
			PropertyDescriptorCollection pdc = new PropertyDescriptorCollection (null);
			ReadOnlyProperty rop;
			// Passing true skips this class's own custom descriptor, so the lookup reads the plain
			// reflected properties instead of calling back into this override.
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties (this, attributes, true))
			{
				if (IsCct)
				{			
					// Each property keeps its original descriptor but is wrapped as read-only, so
					// the grid blocks edits while still showing the values.
					rop = new ReadOnlyProperty (pd, true);

					pdc.Add(rop);				
				}
				else
					pdc.Add(pd);
			}

			return pdc;
		}
		
	}
}
