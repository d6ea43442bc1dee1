/*
 * Runs Windows Forms controls inside the test process: it builds forms, clicks buttons, types into
 * boxes and invokes protected handlers, then checks the resulting trees, saved files and values.
 * Modal dialogs block the test thread, so OnForm starts a Forms timer before the dialog opens. Its
 * ticks run inside the dialog's message loop and play the user's steps once the named form is
 * visible. Tests that save and reload work on files inside a fresh TestFolder, and the CSV grid
 * test uses a second timer that closes message boxes and counts them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evnevia.Data.Xml;
using Evnevia.UI.Controls.DataTreeViews;
using Evnevia.UI.Controls.DataTreeViews.DataTreeNodes;
using Evnevia.UI.Controls.EControls;
using Evnevia.UI.Controls.EmailControls;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.UI.Controls.ETreeViews.PlugInControls;
using Evnevia.UI.Conversion.UI.BatchConversionPanels;
using Evnevia.UI.Conversion.UI.Gui;
using FlatButtonControl;
using Xunit;

namespace Evnevia.Tests.UIControls
{
	public class UIControlsTests
	{
		/// <summary>Runs the action once on the open, visible form of that name.</summary>
		private static Timer OnForm(string formName, Action<Form> action)
		{
			// Timer here is the Windows Forms timer, since no other Timer namespace is imported,
			// so each tick runs on the UI thread through whichever message loop is pumping,
			// including a modal dialog's.
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.Name == formName && form.Visible)
					{
						// The timer is stopped before the action runs, so a click inside it that
						// opens a nested message loop cannot fire the tick again and repeat the
						// steps.
						timer.Stop();
						action(form);
						return;
					}
				}
			};
			timer.Start();
			// The caller disposes the returned timer in a using block, which stops the polling
			// even if the form never appears.
			return timer;
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			// Find searches all descendants and the first match is used; no match throws on the
			// index, and a control of another type throws on the cast.
			return (T)parent.Controls.Find(name, true)[0];
		}

		private static string[] Texts(TreeNodeCollection nodes)
		{
			return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		[Fact]
		public void SchemaLoadsIntoDataTreeViewAndAttributesShowAndHide()
		{
			string xsd = Path.Combine(TestFolder.Create(), "Order.xsd");
			// Order has a Date attribute and a Line child; Line has a No attribute and a Code
			// child, so the attribute toggle has one attribute to show at each level.
			File.WriteAllText(xsd, "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='Order'><xs:complexType>"
				+ "<xs:sequence><xs:element name='Line'><xs:complexType><xs:sequence><xs:element name='Code' type='xs:string'/></xs:sequence>"
				+ "<xs:attribute name='No' type='xs:int'/></xs:complexType></xs:element></xs:sequence>"
				+ "<xs:attribute name='Date' type='xs:date'/></xs:complexType></xs:element></xs:schema>");
			SchemaStructure structure = new SchemaStructure();
			structure.LoadSchema(xsd);
			structure.SelectRootElement("Order");
			structure.InitValue();

			using (Form form = new Form())
			{
				DataTreeView tree = new DataTreeView();
				form.Controls.Add(tree);
				form.Show();
				DataSchemaHeaderTreeNode header = new DataSchemaHeaderTreeNode();
				tree.AddChildNode(Guid.Empty, header);
				DataSchemaHeaderTreeNodeMenuItemsAdapter menu = (DataSchemaHeaderTreeNodeMenuItemsAdapter)header.MenuItemsAdapter;
				menu.Structure = structure;
				// After mapping with false, the assertions below expect only element nodes in the
				// tree.
				DataSchemaNodeMapper.MapTreeNode(header, structure.Root, false);

				TreeNode order = header.Nodes[0];
				Assert.IsType<DataElementRootTreeNode>(order);
				Assert.Equal(new[] { "Line" }, Texts(order.Nodes));
				Assert.Equal(new[] { "Code" }, Texts(order.Nodes[0].Nodes));

				menu.menuAtt.PerformClick();
				// The node is read again from the header, so the checks see whatever node the
				// toggle left in place rather than the old reference.
				order = header.Nodes[0];
				Assert.Equal("Hide Attributes", menu.menuAtt.Text);
				// Attributes come before elements at each level: Date before Line here, and No
				// before Code one level down.
				Assert.Equal(new[] { "Date", "Line" }, Texts(order.Nodes));
				Assert.IsType<DataAttributeTreeNode>(order.Nodes[0]);
				Assert.Equal(new[] { "No", "Code" }, Texts(order.Nodes[1].Nodes));

				menu.menuAtt.PerformClick();
				Assert.Equal(new[] { "Line" }, Texts(header.Nodes[0].Nodes));
				Assert.Equal(new[] { "Code" }, Texts(header.Nodes[0].Nodes[0].Nodes));
			}
		}

		[Fact]
		public void ETreeNodeFactoryAddsNodesByParentIdAndRemovesASubtree()
		{
			using (Form form = new Form())
			{
				ETreeView tree = new ETreeView();
				form.Controls.Add(tree);
				ETreeNode root = new ETreeNode { Text = "root" };
				ETreeNode a = new ETreeNode { Text = "a" };
				ETreeNode a1 = new ETreeNode { Text = "a1" };
				ETreeNode b = new ETreeNode { Text = "b" };
				ETreeNodeFactory.AddChildNode(tree, Guid.Empty, root);
				ETreeNodeFactory.AddChildNode(tree, root.Id, b);
				// b was added first, but inserting a at index 0 puts it ahead, giving a, b.
				ETreeNodeFactory.InsertChildNode(tree, root.Id, a, 0);
				ETreeNodeFactory.AddChildNode(tree, a.Id, a1);

				Assert.Equal(new[] { "a", "b" }, Texts(root.Nodes));
				Assert.Same(a1, a.Nodes[0]);
				Assert.Same(a, tree.TreeNodeContainer[a.Id]);

				ETreeNodeFactory.RemoveNodes(tree, a);

				Assert.Equal(new[] { "b" }, Texts(root.Nodes));
				// Removing a also drops its descendant a1 from the id container, whose indexer
				// returns null for ids it no longer holds.
				Assert.Null(tree.TreeNodeContainer[a.Id]);
				Assert.Null(tree.TreeNodeContainer[a1.Id]);
				Assert.Same(b, tree.TreeNodeContainer[b.Id]);
			}
		}

		[Fact]
		public void OpenFileTreeViewDialogListsTheFilteredFilesAndReturnsThePickedOne()
		{
			string dir = TestFolder.Create();
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			File.WriteAllText(Path.Combine(dir, "a.xsd"), "<a/>");
			File.WriteAllText(Path.Combine(dir, "b.txt"), "b");
			File.WriteAllText(Path.Combine(dir, "sub", "c.xsd"), "<c/>");
			string[] listed = null;
			string picked = null;
			using (OpenFileTreeViewDialogBox dialog = new OpenFileTreeViewDialogBox())
			using (Timer timer = OnForm("OpenFileTreeViewDialogBox", delegate(Form form)
			{
				TreeView tree = Find<TreeView>(form, "eFileTreeView1");
				TreeNode root = tree.Nodes[0];
				listed = Texts(root.Nodes);
				// The selection is made from the listed nodes, so this fails if a.xsd was filtered
				// out.
				tree.SelectedNode = root.Nodes.Cast<TreeNode>().First(n => n.Text == "a.xsd");
				Find<FlatButton>(form, "btnOK").PerformClick();
			}))
			{
				// Show blocks until OK is clicked by the timer's action, which also fills listed.
				Assert.Equal(DialogResult.OK, dialog.Show(dir, "*.xsd"));
				picked = dialog.FullName;
			}
			// The *.xsd filter leaves out b.txt; the folder sub is listed ahead of the file.
			Assert.Equal(new[] { "sub", "a.xsd" }, listed);
			Assert.Equal(Path.Combine(dir, "a.xsd"), picked);
		}

		[Fact]
		public void BatchConversionPageSavesTwoRulesAndBindsThemBack()
		{
			string dir = TestFolder.Create();
			string cnv = TestFolder.Data("Conversion", "Sample", "Order-Lines.cnv");
			string file = Path.Combine(dir, "BatchConversion.xml");
			bool dirty = false;
			using (Form form = new Form())
			{
				BatchConversionPage page = new BatchConversionPage();
				// DirtyChanged reports the new flag, and the handler keeps the latest value.
				page.DirtyChanged += delegate(object sender, bool bDirty) { dirty = bDirty; };
				form.Controls.Add(page);
				form.Show();
				Find<FlatButton>(page, "btnAdd").PerformClick();
				Find<FlatButton>(page, "btnAdd").PerformClick();
				Assert.Equal(2, page.ConversionBoxes.Count);
				// Each added box becomes the selected one, so after two clicks it is the second.
				Assert.Same(page.ConversionBoxes[1], page.SelectedBox);

				for (int i = 0; i < 2; i++)
				{
					page.ConversionBoxes[i].InputFileFolder = Path.Combine(dir, "in" + i);
					page.ConversionBoxes[i].ConversionFile = cnv;
					page.ConversionBoxes[i].OutputFileFolder = Path.Combine(dir, "out" + i);
				}
				Assert.True(dirty);
				// The extension was not set directly; it is filled in once the conversion file is
				// assigned.
				Assert.Equal("xml", page.ConversionBoxes[0].InputFileExt);
				BatchConversion.SaveAs(file, page.GetBatchConversionInfos());
			}

			using (Form form = new Form())
			{
				BatchConversionPage page = new BatchConversionPage();
				form.Controls.Add(page);
				// A new page, not shown on screen, is filled only from the saved file, so every
				// check below tests the round trip.
				page.BindBoxes(BatchConversion.LoadFrom(file).BatchConversionInfos);

				Assert.Equal(2, page.ConversionBoxes.Count);
				Assert.Equal(Path.Combine(dir, "in1"), page.ConversionBoxes[1].InputFileFolder);
				Assert.Equal(Path.Combine(dir, "out1"), page.ConversionBoxes[1].OutputFileFolder);
				Assert.Equal(cnv, page.ConversionBoxes[1].ConversionFile);
				Assert.Equal("xml", page.ConversionBoxes[1].InputFileExt);
				// Index counts from 1, so the second box has Index 2.
				Assert.Equal(2, page.ConversionBoxes[1].Index);
			}
		}

		[Fact]
		public void EmailAddressBookSavesAGroupWithTwoAccountsAndRefusesABadAddress()
		{
			string file = Path.Combine(TestFolder.Create(), "EmailAddressBook.xml");
			bool refused = false;
			using (EmailListEditorDialogBox dialog = new EmailListEditorDialogBox())
			using (Timer timer = OnForm("EmailListEditorDialogBox", delegate(Form form)
			{
				Find<FlatButton>(form, "btnAddGroup").PerformClick();
				Find<TextBox>(form, "tbGroup").Text = "Officers";
				// The second account's address, bob@, has no domain, so OK should be refused.
				foreach (string[] account in new[] { new[] { "Ann", "ann@example.org" }, new[] { "Bob", "bob@" } })
				{
					Find<FlatButton>(form, "btnAddAccount").PerformClick();
					Find<TextBox>(form, "tbName").Text = account[0];
					Find<TextBox>(form, "tbEmail").Text = account[1];
				}
				Find<FlatButton>(form, "btnOK").PerformClick();
				// The refusal counts only if the dialog is still open and the file holds no group
				// yet, meaning nothing was saved.
				refused = form.Visible && new EmailHelper().GetEmailList(file, false).GroupList.Count == 0;
				// The email box still belongs to the last added account, Bob, so correcting it
				// lets the second OK close the dialog.
				Find<TextBox>(form, "tbEmail").Text = "bob@example.org";
				Find<FlatButton>(form, "btnOK").PerformClick();
			}))
			{
				dialog.ListFile = file;
				dialog.ShowDialog();
			}
			Assert.True(refused);

			EmailList list = new EmailHelper().GetEmailList(file, false);
			EmailGroup group = (EmailGroup)Assert.Single(list.GroupList);
			Assert.Equal("Officers", group.GroupName);
			Assert.Equal(new[] { "Ann ann@example.org", "Bob bob@example.org" },
				group.AccountList.Cast<EmailAccount>().Select(a => a.Name + " " + a.Email).ToArray());
		}

		[Fact]
		public void EmailEditorOpenedOnAStoredAddressKeepsItWhenLeftUnchanged()
		{
			using (Form form = new Form())
			{
				TextBox other = new TextBox();
				TreeViewEmailTextBox box = new TreeViewEmailTextBox();
				form.Controls.Add(other);
				form.Controls.Add(box);
				form.Show();
				// The node hands its stored address to the editor, the user tabs on without typing.
				box.Value = "ann@example.org";
				box.Focus();
				Application.DoEvents();
				other.Focus();
				Application.DoEvents();
				Assert.Equal("ann@example.org", box.Value);
			}
		}

		[Fact]
		public void XmlViewerShowsADocumentWhoseTextEndsInAOneCharacterLine()
		{
			using (EXmlViewer viewer = new EXmlViewer())
			{
				// The note text ends with the line B followed by a newline, a line one character
				// long.
				viewer.Load("<Order><Note>Deliver to gate\nB\n</Note></Order>");
				Assert.DoesNotContain("Error:", viewer.Text);
				Assert.Contains("Deliver to gate", viewer.Text);
			}
		}

		/// <summary>Scrolls as the native tree does while it handles WM_VSCROLL.</summary>
		private class ScrolledTree : ETreeView
		{
			protected override void DefWndProc(ref Message m)
			{
				// Moving TopNode to the eleventh node before default handling shifts every node's
				// bounds, as a real scroll would.
				if (m.Msg == 0x115)
					TopNode = Nodes[10];
				base.DefWndProc(ref m);
			}

			public void ScrollDown()
			{
				// The message goes through WndProc, so the tree's own handling runs before it
				// reaches DefWndProc.
				Message m = Message.Create(Handle, 0x115, IntPtr.Zero, IntPtr.Zero);
				WndProc(ref m);
			}

			public void WheelDown()
			{
				// A delta of -120 is one wheel notch toward the bottom.
				OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 5, 5, -120));
			}
		}

		[Fact]
		public void PlugInControlStaysBesideItsNodeWhenTheTreeScrolls()
		{
			using (Form form = new Form())
			{
				ScrolledTree tree = new ScrolledTree();
				form.Controls.Add(tree);
				form.Show();
				// Forty nodes give the tree room to scroll past the third node.
				for (int i = 0; i < 40; i++)
					tree.Nodes.Add(new ETreeNode { Text = "Line " + i });
				ETreeNode node = (ETreeNode)tree.Nodes[2];
				node.PlugInControl = new TreeViewTextBox();
				tree.SelectedNode = node;
				node.ShowPlugInControl();

				tree.ScrollDown();
				// After scrolling, the third node sits above the visible area, so its Y is
				// negative and the control must follow it there.
				Assert.Equal(node.Bounds.Y, node.PlugInControl.Top);
				tree.WheelDown();
				Assert.Equal(node.Bounds.Y, node.PlugInControl.Top);
			}
		}

		[Fact]
		public void CsvGridHeaderRenamedToAnotherColumnsNameIsRefusedAndKept()
		{
			System.Data.DataTable table = new System.Data.DataTable();
			table.Columns.Add("Name");
			table.Columns.Add("City");
			using (Form form = new Form())
			using (Timer user = new Timer())
			{
				CsvDataGrid grid = new CsvDataGrid();
				grid.Size = new System.Drawing.Size(400, 200);
				form.Controls.Add(grid);
				form.Show();
				grid.DataSource = table;
				Application.DoEvents();
				// The timer closes every open message box on each tick and counts it, standing in
				// for a user who dismisses the warning.
				int refused = 0;
				user.Interval = 300;
				user.Tick += delegate
				{
					foreach (MessageBoxComponent.MessageBoxForm box in Application.OpenForms.OfType<MessageBoxComponent.MessageBoxForm>().ToArray())
					{
						refused++;
						box.Close();
					}
				};
				user.Start();

				// The user double-clicks the first header, types the second column's name and presses Enter.
				int header = Enumerable.Range(0, 100).First(y => grid.HitTest(grid.RowHeaderWidth + 10, y).Type == DataGrid.HitTestType.ColumnHeader);
				System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
				// OnMouseDown is protected, so it is called by reflection; a click count of 2
				// makes it a double-click.
				typeof(Control).GetMethod("OnMouseDown", flags).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 2, grid.RowHeaderWidth + 10, header, 0) });
				// The visible box that still shows Name is the editor for the first header.
				TextBox edit = grid.Controls.OfType<TextBox>().Single(t => t.Visible && t.Text == "Name");
				edit.Text = "City";
				typeof(Control).GetMethod("OnKeyDown", flags).Invoke(edit, new object[] { new KeyEventArgs(Keys.Enter) });
				Application.DoEvents();

				Assert.Equal(1, refused);
				// Both column names are unchanged, so the duplicate name was not applied.
				Assert.Equal(new[] { "Name", "City" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName).ToArray());
			}
		}
	}
}
