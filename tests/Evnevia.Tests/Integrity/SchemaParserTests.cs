/*
 * Loads a sample schema and data file into the schema and value trees, then checks nesting and
 * parent links. It writes the values back as XML and checks how a recursive element and an xs:any
 * are represented. The schema is loaded and its root element chosen before a document is loaded
 * and LoadValue builds the value tree.
 */
using System.IO;
using System.Xml;
using Evnevia.Data.Xml;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.Data.Xml.ValueInstances;
using Xunit;

namespace Evnevia.Tests.Integrity
{
	public class SchemaParserTests
	{
		[Fact]
		public void SchemaLoadsIntoValueTreeWithNestedChildrenAndIsWrittenBack()
		{
			SchemaStructure structure = new SchemaStructure();
			structure.LoadSchema(Sample.Path("schemas", "Wdd", "1.0", "Order.xsd"));
			structure.SelectRootElement("Order");
			structure.LoadXmlDocument(Sample.Path("data", "Order-valid.xml"));
			structure.LoadValue();

			// Index 1 of the root's schema children is the customer element, whose three children
			// come in schema order.
			SchemaInstance customer = structure.Root.ChildInstances[1];
			Assert.Equal(new[] { "Name", "Phone", "Email" }, new[] { customer.ChildInstances[0].Name, customer.ChildInstances[1].Name, customer.ChildInstances[2].Name });

			ValueInstance order = structure.RootValue;
			Assert.Equal(4, order.ChildValues.Count);
			Assert.Same(order, order.ChildValues[1].ParentValueInstance);
			Assert.Equal("customer@example.org", order.ChildValues[1].ChildValues[1].Value);

			XmlDocument written = new XmlDocument();
			written.LoadXml(order.CreateXmlResult(null, null, false));
			Assert.Equal("2026-12-01", written.DocumentElement.GetAttribute("Date"));
			Assert.Equal("customer@example.org", written.SelectSingleNode("/*/*[2]/*[2]").InnerText);
			Assert.Equal("1", written.SelectSingleNode("/*/*[4]/*[2]").InnerText);
		}

		[Fact]
		public void RecursiveElementIsAddedOnceWithoutItsChildren()
		{
			string xsd = Path.Combine(TestFolder.Create(), "Part.xsd");
			File.WriteAllText(xsd, "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>"
				+ "<xs:element name='Part' type='PartType'/>"
				+ "<xs:complexType name='PartType'><xs:sequence><xs:element name='Code' type='xs:string'/>"
				+ "<xs:element name='Part' type='PartType' minOccurs='0'/><xs:any namespace='##other' minOccurs='0'/></xs:sequence></xs:complexType>"
				+ "</xs:schema>");

			SchemaStructure structure = new SchemaStructure();
			structure.LoadSchema(xsd);
			structure.SelectRootElement("Part");

			// Index 1 is the inner Part, after Code at index 0. It is marked as a repeat and given
			// no children, so the recursive type is expanded only once.
			SchemaInstance inner = structure.Root.ChildInstances[1];
			Assert.True(inner.IsRepeat);
			Assert.Equal(0, inner.ChildInstances.Count);
			// The xs:any particle becomes an AnyInstance at index 2.
			Assert.IsType<AnyInstance>(structure.Root.ChildInstances[2]);
		}
	}
}
