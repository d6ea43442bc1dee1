/*
 * Drives a MapperPanel on a shown form the way a user would, then checks the XSLT it writes. Each
 * test loads a conversion template against a schema root and draws lines by clicking a source line
 * point and then a target line point. Function boxes are dropped through the panel's drag adapter.
 * Non-public handlers such as OnClick, OnMouseMove and OnKeyDown are reached by reflection through
 * Raise. The generated XSLT is compiled with XslCompiledTransform and run over sample data, and
 * the tests assert on the resulting elements. Every test that calls GenXslt first sets the XSLT
 * prefix and namespace on the shared AppConfigSetting.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using Evnevia.AppSettingConfiguration;
using Evnevia.Tests.Integrity;
using Evnevia.UI.Controls.MapControls;
using Evnevia.UI.Controls.MapControls.FunctionBoxButtons;
using Evnevia.UI.Controls.MapControls.FunctionBoxes;
using Evnevia.UI.Controls.MapControls.FunctionPoints;
using Evnevia.UI.Controls.MapControls.LinePoints;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls.NodePoints;
using MineNor.IntegrityValidation;
using Xunit;

namespace Evnevia.Tests.MapControls
{
	public class MapperPanelTests
	{
		/// <summary>
		/// Mapper file from Order to Shipment with empty FunctionBoxes and Lines, so a test that
		/// loads it starts with no lines. Its schema paths are relative to the root given to
		/// EvneviaInfo and name the lower-case folders that SchemaRoot creates.
		/// </summary>
		private const string Template = "<Conversion><Input /><Mapping /><Output /><MapperInfo>"
			+ "<Source Type=\"XML\" Root=\"Order\"><SourceInfo>wdd\\1.0\\Order.xsd</SourceInfo></Source>"
			+ "<Target Type=\"XML\" Root=\"Shipment\"><TargetInfo>shp\\1.0\\Shipment.xsd</TargetInfo></Target>"
			+ "<FunctionBoxes /><Lines /></MapperInfo></Conversion>";

		/// <summary>
		/// Order.xsd of the sample schemas and the test's Shipment.xsd, each with its integrity file,
		/// in lower-case folders: templates keep schema paths lower-cased (EvneviaInfo.SetRemainFile),
		/// which only a lower-case folder finds again on this file system.
		/// </summary>
		private static string SchemaRoot()
		{
			// Both schema sets go under one new root, so a single EvneviaInfo resolves the source
			// path and the target path.
			string root = TestFolder.Create();
			Copy(Sample.Path("schemas", "Wdd", "1.0"), Path.Combine(root, "wdd", "1.0"));
			Copy(TestFolder.Data("MapControls", "Shp", "1.0"), Path.Combine(root, "shp", "1.0"));
			return root;
		}

		/// <summary>
		/// Copies only the files directly inside from, not its subfolders, into to, which is
		/// created first if needed.
		/// </summary>
		private static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
		}

		/// <summary>A shown panel over the schema root, loaded from the template file.</summary>
		private static MapperPanel LoadPanel(Form form, string root, string template)
		{
			MapperPanel panel = new MapperPanel();
			// The root has to be set before LoadTemplate, since the template's schema paths are
			// relative to it.
			panel.EvneviaInfo = new EvneviaInfo(root);
			panel.Size = new System.Drawing.Size(800, 600);
			form.Controls.Add(panel);
			// The panel is on a shown form before the template is loaded, so it loads as a
			// displayed control does.
			form.Show();
			panel.LoadTemplate(template);
			// Runs after the load so the trees and points built from the template get their
			// positions before any point is clicked.
			panel.CallRePosition();
			return panel;
		}

		/// <summary>
		/// Calls a possibly non-public instance method by name, picking the overload by the runtime
		/// types of args; a null argument cannot be given, because its GetType call fails.
		/// </summary>
		private static void Raise(object target, string method, params object[] args)
		{
			Type type = target.GetType();
			MethodInfo mi = null;
			// GetMethod on a derived type does not return private methods declared on a base type,
			// so the search climbs BaseType until some type in the chain declares a match.
			while (mi == null && type != null)
			{
				mi = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, Array.ConvertAll(args, a => a.GetType()), null);
				type = type.BaseType;
			}
			mi.Invoke(target, args);
		}

		/// <summary>A click on a line point, as the user makes it.</summary>
		private static void Click(LinePoint point)
		{
			Raise(point, "OnClick", EventArgs.Empty);
		}

		/// <summary>The line point beside the tree node at the path under the loaded root, e.g. "Customer/Name".</summary>
		private static LinePoint NodeLinePoint(MapperTreeView tree, NodePointAdapter adapter, string path)
		{
			// Starts at the root element under the tree's top node, the node the tests assert is
			// "Order" or "Shipment", so paths begin below the root, e.g. "Customer/Name" is Name
			// under Customer.
			TreeNode node = tree.Nodes[0].Nodes[0];
			foreach (string part in path.Split('/'))
			{
				TreeNode next = null;
				// The loop does not stop at the first match, so if two children share a name the
				// last one is taken; if none matches, node becomes null and the next step or the
				// lookup fails.
				foreach (TreeNode child in node.Nodes)
					if (child.Text == part)
						next = child;
				node = next;
			}
			// The cast fixes the argument's compile-time type as object for overload resolution;
			// the map point found for the node is a NodePoint whose LinePoint is the clickable end
			// beside it.
			return ((NodePoint)adapter.MapPoints.GetMapPoint((object)node)).LinePoint;
		}

		private static LinePoint SourcePoint(MapperPanel panel, string path)
		{
			return NodeLinePoint(panel.TreeViewSource, panel.NodePointSourceAdapter, path);
		}

		private static LinePoint TargetPoint(MapperPanel panel, string path)
		{
			return NodeLinePoint(panel.TreeViewTarget, panel.NodePointTargetAdapter, path);
		}

		/// <summary>Drops a palette button's box on the panel as a drag from the palette does.</summary>
		private static FunctionBox Drop(MapperPanel panel, string functionName, int x, int y)
		{
			FunctionBoxButton button = new FunctionBoxButton();
			button.FunctionName = functionName;
			// The button builds the box that a palette drag would carry, with its FunctionName
			// deciding the box type.
			FunctionBox box = (FunctionBox)button.GetPassObject();
			// The box is handed to the adapter first; the mouse move that follows at (x, y) is
			// raised while the adapter holds it, which places it on the panel.
			panel.Adapter.StartAddDragDropObject(box);
			Raise(panel, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
			return box;
		}

		/// <summary>Generates the panel's XSLT as Generate Xslt does and transforms a data file with it.</summary>
		private static XmlDocument Transform(MapperPanel panel, string data)
		{
			// Loads the XSLT by file path, unlike the first test, which reads it as text.
			string xsl = Path.Combine(TestFolder.Create(), "map.xsl");
			panel.GenXslt(xsl);
			XslCompiledTransform transform = new XslCompiledTransform();
			transform.Load(xsl);
			StringWriter output = new StringWriter();
			transform.Transform(data, null, output);
			XmlDocument result = new XmlDocument();
			result.LoadXml(output.ToString());
			return result;
		}

		[Fact]
		public void MappingIsDrawnSavedLoadedAndTurnedIntoXslt()
		{
			// What the programs' configuration gives the XSLT writers.
			AppConfigSetting setting = AppConfigSetting.GetInstance();
			setting.XslTagPrefix = "xsl";
			setting.W3CXslNamespaceUri = "http://www.w3.org/1999/XSL/Transform";
			// The same root serves both the first load and the reload, so the saved file's schema
			// paths still resolve.
			string root = SchemaRoot();
			string dir = TestFolder.Create();
			string template = Path.Combine(dir, "Order2Shipment.cnv");
			File.WriteAllText(template, Template);
			using (Form form = new Form())
			{
				MapperPanel panel = LoadPanel(form, root, template);
				Assert.Equal("Order", panel.TreeViewSource.Nodes[0].Nodes[0].Text);
				Assert.Equal("Shipment", panel.TreeViewTarget.Nodes[0].Nodes[0].Text);

				// A line from Order/Number to Shipment/OrderRef.
				Click(SourcePoint(panel, "Number"));
				// A source click followed by a target click makes one line, here Number to
				// OrderRef.
				Click(TargetPoint(panel, "OrderRef"));
				// concat(Customer/Name, Number) into Shipment/Receiver through a box.
				FunctionBox box = Drop(panel, "CalculationStringConCatFunctionBox", 380, 200);
				// The first concat box on an empty mapper gets the suffix _1.
				Assert.Equal("StringConCat_1", box.BoxName);
				// Name's line to the box is drawn before Number's, and that order makes Name the
				// first argument: the expected Receiver is "Sample Customer" followed by "A-1001".
				Click(SourcePoint(panel, "Customer/Name"));
				Click(box.SourcePoint);
				Click(SourcePoint(panel, "Number"));
				Click(box.SourcePoint);
				Click(box.TargetPoint);
				Click(TargetPoint(panel, "Receiver"));
				// Four lines in all: Number to OrderRef, Name to the box, Number to the box, and
				// the box to Receiver.
				Assert.Equal(4, panel.LineControlsAdapter.Lines.Count);

				// Saved to a new file: saving over one shows the backup notice.
				template = Path.Combine(dir, "Saved.cnv");
				// The null second argument is passed as given; the new file name avoids the backup
				// notice described above.
				panel.SaveTemplate(template, null);
				// A just-saved mapper is not dirty: Close would ask to save it again.
				panel.CheckDirty();
				Assert.False(panel.IsDirty);
			}

			using (Form form = new Form())
			{
				// Reloads the file just saved, so the asserts below check what SaveTemplate wrote
				// rather than what the first panel held.
				MapperPanel panel = LoadPanel(form, root, template);
				panel.CheckDirty();
				Assert.False(panel.IsDirty);
				FunctionPoint point = panel.FunctionPointAdapter.GetFunctionPoint("StringConCat_1");
				Assert.IsType<CalculationStringConCatFunctionBox>(point.FunctionBox);
				Assert.Equal(2, point.SourcePoint.Lines.Count);
				// Lines[0] of the box's source point leads from the Name tree node, which shows
				// that the argument order survived the save.
				Assert.Equal("Name", ((TreeNode)point.SourcePoint.Lines[0].SourcePoint.MapPoint.MapObject).Text);
				Assert.Equal(4, panel.LineControlsAdapter.Lines.Count);

				string xsl = Path.Combine(TestFolder.Create(), "map.xsl");
				panel.GenXslt(xsl);
				XslCompiledTransform transform = new XslCompiledTransform();
				// Read as text, as the conversion reads a mapping file.
				transform.Load(XmlReader.Create(new StringReader(File.ReadAllText(xsl))));
				StringWriter output = new StringWriter();
				transform.Transform(Sample.Path("data", "Order-valid.xml"), null, output);
				XmlDocument result = new XmlDocument();
				result.LoadXml(output.ToString());
				Assert.Equal("Shipment", result.DocumentElement.LocalName);
				Assert.Equal("A-1001", result.DocumentElement["OrderRef", "http://schemas.example.org/evnevia/shp/1.0"].InnerText);
				Assert.Equal("Sample CustomerA-1001", result.DocumentElement["Receiver", "http://schemas.example.org/evnevia/shp/1.0"].InnerText);
			}
		}

		[Fact]
		public void GeneratedXsltFileOfABoxIntoANestedTargetTransformsTheDataFile()
		{
			AppConfigSetting setting = AppConfigSetting.GetInstance();
			setting.XslTagPrefix = "xsl";
			setting.W3CXslNamespaceUri = "http://www.w3.org/1999/XSL/Transform";
			string dir = TestFolder.Create();
			string template = Path.Combine(dir, "Order2Order.cnv");
			// Swaps the target for Order as well, so source and target share one schema and the
			// same paths exist on both sides.
			File.WriteAllText(template, Template.Replace("\"Shipment\"", "\"Order\"").Replace("shp\\1.0\\Shipment.xsd", "wdd\\1.0\\Order.xsd"));
			using (Form form = new Form())
			{
				MapperPanel panel = LoadPanel(form, SchemaRoot(), template);
				Click(SourcePoint(panel, "Number"));
				Click(TargetPoint(panel, "Number"));
				// Upper Case of Customer/Name into Customer/Name, inside the target's Customer element.
				FunctionBox box = Drop(panel, "CalculationStringUpperFunctionBox", 380, 200);
				Click(SourcePoint(panel, "Customer/Name"));
				Click(box.SourcePoint);
				Click(box.TargetPoint);
				Click(TargetPoint(panel, "Customer/Name"));
				// Upper Case of @Date into the target's @Date, with the attributes shown (tree menu).
				Raise(panel.TreeViewSource, "menuAtt_Click", panel, EventArgs.Empty);
				Raise(panel.TreeViewTarget, "menuAtt_Click", panel, EventArgs.Empty);
				box = Drop(panel, "CalculationStringUpperFunctionBox", 380, 300);
				Click(SourcePoint(panel, "Date"));
				Click(box.SourcePoint);
				Click(box.TargetPoint);
				Click(TargetPoint(panel, "Date"));

				// Generate Xslt: the saved file is read as XML by its own declaration.
				string xsl = Path.Combine(dir, "map.xsl");
				panel.GenXslt(xsl);
				XslCompiledTransform transform = new XslCompiledTransform();
				transform.Load(xsl);
				string output = Path.Combine(dir, "out.xml");
				// Writes to a file, so the result is read back through its XML declaration, as a
				// saved output would be.
				transform.Transform(Sample.Path("data", "Order-valid.xml"), output);
				XmlDocument result = new XmlDocument();
				result.Load(output);
				XmlNamespaceManager ns = new XmlNamespaceManager(result.NameTable);
				ns.AddNamespace("o", "http://schemas.example.org/evnevia/wdd/1.0");
				Assert.Equal("A-1001", result.SelectSingleNode("/o:Order/o:Number", ns).InnerText);
				Assert.Equal("SAMPLE CUSTOMER", result.SelectSingleNode("/o:Order/o:Customer/o:Name", ns).InnerText);
				Assert.Equal("2026-12-01", result.DocumentElement.GetAttribute("Date"));
			}
		}

		[Fact]
		public void GeneratedXsltOfTwoBoxesReadingOneSourceInTwoLoopsTransformsTheDataFile()
		{
			AppConfigSetting setting = AppConfigSetting.GetInstance();
			setting.XslTagPrefix = "xsl";
			setting.W3CXslNamespaceUri = "http://www.w3.org/1999/XSL/Transform";
			using (Form form = new Form())
			{
				// concat(Number, Customer/Name) into To, then concat(Number, Line/Code) into Item/Code of Line's loop:
				// the second loop declares Number for itself, not the first loop's.
				MapperPanel panel = LoadPanel(form, Sample.Path("schemas"), TestFolder.Data("MapControls", "Order-TwoScopes.cnv"));
				XmlDocument result = Transform(panel, Sample.Path("conversion", "Order-A1002.xml"));
				XmlNamespaceManager ns = new XmlNamespaceManager(result.NameTable);
				ns.AddNamespace("s", "http://schemas.example.org/evnevia/wdd/1.0");
				Assert.Equal("A-1002Second Customer", result.SelectSingleNode("/s:Shipment/s:To", ns).InnerText);
				XmlNodeList codes = result.SelectNodes("/s:Shipment/s:Item/s:Code", ns);
				Assert.Equal(3, codes.Count);
				// One Code per Line element in document order, each prefixed with the order number
				// A-1002 that the Line loop declares for itself.
				Assert.Equal(new[] { "A-1002P-4", "A-1002P-1", "A-1002P-5" }, new[] { codes[0].InnerText, codes[1].InnerText, codes[2].InnerText });
			}
		}

		[Fact]
		public void GeneratedXsltOfAConcatBoxFeedingAnotherTransformsTheDataFile()
		{
			AppConfigSetting setting = AppConfigSetting.GetInstance();
			setting.XslTagPrefix = "xsl";
			setting.W3CXslNamespaceUri = "http://www.w3.org/1999/XSL/Transform";
			string template = Path.Combine(TestFolder.Create(), "m.cnv");
			File.WriteAllText(template, Template);
			using (Form form = new Form())
			{
				MapperPanel panel = LoadPanel(form, SchemaRoot(), template);
				// concat(concat(Number, Customer/Name), Number) into Receiver: both boxes write their
				// helper variables into the same loop.
				FunctionBox inner = Drop(panel, "CalculationStringConCatFunctionBox", 380, 200);
				// The inner box's first argument is Number, so it yields "A-1001Sample Customer";
				// the outer box then appends Number again, giving the value asserted below.
				Click(SourcePoint(panel, "Number"));
				Click(inner.SourcePoint);
				Click(SourcePoint(panel, "Customer/Name"));
				Click(inner.SourcePoint);
				FunctionBox outer = Drop(panel, "CalculationStringConCatFunctionBox", 380, 300);
				// A box's target point can act as a line's source, which chains the inner box into
				// the outer one.
				Click(inner.TargetPoint);
				Click(outer.SourcePoint);
				Click(SourcePoint(panel, "Number"));
				Click(outer.SourcePoint);
				Click(outer.TargetPoint);
				Click(TargetPoint(panel, "Receiver"));

				XmlDocument result = Transform(panel, Sample.Path("data", "Order-valid.xml"));
				Assert.Equal("A-1001Sample CustomerA-1001", result.DocumentElement["Receiver", "http://schemas.example.org/evnevia/shp/1.0"].InnerText);
			}
		}

		[Fact]
		public void SelectedLineIsHitAndDeletedWithTheDeleteKey()
		{
			string template = Path.Combine(TestFolder.Create(), "m.cnv");
			File.WriteAllText(template, Template);
			using (Form form = new Form())
			{
				MapperPanel panel = LoadPanel(form, SchemaRoot(), template);
				Click(SourcePoint(panel, "Number"));
				// SetTarget finishes the line started by the source click and returns it, so the
				// test can read its end points.
				LineControl line = panel.LineControlsAdapter.SetTarget(TargetPoint(panel, "OrderRef"));
				System.Drawing.Point a = line.StartPoint, b = line.EndPoint;
				// Half-way between the line's ends, one pixel lower, e.g. ends (100, 50) and (300,
				// 150) give (200, 101).
				System.Drawing.Point mid = new System.Drawing.Point((a.X + b.X) / 2, (a.Y + b.Y) / 2 + 1);

				// Moving the mouse there marks the line as hovered, which the click then turns
				// into a selection.
				Raise(panel, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, mid.X, mid.Y, 0));
				Assert.True(line.IsOver);
				Raise(panel, "OnClick", EventArgs.Empty);
				// Delete removes the selected line, leaving none of the one drawn.
				Raise(panel, "OnKeyDown", new KeyEventArgs(Keys.Delete));
				Assert.Equal(0, panel.LineControlsAdapter.Lines.Count);
			}
		}

		[Fact]
		public void GeneratedXsltOfAnIfBoxFeedingAConcatBoxTransformsTheDataFile()
		{
			AppConfigSetting setting = AppConfigSetting.GetInstance();
			setting.XslTagPrefix = "xsl";
			setting.W3CXslNamespaceUri = "http://www.w3.org/1999/XSL/Transform";
			using (Form form = new Form())
			{
				// concat(if(Number = Number) then Customer/Name, Number) into Receiver.
				MapperPanel panel = LoadPanel(form, SchemaRoot(), TestFolder.Data("MapControls", "Order-IfIntoConcat.cnv"));
				XmlDocument result = Transform(panel, Sample.Path("data", "Order-valid.xml"));
				Assert.Equal("Sample CustomerA-1001", result.DocumentElement["Receiver", "http://schemas.example.org/evnevia/shp/1.0"].InnerText);
			}
		}

		[Fact]
		public void XsltOfASourceWithAnEmptyNamespaceTransformsItsData()
		{
			string template = Path.Combine(TestFolder.Create(), "m.cnv");
			File.WriteAllText(template, Template);
			using (Form form = new Form())
			{
				MapperPanel panel = LoadPanel(form, SchemaRoot(), template);
				Click(SourcePoint(panel, "Number"));
				Click(TargetPoint(panel, "OrderRef"));
				// Runs the panel's wrap step before the generator is built from the root schema
				// nodes of the two trees.
				new BuildXsltEngine(panel).StartWrap();
				XsltGenerator generator = new XsltGenerator((ISchemaTreeNode)panel.TreeViewSource.Nodes[0].Nodes[0], (ISchemaTreeNode)panel.TreeViewTarget.Nodes[0].Nodes[0]);
				// The source document below declares no namespace, which is how the generator is
				// told to read it.
				generator.SourceNamespace = string.Empty;
				generator.TargetNamespace = "http://schemas.example.org/evnevia/shp/1.0";
				XslCompiledTransform transform = new XslCompiledTransform();
				transform.Load(generator.Generate());
				StringWriter output = new StringWriter();
				// The input is given inline as a reader, so no data file is involved.
				transform.Transform(XmlReader.Create(new StringReader("<Order><Number>A-7</Number></Order>")), null, output);
				XmlDocument result = new XmlDocument();
				result.LoadXml(output.ToString());
				Assert.Equal("A-7", result.DocumentElement.InnerText);
			}
		}
	}
}
