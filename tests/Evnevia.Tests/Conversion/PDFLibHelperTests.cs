/*
 * Round-trips a sample PDF form's field data through XML. It exports the data, edits the order
 * number in the XML, imports it into a new copy, and exports both the copy and the original to
 * check that only the copy changed.
 */
using System.IO;
using PDFLib;
using Xunit;

namespace Evnevia.Tests.Conversion
{
	public class PDFLibHelperTests
	{
		[Fact]
		public void FormDataExportedToXmlAndXmlImportedIntoACopy()
		{
			string dir = TestFolder.Create();
			string form = Path.Combine(dir, "OrderForm.pdf");
			File.Copy(TestFolder.Data("Conversion", "Sample", "OrderForm.pdf"), form);
			string data = Path.Combine(dir, "data.xml");
			string copy = Path.Combine(dir, "copy.pdf");
			PDFLibHelper pdf = new PDFLibHelper();

			Assert.Equal(PDFImportExportXmlResult.Success, pdf.ExportData(form, data, false, dir));
			Assert.Equal("F-2001", ConversionToolTests.XmlText(data, "/o:Order/o:Number"));
			Assert.Equal("http://schemas.example.org/evnevia/wdd/1.0/Order.xsd", ConversionToolTests.XmlText(data, "/o:Order/schemaLocation"));

			// Changing the number in the XML text is what makes the import's effect visible.
			File.WriteAllText(data, File.ReadAllText(data).Replace("F-2001", "F-2002"));
			Assert.Equal(PDFImportExportXmlResult.Success, pdf.ImportDataAndSaveAs(form, data, copy));

			Assert.Equal(PDFImportExportXmlResult.Success, pdf.ExportData(copy, data, true, dir));
			Assert.Equal("F-2002", ConversionToolTests.XmlText(data, "/o:Order/o:Number"));
			Assert.Equal("Form Customer", ConversionToolTests.XmlText(data, "/o:Order/o:Customer/o:Name"));
			// Exporting the untouched original again shows that the import wrote only to the copy.
			pdf.ExportData(form, data, true, dir);
			Assert.Equal("F-2001", ConversionToolTests.XmlText(data, "/o:Order/o:Number"));
		}
	}
}
