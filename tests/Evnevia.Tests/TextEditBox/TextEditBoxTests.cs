/*
 * Exercises TextEditBox as a user would: by typed characters, by its search and file-dialog
 * button, and by value properties that are written and then read back. Typing is simulated by
 * sending character messages straight to the inner text box's window procedure. Modal dialogs
 * opened by the button are answered by a Windows Forms timer whose ticks run while the dialog's
 * message loop is active. PerformClick therefore returns only once the dialog has been answered,
 * and the asserts that follow depend on that.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Common.CustomDataTypes;
using FlatButtonControl;
using SearchCriteriaClass;
using SearchFormClass;
using TextEditBoxControl;
using Xunit;

namespace Evnevia.Tests.TextEditBox
{
	public class TextEditBoxTests
	{
		/// <summary>Types the characters into the box's text field as WM_CHAR messages, as the keyboard does.</summary>
		private static void Type(TextEditBoxControl.TextEditBox box, string chars)
		{
			// Single fails unless the box holds exactly one UpDnEnterKeyTextBox.
			TextBox field = box.Controls.OfType<UpDnEnterKeyTextBox>().Single();
			MethodInfo wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (char c in chars)
				wndProc.Invoke(field, new object[] { Message.Create(field.Handle, 0x102, (IntPtr)c, IntPtr.Zero) });
			// Lets any messages queued by the handling run before the caller checks the text.
			Application.DoEvents();
		}

		[Fact]
		public void DigitStyleRejectsLettersAndRaisesItsErrorEvent()
		{
			using (Form form = new Form())
			{
				TextEditBoxControl.TextEditBox box = new TextEditBoxControl.TextEditBox();
				box.EditTextStyle = enumTextStyle.Digit;
				form.Controls.Add(box);
				form.Show();
				string keysSeen = string.Empty;
				box.TextEditBoxTextKeyPress += delegate(object s, KeyPressEventArgs e) { keysSeen += e.KeyChar; };
				TextEditBoxErrorEventArgs raised = null;
				box.OnTextEditBoxValidatingError += delegate(object s, TextEditBoxErrorEventArgs e) { raised = e; };

				Type(box, "1a2");
				Assert.Equal("12", box.TextBoxText);
				// The key-press event saw only "1" and "2", so a rejected letter never reaches it.
				Assert.Equal("12", keysSeen);

				// Text that reaches the box other than by typing is checked when it is validated.
				box.TextBoxText = "12x";
				Assert.False(box.InputValidation());
				Assert.Equal(TextEditBoxControl.TextEditBox.InvalidDigitValueTAG, raised.ErrorTag);
				Assert.Equal("Only digits (0-9) are allowed", raised.ErrorMessage);
				Assert.Equal(raised.ErrorMessage, box.LastValidateErrorMSG);
			}
		}

		/// <summary>Depth-first search of a form's controls by name.</summary>
		private static Control Find(Control parent, string name)
		{
			foreach (Control child in parent.Controls)
			{
				// Each child is tested before its own subtree, so the first match in control order
				// wins; null means no control with that name anywhere below parent.
				Control found = child.Name == name ? child : Find(child, name);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void SearchButtonRunsCriteriaThenSearchAndPutsTheChosenRowIntoBoxAndLabel()
		{
			DataTable table = new DataTable("Customer");
			table.Columns.Add("Code");
			table.Columns.Add("Name");
			table.Rows.Add("A01", "Alpha");
			table.Rows.Add("B02", "Beta");
			table.Rows.Add("C03", "Gamma");

			using (Form form = new Form())
			using (Timer user = new Timer())
			{
				TextEditBoxControl.TextEditBox box = new TextEditBoxControl.TextEditBox();
				box.AllowSearchOrFileDialogFunction = enumSearchableField.IsSearchable;
				box.HasDescriptionField = true;
				box.EditAndLabelRatio = 0.4;
				box.SearchQueryCollection.Add(new SearchColumnQuery("Name", "LIKE", "", CustomEnums.SearchColumnDataType.StringType));
				box.SearchColumnStyleCollection.Add(new SearchGridColumnStyle("Code", "Code", HorizontalAlignment.Left,
					CustomEnums.SearchGridColumnAdjustment.AutoColumnAdjustment, 60, "", true, false, "", false, "", ""));
				box.SearchColumnStyleCollection.Add(new SearchGridColumnStyle("Name", "Name", HorizontalAlignment.Left,
					CustomEnums.SearchGridColumnAdjustment.AutoColumnAdjustment, 120, "", false, true, "", false, "", ""));
				// The host hands over the rows once the criteria are chosen.
				box.OnSearchCriteriaActiviated += delegate(object s, TextEditBoxEventArgs e)
				{
					e.DataSourceType = CustomEnums.DataSourceType.DataTable;
					e.DataSource = table;
				};
				form.Controls.Add(box);
				form.Show();

				// The user: OK on the criteria dialog, then the second row and OK on the search popup.
				string seen = string.Empty;
				user.Interval = 300;
				user.Tick += delegate
				{
					// ToArray takes a copy, because clicking OK closes a form while the loop runs.
					foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
					{
						// The seen guard answers each dialog only once, even though the timer
						// keeps firing while a dialog is closing.
						if (open is frmQueryCriteria && !seen.Contains("criteria"))
						{
							seen += "criteria ";
							((FlatButton)Find(open, "btnOK")).PerformClick();
						}
						else if (open is frmSearch && !seen.Contains("search"))
						{
							seen += "search ";
							((DataGrid)Find(open, "dgSearch")).CurrentRowIndex = 1;
							((FlatButton)Find(open, "btnOK")).PerformClick();
						}
					}
				};
				user.Start();

				box.Controls.OfType<ArrowKeyButton>().Single().PerformClick();

				// Both dialogs were answered, criteria before search.
				Assert.Equal("criteria search ", seen);
				Assert.Equal("B02", box.TextBoxText);
				// The chosen row's Code goes into the text and its Name into the label.
				Assert.Equal("Beta", box.LabelText);
			}
		}

		[Fact]
		public void DateTimeStyleKeepsAnAfternoonHourThroughItsText()
		{
			using (TextEditBoxControl.TextEditBox box = new TextEditBoxControl.TextEditBox())
			{
				box.EditTextStyle = enumTextStyle.DateTimeStyle;
				DateTime afternoon = new DateTime(2020, 1, 2, 15, 30, 0);

				box.DateTimeValue = afternoon;

				// 15:30 has to come back as 15:30 rather than 03:30 after passing through the
				// box's text.
				Assert.Equal(afternoon, box.DateTimeValue);
			}
		}

		[Fact]
		public void IntegerValueReadsBackThroughAGroupingOutputPattern()
		{
			using (TextEditBoxControl.TextEditBox box = new TextEditBoxControl.TextEditBox())
			{
				// With N0, 1234 is shown with a group separator, e.g. "1,234" under en-US, so
				// reading the value back has to accept that text.
				box.OutputFormatPattern = "N0";

				box.IntegerValue = 1234;

				Assert.Equal(1234, box.IntegerValue);
			}
		}

		[Fact]
		public void CancelOnTheFileDialogKeepsTheTextAndRaisesNoEvent()
		{
			using (Form form = new Form())
			using (Timer user = new Timer())
			{
				TextEditBoxControl.TextEditBox box = new TextEditBoxControl.TextEditBox();
				box.AllowSearchOrFileDialogFunction = enumSearchableField.OpenFileDialog;
				box.TextBoxText = "order.xml";
				int raised = 0;
				box.OnDialogBoxActivated += delegate { raised++; };
				form.Controls.Add(box);
				form.Show();

				// The user closes the file dialog without choosing a file.
				user.Interval = 300;
				user.Tick += delegate
				{
					// Closes every form except the test's own form, which ends the file dialog as
					// a cancel would.
					foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
						open.Close();
				};
				user.Start();

				box.Controls.OfType<ArrowKeyButton>().Single().PerformClick();

				Assert.Equal("order.xml", box.TextBoxText);
				// A cancelled dialog leaves the earlier text and never raises
				// OnDialogBoxActivated.
				Assert.Equal(0, raised);
			}
		}
	}
}
