using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using Evnevia.Tests.Integrity;
using Evnevia.UI.Controls.ReportWriters;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons;
using Xunit;

namespace Evnevia.Tests.MapControls
{
	public class ReportWriterPageTests
	{
		/// <summary>A report page shown on the form, as the Reader's designer holds it.</summary>
		private static ReportWriterPage ShowPage(Form form)
		{
			ReportWriterPage page = new ReportWriterPage();
			page.Size = new System.Drawing.Size(800, 700);
			form.Controls.Add(page);
			form.Show();
			return page;
		}

		/// <summary>The page's XSLT for the sample order schema.</summary>
		private static string RenderXsl(ReportWriterPage page)
		{
			return page.RenderXsl("Order", "http://schemas.example.org/evnevia/wdd/1.0", "", "");
		}

		/// <summary>Drops a palette button's control on the page's section, as a drag from the palette does.</summary>
		private static void Drop(ReportWriterPage page, ReportWriterSelectButton button, int y)
		{
			page.FirstPage.Adapter.StartAddDragDropObject(button.GetPassObject());
			MethodInfo move = typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic);
			move.Invoke(page.FirstPage, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, y, 0) });
		}

		[Fact]
		public void LabelAndTableFromThePaletteAreRenderedToHtml()
		{
			using (Form form = new Form())
			{
				ReportWriterPage page = ShowPage(form);
				Drop(page, new ReportWriterLabelSelectButton(), 10);
				Drop(page, new ReportWriterTableSelectButton(), 60);
				Assert.Equal(2, page.FirstPage.Adapter.DragDropControls.Controls.Count);

				string xsl = RenderXsl(page);
				XslCompiledTransform transform = new XslCompiledTransform();
				transform.Load(XmlReader.Create(new StringReader(xsl)));
				StringWriter html = new StringWriter();
				transform.Transform(Sample.Path("data", "Order-valid.xml"), null, html);

				string text = html.ToString();
				// One row of the page's table per drop: the label's text, then the dropped table.
				Assert.StartsWith("<html", text.TrimStart());
				Assert.Matches(@"<tr>\s*<td valign=""top"">\s*<div[^>]*>Label</div>\s*</td>\s*</tr>\s*<tr>\s*<td valign=""top"">\s*<table", text);
			}
		}

		[Fact]
		public void DummyFromThePaletteIsRenderedWithItsBorderColour()
		{
			using (Form form = new Form())
			{
				ReportWriterPage page = ShowPage(form);
				Drop(page, new ReportWriterDummySelectButton(), 10);

				string xsl = RenderXsl(page);
				// A dummy keeps its default black border.
				Assert.Contains("BORDER-TOP: Black 1px solid;", xsl);
			}
		}

		[Fact]
		public void LabelFontSizeIsRenderedWithADecimalPointWhereTheLocaleWritesAComma()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				using (Form form = new Form())
				{
					ReportWriterPage page = ShowPage(form);
					Drop(page, new ReportWriterLabelSelectButton(), 10);
					ReportWriterRow row = (ReportWriterRow)page.FirstPage.Adapter.DragDropControls.Controls[0];
					((IReportWriter)row.Adapter.DragDropControls.Controls[0]).ReportWriterPropertyObject.FontSize = 10.5f;

					string xsl = RenderXsl(page);
					Assert.Contains("FONT-SIZE: 10.5pt;", xsl);
				}
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void RepeatElementSelectsItsPathWithoutNamespaceAndInsideItsOwnRepeat()
		{
			using (Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterFreeStyleElements.ReportWriterFreeStyleElement element =
				new Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterFreeStyleElements.ReportWriterFreeStyleElement())
			{
				element.ReportWriterPropertyObject.SchemaPath = "Order/Line";

				Assert.Contains("<xsl:for-each select='/n1:Order/n1:Line'>", element.RenderXsl(false, "", "/n1:"));
				// A schema without a target namespace gets no prefix.
				Assert.Contains("<xsl:for-each select='Order/Line'>", element.RenderXsl(false, "", ""));
				// Dropped inside the repeat of the same element, it repeats the current node.
				Assert.Contains("<xsl:for-each select='.'>", element.RenderXsl(true, "Order/Line", "/n1:"));
			}
		}
	}
}
