using System;
using System.Xml;
using System.Xml.Schema;

using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.Data.Xml.ValueInstances;

namespace Evnevia.Data.Xml
{
	public partial class SchemaParser
	{
		/// <summary>
		/// Builds the child instances of instanceParent from the items of a sequence, choice or all.
		/// Nested groups add their items to the same parent, and a wildcard becomes an AnyInstance
		/// named "any". A complex element whose name already stands Depth times among the ancestors
		/// (a recursive type) is added without its children and marked IsRepeat.
		/// </summary>
		/// <param name="group"></param>
		/// <param name="instanceParent"></param>
		/// <param name="structure"></param>
		public static void BuildChildSchema (XmlSchemaGroupBase group, SchemaInstance instanceParent, SchemaStructure structure)
		{
			if (group == null)
				return;

			foreach (XmlSchemaObject item in group.Items)
			{
				if (item is XmlSchemaElement)
				{
					XmlSchemaElement element = (XmlSchemaElement) item;
					string strName = (element.Name != null) ? element.Name : element.QualifiedName.Name;

					if (element.ElementType is XmlSchemaComplexType && CheckRepeat (instanceParent, strName, 0) >= Depth)
					{
						SchemaInstance instanceRepeat = new ComplexInstance();
						SetInstance (instanceParent, instanceRepeat, element, structure);
						instanceRepeat.IsRepeat = true;
					}
					else
						BuildSchemaInstance (instanceParent, element, structure);
				}
				else if (item is XmlSchemaGroupBase)
					BuildChildSchema ((XmlSchemaGroupBase) item, instanceParent, structure);
				else if (item is XmlSchemaGroupRef)
					BuildChildSchema (((XmlSchemaGroupRef) item).Particle, instanceParent, structure);
				else if (item is XmlSchemaAny)
				{
					XmlSchemaAny any = (XmlSchemaAny) item;
					AnyInstance instanceAny = new AnyInstance();
					instanceAny.Name = "any";
					instanceAny.ParentInstance = instanceParent;
					instanceAny.BaseType = any;
					instanceAny.MinOccur = any.MinOccurs;
					instanceAny.MaxOccur = any.MaxOccurs;
					instanceAny.MinOccurString = any.MinOccursString;
					instanceAny.MaxOccurString = any.MaxOccursString;
					instanceAny.SchemaStructure = structure;
					instanceParent.ChildInstances.Add (instanceAny);
				}
			}
		}

		/// <summary>
		/// Builds the values of the child elements of nodeParent. Each element is matched to a child
		/// schema instance by name, ignoring case as GetRootValue does; elements that match none
		/// are skipped. Nothing is built when there is no node or value.
		/// </summary>
		/// <param name="nodeParent"></param>
		/// <param name="valueParent"></param>
		/// <param name="instanceParent"></param>
		public static void BuildChildValues (XmlNode nodeParent, ValueInstance valueParent, SchemaInstance instanceParent)
		{
			if (nodeParent == null || valueParent == null)
				return;

			foreach (XmlNode node in nodeParent.ChildNodes)
			{
				if (node.NodeType != XmlNodeType.Element)
					continue;

				foreach (SchemaInstance instance in instanceParent.ChildInstances)
				{
					if (node.Name.ToUpper () == instance.Name.ToUpper ())
					{
						ValueInstance valueInstance = BuildValue (node, instance);
						valueInstance.ParentValueInstance = valueParent;
						valueParent.ChildValues.Add (valueInstance);

						BuildChildValues (node, valueInstance, instance);
						break;
					}
				}
			}
		}
	}
}
