/*
 * Schema node for an element typed directly by a built-in datatype; SetInfo records that
 * datatype's CLR type and the local name of the element's type name, then the occurrence limits.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using Evnevia.Data.Xml.ValueInstances;

namespace Evnevia.Data.Xml.SchemaInstances
{
	public class BaseTypeInstance : SimpleInstance
	{
		#region class variables
		private string typeName = string.Empty;
		#endregion 

		#region class construct
		public BaseTypeInstance()
		{
		}
		#endregion

		#region override base methods
		public override void SetInfo(XmlSchemaElement element)
		{
			// ElementType must be an XmlSchemaDatatype here, or the cast throws
			// InvalidCastException.
			XmlSchemaDatatype type = (XmlSchemaDatatype)element.ElementType;
			this.BaseDataType = type.ValueType;
			typeName = element.SchemaTypeName.Name;

			base.SetInfo(element);
		}

		public override ValueInstance GetValueInstance()
		{
			return new BaseTypeValue();
		}
		#endregion

		#region class getters and setters
		public string TypeName
		{
			get{return typeName;}
			set{typeName = value;}
		}
		#endregion 
	}
}
