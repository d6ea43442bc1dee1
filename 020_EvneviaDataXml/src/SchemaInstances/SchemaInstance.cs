/*
 * Base node of a tree built from an XML schema: it holds a name, a parent link, child nodes,
 * attribute declarations, occurrence limits and a shared SchemaStructure. SetInfo copies the
 * occurrence limits from an XmlSchemaElement, and subclasses extend it with their type details.
 * GetComments builds a multi-line description and GetCommentsText a one-sentence summary, both of
 * which subclasses prefix with type information. GetValueInstance is the factory that each
 * subclass overrides to create its matching value object.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;
using Evnevia.Data.Xml.ValueInstances;

namespace Evnevia.Data.Xml.SchemaInstances
{
	public class SchemaInstance
	{
		#region class variaribles
		private string strName = string.Empty;

		private SchemaInstance parentInstance = null;

		private SchemaInstanceCollection childInstances = new SchemaInstanceCollection();

		private XmlSchemaObject baseType = null;

		private object refType = null;

		/// <summary>
		/// Both numeric and string forms are kept because an unbounded maxOccurs shows as
		/// decimal.MaxValue in the number and as "unbounded" only in the string.
		/// </summary>
		private decimal dMinOccur = decimal.Zero;

		private decimal dMaxOccur = decimal.Zero;

		private string strMinOccur = string.Empty;

		private string strMaxOccur = string.Empty;

		private AttributeInstanceCollection atts = new AttributeInstanceCollection();

		private SchemaStructure structure = null;

		private bool bIsRepeat = false;

		/// <summary>
		/// Replaced on each GetComments call; subclasses edit the returned builder, so this holds
		/// their additions too.
		/// </summary>
		private System.Text.StringBuilder comments = new System.Text.StringBuilder();

		#endregion

		#region text formate
		/// <summary>
		/// Appended as a carriage return and line feed pair.
		/// </summary>
		public static char[] NewLine = new char[]{'\r', '\n'};
		#endregion
		
		#region class constructor
		public SchemaInstance()
		{
		}

		public virtual void SetInfo(XmlSchemaElement element)
		{
			dMinOccur = element.MinOccurs;
			dMaxOccur = element.MaxOccurs;
			strMinOccur = element.MinOccursString;
			strMaxOccur = element.MaxOccursString;
		}

		public virtual ValueInstance GetValueInstance()
		{
			return new ValueInstance();
		}

		#endregion

		#region public properties

		public string GetFullPath()
		{
			// Example: Qty under Line under root Order gives "Order/Line/Qty"; a node without
			// ParentInstance returns just its Name.
			if (ParentInstance != null) return ParentInstance.GetFullPath() + "/" + Name;
			else return Name;
		}

		public virtual StringBuilder GetComments()
		{
			comments = new StringBuilder();

			// The string form is null when the schema omits the attribute, so it is checked before
			// ToUpper and the number then decides.
			if (MinOccurString != null && MinOccurString.ToUpper() == "UNBOUNDED")
			{
				comments.Append("MinOccur : Unlimited");
				comments.Append(NewLine);
				comments.Append(NewLine);
			}
			else if (MinOccur == decimal.Zero)
			{
				comments.Append("MinOccur : 0");
				comments.Append(NewLine);
				comments.Append(NewLine);
			}
			else if (MinOccur > decimal.Zero) 
			{
				comments.Append("MinOccur : " + MinOccur.ToString());
				comments.Append(NewLine);
				comments.Append(NewLine);
			}
			
			// Example: maxOccurs="unbounded" prints "MaxOccur : Unlimited" instead of the digits
			// of decimal.MaxValue.
			if (MaxOccurString != null && MaxOccurString.ToUpper() == "UNBOUNDED")
			{
				comments.Append("MaxOccur : Unlimited");
				comments.Append(NewLine);
				comments.Append(NewLine);
			} 
			else if (MaxOccur == decimal.Zero) 
			{
				comments.Append("MaxOccur : 0");
				comments.Append(NewLine);
				comments.Append(NewLine);
			}
			else if (MaxOccur > decimal.Zero) 
			{
				comments.Append("MaxOccur : " + MaxOccur.ToString());
				comments.Append(NewLine);
				comments.Append(NewLine);
			}

			return comments;
		}

		public virtual ArrayList GetCommentsText()
		{
			ArrayList list = new ArrayList();
			
			string str = string.Empty;			

			// Example: MinOccur 0 and MaxOccur 3 give "Optional. ... repeat at most 3 time(s). ";
			// MinOccur 2 with unbounded gives "Mandatory. Repeat at least 2 time(s). ".
			if (MinOccur == decimal.Zero) 
			{
				str = "Optional. If not used, please delete the section.";
				// Unbounded is tested first, since MaxOccur alone would give decimal.MaxValue.
				if (MaxOccurString != null && MaxOccurString.ToUpper() == "UNBOUNDED") str += " If used, repeat for any times. ";
				else if (MaxOccur > decimal.Zero) str += " If used, repeat at most " + MaxOccur.ToString() + " time(s). ";
			} 
			else if (MinOccur > decimal.Zero) 
			{
				str = "Mandatory. Repeat at least " + MinOccur.ToString() + " time(s)";
				if (MaxOccurString != null && MaxOccurString.ToUpper() == "UNBOUNDED") str += ". ";
				else if (MaxOccur > decimal.Zero) str += " and at most " + MaxOccur.ToString() + " time(s). ";
			}

			// Exactly one entry is always added, which subclasses read back as list[0].
			list.Add(str);
			
			return list;
		}
		#endregion 

		#region getter and setter methods for the private class variables
		public string Name
		{
			get{return this.strName;}
			set{this.strName = value;}
		}

		public SchemaInstance ParentInstance
		{
			get{return this.parentInstance;}
			set{this.parentInstance = value;}
		}

		public SchemaInstanceCollection ChildInstances
		{
			get{return this.childInstances;}
			set{this.childInstances = value;}
		}

		public XmlSchemaObject BaseType
		{
			get{return this.baseType;}
			set{this.baseType = value;}
		}

		public Object RefType
		{
			get{return this.refType;}
			set{this.refType= value;}
		}

		public decimal MinOccur
		{
			get{return this.dMinOccur;}
			set{this.dMinOccur= value;}
		}

		public decimal MaxOccur
		{
			get{return this.dMaxOccur;}
			set{this.dMaxOccur= value;}
		}

		public string MinOccurString
		{
			get{return this.strMinOccur;}
			set{this.strMinOccur= value;}
		}

		public string MaxOccurString
		{
			get{return this.strMaxOccur;}
			set{this.strMaxOccur= value;}
		}

		public AttributeInstanceCollection Attributes
		{
			get{return this.atts;}
			set{this.atts= value;}
		}

		public SchemaStructure SchemaStructure
		{
			get{return this.structure;}
			set{this.structure = value;}
		}

		public bool IsRepeat
		{
			get{return this.bIsRepeat;}
			set{this.bIsRepeat = value;}
		}

		public System.Text.StringBuilder Comments
		{
			get{return this.comments;}
			set{this.comments = value;}
		}

		#endregion
	}
}
