/*
 * Schema node for a complex-typed element: SetInfo copies each attribute use of the compiled type
 * into Attributes before recording occurrence limits, and the comment builders add a type header
 * and list child nodes that may be left out.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Collections;
using System.Text;
using Evnevia.Data.Xml.ValueInstances;

namespace Evnevia.Data.Xml.SchemaInstances
{
	public class ComplexInstance : SchemaInstance
	{
		#region class construct
		public ComplexInstance()
		{
		}
		#endregion

		#region override base methods
		public override ValueInstance GetValueInstance()
		{
			return new ComplexValue();
		}

		public override void SetInfo(XmlSchemaElement element)
		{
			XmlSchemaComplexType type = (XmlSchemaComplexType)element.ElementType;
			// AttributeUses is filled by schema compilation and covers attributes inherited from
			// base types too.
			XmlSchemaObjectTable table = type.AttributeUses;
			if (table.Names.Count > 0) 
			{
				XmlQualifiedName[] qnames = new XmlQualifiedName[table.Names.Count];
				table.Names.CopyTo(qnames, 0);
				foreach (XmlQualifiedName qname in qnames)
				{
					AttributeInstance att = new AttributeInstance();
					att.Key = qname.Name;
					att.Use = ((XmlSchemaAttribute)table[qname]).Use;
					att.Default = ((XmlSchemaAttribute)table[qname]).DefaultValue;
					
					// AttributeType is either a bare datatype or a schema type; both paths end
					// with the CLR value type.
					object o = ((XmlSchemaAttribute)table[qname]).AttributeType;
					if (o is XmlSchemaDatatype)
					{
						XmlSchemaDatatype datai = (XmlSchemaDatatype) o;
						att.DataType = datai.ValueType;
					}
					else
					{
						XmlSchemaType datai = (XmlSchemaType) o;
						att.DataType = datai.Datatype.ValueType;
					}

					// Attributes is never cleared here, so a second SetInfo call adds each
					// attribute again.
					Attributes.Add(att);
				}
			}
			
			base.SetInfo(element);
		}

		public override StringBuilder GetComments()
		{
			StringBuilder comments = base.GetComments();
			
			string str = "Type : Complex" + '\r' + '\n' + '\r' + '\n';
			
			comments.Insert(0, str);
			bool bFirst = true;
			// Example: children a with MinOccur 0 and b with MinOccur 1 append "Optional :" once,
			// then "    a"; with no optional child nothing is appended.
			foreach (SchemaInstance schema in ChildInstances) 
				if (schema.MinOccur == decimal.Zero)
				{
					if (bFirst) 
					{
						comments.Append("Optional :");
						comments.Append(NewLine);
						bFirst = false;
					}
					comments.Append("    " + schema.Name);
					comments.Append(NewLine);
				}

			return comments;
		}

		public override ArrayList GetCommentsText()
		{
			ArrayList list = base.GetCommentsText();
			
			string str = (string)list[0];
			str = " <" + Name + "> ... </" + Name + ">. Type : Complex. " + str;
			list[0] = str;
			
			return list;
		}
		#endregion 
	}
}
