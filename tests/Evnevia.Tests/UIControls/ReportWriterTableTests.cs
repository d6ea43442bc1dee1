using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using Evnevia.Data.Xml;
using Evnevia.Tests.Integrity;
using Evnevia.UI.Controls.DataTreeViews;
using Evnevia.UI.Controls.DataTreeViews.DataTreeNodes;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.ReportWriters;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterFreeStyleElements;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
using Xunit;

namespace Evnevia.Tests.UIControls
{
	public class ReportWriterTableTests
	{
		private static void Raise(Control control, string method, EventArgs args)
		{
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });
		}

		/// <summary>
		/// Makes the sender's drag data as its drag controller does and drops it at the screen point as Mono's
		/// window system does: onto the topmost visible control there that takes drops; then the pointer moves
		/// on over the control under it.
		/// </summary>
		private static void DropAt(Form form, IDragDropSender sender, Point screen)
		{
			DragDropData data = sender.GetDragDropData();
			data.PassObject = sender.GetPassObject();
			data.SenderType = sender.CurrentType;
			Control under = form;
			for (Control child; (child = under.GetChildAtPoint(under.PointToClient(screen), GetChildAtPointSkip.Invisible)) != null; )
				under = child;
			Control target = under;
			while (!target.AllowDrop)
				target = target.Parent;
			DragEventArgs over = new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.None);
			Raise(target, "OnDragOver", over);
			Raise(target, "OnDragDrop", new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.All, over.Effect));
			Point point = under.PointToClient(screen);
			Raise(under, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0));
		}

		private static T Find<T>(Control parent) where T : Control
		{
			return parent.Controls.Cast<Control>().Select(c => c as T ?? Find<T>(c)).FirstOrDefault(c => c != null);
		}

		/// <summary>The texts of the HTML that the page's stylesheet makes of the data file, in order.</summary>
		private static string[] Texts(ReportWriterPage page, string data)
		{
			XslCompiledTransform transform = new XslCompiledTransform();
			transform.Load(XmlReader.Create(new StringReader(page.RenderXsl("Order", "http://schemas.example.org/evnevia/wdd/1.0", "", data))));
			StringWriter html = new StringWriter();
			transform.Transform(data, null, html);
			return Regex.Matches(html.ToString(), "<div[^>]*>([^<]+)</div>").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
		}

		[Fact]
		public void TableOfTheOrderLinesInARepeaterIsRenderedALineARowSavedAndReopened()
		{
			SchemaStructure structure = new SchemaStructure();
			structure.LoadSchema(Sample.Path("schemas", "Wdd", "1.0", "Order.xsd"));
			structure.SelectRootElement("Order");
			structure.InitValue();
			string data = Sample.Path("conversion", "Order.xml");
			string rrt = Path.Combine(TestFolder.Create(), "Lines.rrt");
			string[] texts;

			using (Form form = new Form())
			{
				// The report designer's schema tree beside its page, the schema mapped in as File › Open does.
				form.Size = new Size(1000, 700);
				ReportWriterTreeView tree = new ReportWriterTreeView();
				tree.Dock = DockStyle.Left;
				ReportWriterPage page = new ReportWriterPage();
				page.Dock = DockStyle.Fill;
				form.Controls.Add(page);
				form.Controls.Add(tree);
				DataSchemaHeaderTreeNode header = new DataSchemaHeaderTreeNode("*.xsd");
				tree.AddChildNode(Guid.Empty, header);
				((DataSchemaHeaderTreeNodeMenuItemsAdapter)header.MenuItemsAdapter).Structure = structure;
				DataSchemaNodeMapper.MapTreeNode(header, structure.Root, false);
				form.Show();
				TreeNode line = header.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Line");

				// Line onto the page makes a repeater; a table from the palette goes into it, widened to two
				// columns; Code and Quantity each go into a cell: each drop lands on the control dropped just before,
				// which still has its sizing frame.
				tree.SelectedNode = line;
				DropAt(form, tree, page.FirstPage.PointToScreen(new Point(20, 20)));
				ReportWriterFreeStyleElement repeater = Find<ReportWriterFreeStyleElement>(page);
				DropAt(form, new ReportWriterTableSelectButton(), repeater.PointToScreen(new Point(40, repeater.Height / 2)));
				ReportWriterTableControl table = Find<ReportWriterTableControl>(repeater);
				Assert.NotNull(table);
				((ReportWriterTableControlPropertyObject)table.ReportWriterPropertyObject).Columns = 2;
				for (int i = 0; i < 2; i++)
				{
					tree.SelectedNode = line.Nodes[i];
					DropAt(form, tree, table.Rows[0].Cells[i].PointToScreen(new Point(5, 15)));
				}

				texts = Texts(page, data);
				ReportWriterTemplate template = new ReportWriterTemplate();
				template.ReportWriterSource = new ReportWriterSource();
				template.ReportWriterSource.Root = "Order";
				template.ReportWriterSource.SourceInfo = "Wdd/1.0/Order.xsd";
				template.ReportWriterControl = page.GetTemplateControl();
				template.SaveTemplate(rrt);
			}

			// One row a line, with the line's code and quantity under the labels dropped with them.
			XmlDocument order = new XmlDocument();
			order.Load(data);
			string[] expected = order.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Line")
				.SelectMany(e => new[] { "Code", e["Code"].InnerText, "Quantity", e["Quantity"].InnerText }).ToArray();
			Assert.Equal(expected, texts);

			using (Form form = new Form())
			{
				form.Size = new Size(1000, 700);
				ReportWriterPage page = new ReportWriterPage();
				page.Dock = DockStyle.Fill;
				form.Controls.Add(page);
				form.Show();
				page.SetTemplateControls(ReportWriterTemplate.LoadTemplate(rrt).ReportWriterControl);
				ReportWriterTableControl table = Find<ReportWriterTableControl>(page);
				Assert.Equal(2, ((ReportWriterTableControlPropertyObject)table.ReportWriterPropertyObject).Columns);
				Assert.Equal(expected, Texts(page, data));
			}
		}
	}
}
