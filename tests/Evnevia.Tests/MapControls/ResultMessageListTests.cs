/*
 * Fills a ResultMessageList with two errors and checks the rows and their cells. It then
 * double-clicks the first row to get its item back through ResultDoubleClicked, and finally clears
 * the list.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Evnevia.UI.Controls.MessageControls;
using Xunit;

namespace Evnevia.Tests.MapControls
{
	public class ResultMessageListTests
	{
		/// <summary>
		/// The On... handlers are protected, so they are called through reflection to feed the
		/// control input as it would arrive.
		/// </summary>
		private static void Raise(Control control, string method, EventArgs args)
		{
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { args });
		}

		[Fact]
		public void LoadedErrorsAreShownAndADoubleClickedRowGivesItsObject()
		{
			using (Form form = new Form())
			{
				ResultMessageList list = new ResultMessageList();
				list.Size = new System.Drawing.Size(600, 200);
				form.Controls.Add(list);
				form.Show();
				// A plain object, so that Assert.Same can check the row hands back this very
				// reference.
				object box = new object();
				ResultMessageCollection errors = new ResultMessageCollection();
				errors.Add(box, "Add_1", "Error: 'Add_1' should have at least 2 sources!");
				errors.Add(null, "Source Tree View", "Error: Source tree view should have one schema loaded!");
				ResultMessageListViewItem clicked = null;
				list.ResultDoubleClicked += delegate(ResultMessageListViewItem item) { clicked = item; };

				list.LoadError(errors);
				list.Refresh();

				// Rows keep the order of Add: column 0 holds the name and column 1 the message.
				Assert.Equal(2, list.TableModel.Rows.Count);
				Assert.Equal("Source Tree View", list.TableModel.Rows[1].Cells[0].Text);
				Assert.Equal("Error: 'Add_1' should have at least 2 sources!", list.TableModel.Rows[0].Cells[1].Text);
				// A double click just below the header, in the first row.
				Raise(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, 20, list.HeaderHeight + 3, 0));
				Raise(list, "OnDoubleClick", EventArgs.Empty);
				Assert.Equal("Add_1", clicked.Text);
				Assert.Same(box, clicked.ResultObject);

				list.ClearList();
				Assert.Equal(1, list.TableModel.Rows.Count);
			}
		}
	}
}
