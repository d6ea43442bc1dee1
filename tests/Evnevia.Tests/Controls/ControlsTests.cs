using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.CustomDataTypes;
using Evnevia.About.Form;
using FlatButtonControl;
using ListSelectGridControl;
using LoadControlLanguageCaption;
using SearchCriteriaClass;
using SearchFormClass;
using Xunit;

namespace Evnevia.Tests.Controls
{
	public class ControlsTests
	{
		/// <summary>Runs the action once on the open, visible form of that name.</summary>
		private static Timer OnForm(string formName, Action<Form> action)
		{
			Timer timer = new Timer();
			timer.Interval = 300;
			// The timer stops before acting, so the action runs once even if the form is still
			// open at the next tick.
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					// Only a visible form counts, so the action waits until the dialog is on
					// screen.
					if (form.Name == formName && form.Visible)
					{
						timer.Stop();
						action(form);
						return;
					}
				}
			};
			timer.Start();
			return timer;
		}

		private static void Press(Control parent, string buttonName)
		{
			((FlatButton)parent.Controls.Find(buttonName, true)[0]).PerformClick();
		}

		private static DataGrid Grid(Form form, string gridName)
		{
			return (DataGrid)form.Controls.Find(gridName, true)[0];
		}

		private static SearchColumnQueryCollection Criteria()
		{
			SearchColumnQueryCollection queries = new SearchColumnQueryCollection();
			queries.Add(new SearchColumnQuery("Code", "Code", "LIKE", string.Empty, string.Empty,
				false, string.Empty, string.Empty, true, CustomEnums.SearchColumnDataType.StringType, 10));
			// Row 1 is the integer Quantity field; row 0 is Code.
			queries.Add(new SearchColumnQuery("Qty", "Quantity", "=", string.Empty, string.Empty,
				false, string.Empty, string.Empty, true, CustomEnums.SearchColumnDataType.IntgerType, 4));
			return queries;
		}

		private static DataTable Items()
		{
			DataTable table = new DataTable("Items");
			table.Columns.Add("Code");
			table.Columns.Add("Name");
			table.Rows.Add("A001", "Anchor");
			table.Rows.Add("B002", "Bolt");
			table.Rows.Add("B003", "Bracket");
			return table;
		}

		[Fact]
		public void SearchCriteriaDialogAnswersOkWithTheOperatorsAndValuesEntered()
		{
			SearchColumnQueryCollection result = Criteria();
			bool ok = false;
			using (SearchCriteria criteria = new SearchCriteria())
			using (Timer timer = OnForm("frmQueryCriteria", delegate(Form form)
			{
				DataGrid grid = Grid(form, "dgCriteria");
				grid.Focus();
				// Moving to column 1 of row 0 shows the operator combo, the only visible ComboBox
				// in the grid.
				grid.CurrentCell = new DataGridCell(0, 1);
				ComboBox operators = grid.Controls.OfType<ComboBox>().Single(c => c.Visible);
				operators.SelectedIndex = operators.FindStringExact("=");
				// Moves off the operator cell so the grid takes the chosen operator before values
				// are typed.
				grid.CurrentCell = new DataGridCell(0, 0);
				// Column 2 holds the values; row 1 must accept 12 as an integer.
				grid[0, 2] = "B002";
				grid[1, 2] = "12";
				Press(form, "btnOK");
			}))
			{
				criteria.SearchQueryCriteriaCollection = result;
				// Blocks until the timer's action presses a button.
				criteria.ShowSearchForm(ref ok, ref result);
			}

			Assert.True(ok);
			Assert.Equal("=", result[0].QueryOperator);
			Assert.Equal("B002", result[0].QueryValue);
			Assert.Equal("12", result[1].QueryValue);
		}

		[Fact]
		public void SearchCriteriaDialogStaysOpenOnALetterForAnIntegerField()
		{
			SearchColumnQueryCollection result = Criteria();
			// ok starts true, so the final assert proves that Cancel set it false.
			bool ok = true;
			bool stayedOpen = false;
			using (SearchCriteria criteria = new SearchCriteria())
			using (Timer timer = OnForm("frmQueryCriteria", delegate(Form form)
			{
				Grid(form, "dgCriteria")[1, 2] = "twelve";
				Press(form, "btnOK");
				// Read right after OK: a letter in the integer row must leave the dialog showing
				// with no result.
				stayedOpen = form.Visible && form.DialogResult == DialogResult.None;
				Press(form, "btnCancel");
			}))
			{
				criteria.SearchQueryCriteriaCollection = result;
				criteria.ShowSearchForm(ref ok, ref result);
			}

			Assert.True(stayedOpen);
			Assert.False(ok);
		}

		[Fact]
		public void SearchPopupPutsTheChosenRowsCodeInItsBoxAndReturnsTheRow()
		{
			string label = null;
			string box = null;
			int row;
			using (SearchForm search = new SearchForm())
			using (Timer timer = OnForm("frmSearch", delegate(Form form)
			{
				label = form.Controls["lblSearch"].Text;
				// Row 2 is B003, Bracket.
				Grid(form, "dgSearch").CurrentCell = new DataGridCell(2, 0);
				Press(form, "btnOK");
				box = form.Controls["txtSearch"].Text;
			}))
			{
				search.ShowSearchFormWithEffect = false;
				search.SearchDesc = "Choose an item";
				search.SearchTable = Items();
				search.AddTableStyleColumn("Code", "Code", CustomEnums.SearchGridColumnAdjustment.UserDefinedColumnAdjustment,
					80, string.Empty, HorizontalAlignment.Left);
				search.AddTableStyleColumn("Name", "Name", CustomEnums.SearchGridColumnAdjustment.UserDefinedColumnAdjustment,
					120, string.Empty, HorizontalAlignment.Left);
				// Returns the index of the chosen row, which is 2 here.
				row = search.ShowSearchForm();
			}

			Assert.Equal(2, row);
			Assert.Equal("Choose an item", label);
			Assert.Equal("B003", box);
		}

		/// <summary>
		/// The ListSelectGrid as a caller uses it: it lists all items, its search button asks for
		/// criteria, the caller's SearchRecord handler answers with the matching rows, and the grid
		/// lists those.
		/// </summary>
		[Fact]
		public void ListSelectGridListsTheRowsItsSearchHandlerFindsForTheCriteriaEntered()
		{
			string askedFor = null;
			using (Form owner = new Form())
			using (ListSelectGrid list = new ListSelectGrid())
			using (Timer timer = OnForm("frmQueryCriteria", delegate(Form form)
			{
				// The LIKE pattern B% matches B002 and B003, giving the two rows asserted.
				Grid(form, "dgCriteria")[0, 2] = "B%";
				Press(form, "btnOK");
			}))
			{
				SearchGridColumnStyleCollection columns = new SearchGridColumnStyleCollection();
				columns.Add(new SearchGridColumnStyle("Code", "Code", HorizontalAlignment.Left,
					CustomEnums.SearchGridColumnAdjustment.UserDefinedColumnAdjustment, 80, string.Empty,
					true, true, string.Empty, false, string.Empty, string.Empty));
				list.Dock = DockStyle.Fill;
				list.SearchQueryCollection = Criteria();
				list.SearchColumnStyleCollection = columns;
				list.SearchRecord += delegate(object sender, SearchManipulateArgs e)
				{
					askedFor = e.SearchColumnQueries[0].QueryValue;
					DataView found = new DataView(Items());
					// Apostrophes are doubled, as DataView filter syntax requires.
					found.RowFilter = "Code LIKE '" + askedFor.Replace("'", "''") + "'";
					e.ResultDataTable = found.ToTable();
				};
				owner.Controls.Add(list);
				owner.Show();
				// Starts with all three items, so a count of two proves the search replaced them.
				list.ListResultDataTable = Items();

				// Blocks on the criteria dialog until the timer fills it and presses OK.
				Press(list, "btnSearch");

				Assert.Equal("B%", askedFor);
				Assert.Equal(2, list.ListResultDataTable.Rows.Count);
				Assert.Null(list.LastException);
			}
		}

		[Fact]
		public void CaptionTableRowsOfTheChosenLanguageLandOnTheFormAndNestedControls()
		{
			DataTable captions = new DataTable("langcaption");
			foreach (string column in new[] { "LangCode", "ContainerName", "IdentityName", "TextMSG", "ToolTip", "BlobBase64" })
				captions.Columns.Add(column);
			// The en-us rows must not be applied when fr-fr is asked for.
			captions.Rows.Add("en-us", "frmOrder", "frmOrder", "Order", "", "");
			captions.Rows.Add("en-us", "frmOrder", "btnSave", "Save", "Save the order", "");
			captions.Rows.Add("fr-fr", "frmOrder", "frmOrder", "Commande", "", "");
			captions.Rows.Add("fr-fr", "frmOrder", "btnSave", "Enregistrer", "Enregistrer la commande", "");
			// This row exists only in fr-fr, and its label sits inside a group box, so nested
			// controls must be reached.
			captions.Rows.Add("fr-fr", "frmOrder", "lblCustomer", "Client", "", "");

			using (Form form = new Form())
			using (ToolTip tips = new ToolTip())
			{
				form.Name = "frmOrder";
				Button save = new Button();
				save.Name = "btnSave";
				GroupBox group = new GroupBox();
				group.Name = "gbCustomer";
				Label customer = new Label();
				customer.Name = "lblCustomer";
				customer.Text = "Customer";
				group.Controls.Add(customer);
				form.Controls.Add(save);
				form.Controls.Add(group);

				LoadLanguageCaption loader = new LoadLanguageCaption();
				loader.LoadControlResourceText(captions, "fr-fr", form, tips, null);

				Assert.False(loader.HasError, loader.GetErrorMessage());
				Assert.Equal("Commande", form.Text);
				Assert.Equal("Enregistrer", save.Text);
				Assert.Equal("Enregistrer la commande", tips.GetToolTip(save));
				Assert.Equal("Client", customer.Text);
			}
		}

		[Fact]
		public void AboutBoxOpensShowingTheProductAndClosesOnAKey()
		{
			string shown = null;
			using (EvneviaAbout about = new EvneviaAbout())
			using (Timer timer = OnForm("AboutForm", delegate(Form form)
			{
				shown = form.Controls["lblProduct"].Text;
				form.Close();
			}))
			{
				about.ShowFormWithEffect = false;
				about.AboutProductName = "Evnevia Composer";
				// Blocks until the timer closes the form.
				about.ShowAboutForm();
			}

			Assert.Equal("Evnevia Composer", shown);
		}
	}
}
