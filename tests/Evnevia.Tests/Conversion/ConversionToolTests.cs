/*
 * Runs ConversionTool on the sample order with each kind of protocol and checks the written files.
 * The .cnv mappings produce XML, CSV and PDF, and an XSL stylesheet produces HTML. It also covers
 * the helpers around conversion: date arithmetic, empty-node removal, protocol filtering and CSV
 * parsing. Convert is the shared entry point, and it first asserts that the tool's boolean result
 * always equals !HasError. Sample inputs and protocols come from the Conversion/Sample test data
 * folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using Evnevia.ComposerCommon;
using Evnevia.Conversion;
using Xunit;

namespace Evnevia.Tests.Conversion
{
	public class ConversionToolTests
	{
		private static string Sample(string name)
		{
			return TestFolder.Data("Conversion", "Sample", name);
		}

		/// <summary>
		/// templateDirs is applied only when given, so otherwise the tool keeps its own
		/// namespace-to-folder list.
		/// </summary>
		private static ConversionTool Convert(string input, string mapping, string output, ArrayList templateDirs = null)
		{
			ConversionTool tool = new ConversionTool(input, mapping, output);
			if (templateDirs != null)
				tool.NamespaceToLocalDirectoryList = templateDirs;
			bool ok = tool.Convert();
			// Checks that the return value and HasError agree for every conversion, successful or
			// not.
			Assert.Equal(!tool.HasError, ok);
			return tool;
		}

		[Fact]
		public void CnvConvertsOrderIntoTargetXmlWithoutEmptyNodes()
		{
			string output = Path.Combine(TestFolder.Create(), "Shipment.xml");

			ConversionTool tool = Convert(Sample("Order.xml"), Sample("Order-Shipment.cnv"), output);

			// Joining ErrorList into the assertion message shows the tool's errors when the
			// assertion fails.
			Assert.False(tool.HasError, string.Join("\n", tool.ErrorList.Cast<string>()));
			XmlDocument doc = new XmlDocument();
			doc.Load(output);
			XmlElement root = doc.DocumentElement;
			Assert.Equal("Shipment", root.Name);
			// schemaLocation is read from the XML Schema instance namespace.
			Assert.Equal("http://schemas.example.org/evnevia/wdd/1.0/Shipment.xsd", root.GetAttribute("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance"));
			Assert.Equal("A-1001", root["OrderRef"].InnerText);
			// The urn:evnevia extension object: seven days after the order date.
			Assert.Equal("2026-12-08", root["Due"].InnerText);
			Assert.Equal("Sample Customer", root["To"].InnerText);
			Assert.Equal(new[] { "P-1:2", "P-2:1" }, root.GetElementsByTagName("Item").Cast<XmlElement>().Select(e => e["Code"].InnerText + ":" + e["Count"].InnerText));
			// No Note element is present: empty nodes are dropped from the output.
			Assert.Null(root["Note"]);
		}

		[Fact]
		public void CnvConvertsOrderIntoCsvWithHeaderAndQuotes()
		{
			string output = Path.Combine(TestFolder.Create(), "Lines.csv");

			ConversionTool tool = Convert(Sample("Order.xml"), Sample("Order-Lines.cnv"), output);

			Assert.False(tool.HasError, string.Join("\n", tool.ErrorList.Cast<string>()));
			// The header comes first, every field is in double quotes, and each order line gives
			// one row repeating the order number.
			Assert.Equal(new[] { "\"Order\",\"Code\",\"Quantity\"", "\"A-1001\",\"P-1\",\"2\"", "\"A-1001\",\"P-2\",\"1\"" }, File.ReadAllLines(output));
		}

		[Fact]
		public void XslRendersOrderAsHtml()
		{
			string output = Path.Combine(TestFolder.Create(), "Order.html");

			ConversionTool tool = Convert(Sample("Order.xml"), Sample("Order-Html.xsl"), output);

			Assert.False(tool.HasError, string.Join("\n", tool.ErrorList.Cast<string>()));
			string html = File.ReadAllText(output);
			Assert.Contains("<title>Order A-1001</title>", html);
			Assert.Contains("<td>P-2</td>", html);
		}

		[Fact]
		public void PdfFormDataConvertedThroughCnvIntoOrder()
		{
			string output = Path.Combine(TestFolder.Create(), "Order.xml");

			// The input is a PDF form; its form data is mapped into an Order document.
			ConversionTool tool = Convert(Sample("OrderForm.pdf"), Sample("OrderForm-Order.cnv"), output);

			Assert.False(tool.HasError, string.Join("\n", tool.ErrorList.Cast<string>()));
			XmlDocument doc = new XmlDocument();
			doc.Load(output);
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("o", "http://schemas.example.org/evnevia/wdd/1.0");
			Assert.Equal("F-2001", doc.SelectSingleNode("/o:Order/o:Number", ns).InnerText);
			Assert.Equal("5", doc.SelectSingleNode("/o:Order/o:Line/o:Quantity", ns).InnerText);
		}

		[Fact]
		public void PdfOutputFillsTheTemplateFormOfItsNamespace()
		{
			string dir = TestFolder.Create();
			string output = Path.Combine(dir, "Order.pdf");
			// Maps the forms namespace to the folder that holds OrderForm.pdf, so the tool can
			// find the template it fills.
			ArrayList templateDirs = new ArrayList { new NamespaceToLocalDirectory("http://schemas.example.org/evnevia/forms", Path.GetDirectoryName(Sample("OrderForm.pdf"))) };

			ConversionTool tool = Convert(Sample("Order.xml"), Sample("Order-Form.cnv"), output, templateDirs);

			Assert.False(tool.HasError, string.Join("\n", tool.ErrorList.Cast<string>()));
			string data = Path.Combine(dir, "data.xml");
			// Exports the filled PDF's form data to data.xml so the written value can be read
			// back.
			new PDFLib.PDFLibHelper().ExportData(output, data, true, dir);
			Assert.Equal("A-1001", XmlText(data, "/o:Order/o:Number"));
		}

		[Fact]
		public void PdfOutputWithoutTemplateNamespaceReportsE4106()
		{
			ConversionTool tool = Convert(Sample("Order.xml"), TestFolder.Data("Conversion", "Order-NoTemplate.cnv"), Path.Combine(TestFolder.Create(), "Order.pdf"));

			Assert.True(tool.HasError);
			// The missing template namespace is reported as the first error.
			Assert.Contains("The PDF output has no template namespace.", (string)tool.ErrorList[0]);
		}

		[Fact]
		public void TemplateFunctionsGiveTheDayDifference()
		{
			wt functions = new wt();

			// 2026-12-08 minus 2026-12-01 gives 7 as a string; with equal times of day, the
			// date-time version gives the same 7.
			Assert.Equal("7", functions.subtractDateByDate("2026-12-08", "2026-12-01"));
			Assert.Equal("7", functions.subtractDateTimeByDate("2026-12-08T10:00:00", "2026-12-01T10:00:00"));
		}

		[Fact]
		public void EmptyNodeRemovalKeepsCDataAndEscapedAttributes()
		{
			// The fragment has an escaped ampersand in an attribute, CDATA containing angle
			// brackets, and one empty element.
			string result = new XmlManipulationHelper.XmlIgnoreEmptyNode().IgnoreEmptyNodeFromXmlFragment(
				"<Order To=\"Smith &amp; Sons\"><Note><![CDATA[Keep <this>]]></Note><Empty></Empty></Order>");

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(result);
			// The attribute decodes back to a plain ampersand, the CDATA text survives whole, and
			// only the empty element is removed.
			Assert.Equal("Smith & Sons", doc.DocumentElement.GetAttribute("To"));
			Assert.Equal("Keep <this>", doc.DocumentElement["Note"].InnerText);
			Assert.Null(doc.DocumentElement["Empty"]);
		}

		[Theory]
		[InlineData("Order.xml", "Order-Form.cnv Order-Html.xsl Order-Lines.cnv Order-Shipment.cnv")]
		[InlineData("OrderForm.pdf", "OrderForm-Order.cnv")]
		public void FilterFindsTheProtocolsForTheInputSchema(string input, string expected)
		{
			// The filter is chosen from the input file. Filter then keeps those files in the
			// folder that are protocols for the input's schema.
			ConversionFilter filter = ConversionFilter.GetConversionFilter(Sample(input));
			filter.Filter(new DirectoryInfo(Path.GetDirectoryName(Sample(input))).GetFiles());

			// Names are sorted ordinally so the result does not depend on the folder's listing
			// order.
			Assert.Equal(expected, string.Join(" ", filter.ConversionFiles.Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal)));
		}

		internal static string XmlText(string file, string xpath)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("o", "http://schemas.example.org/evnevia/wdd/1.0");
			// Uses the same o prefix for the sample namespace as the other XPath checks.
			return doc.SelectSingleNode(xpath, ns).InnerText;
		}

		[Fact]
		public void CsvValueWithAnApostropheStaysOneField()
		{
			ConversionCSVFile csv = new ConversionCSVFile();
			// The first line supplies the column names, so the data starts at row 0 with O'Brien.
			csv.FirstLineField = true;

			// An apostrophe does not start a quoted field, while a comma inside double quotes
			// stays part of the field.
			System.Data.DataTable table = csv.ParseCsvFile(new StringReader("Name,City\nO'Brien,Dublin\n\"Smith, J\",Oslo\n"));

			Assert.Equal(new object[] { "O'Brien", "Dublin" }, table.Rows[0].ItemArray);
			Assert.Equal(new object[] { "Smith, J", "Oslo" }, table.Rows[1].ItemArray);
		}
	}
}
