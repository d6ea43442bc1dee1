/*
 * Describes one schema-declared attribute: its name, its XmlSchemaUse, its default text and the
 * CLR type of its values.
 */
using System;
using System.Xml.Schema;

namespace Evnevia.Data.Xml.SchemaInstances
{
	public class AttributeInstance
	{
		private string strKey = string.Empty;

		private XmlSchemaUse use	= XmlSchemaUse.None;

		private string strDefault = string.Empty;

		/// <summary>
		/// Starts as string; ComplexInstance and SimpleContentInstance overwrite it with the
		/// attribute type's CLR type.
		/// </summary>
		private System.Type dataType = typeof(string);

		public AttributeInstance()
		{
		}

		public string Key
		{
			get{return this.strKey;}
			set{this.strKey = value;}
		}

		public XmlSchemaUse Use
		{
			get{return this.use;}
			set{this.use = value;}
		}

		public string Default
		{
			get{return this.strDefault;}
			set{this.strDefault = value;}
		}

		public System.Type DataType
		{
			get{return this.dataType;}
			set{this.dataType = value;}
		}
	}
}
