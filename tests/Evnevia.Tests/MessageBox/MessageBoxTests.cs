/*
 * Checks the result each message box returns: the timer box when its countdown runs out, MsgBox
 * with an owner when a button is pressed, and a FlatButton with a DialogResult on a modal form.
 */
using System.Windows.Forms;
using FlatButtonControl;
using MessageBoxComponent;
using TimerMessageBoxComponent;
using Xunit;

namespace Evnevia.Tests.MessageBox
{
	public class MessageBoxTests
	{
		/// <summary>Presses the named FlatButton of the open form that has one, once it is shown.</summary>
		private static Timer PressLater(string buttonName)
		{
			// A Windows Forms timer ticks on the UI thread, so it keeps firing while the dialog's
			// modal loop runs.
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					// The indexer looks only at the form's direct children, by name.
					FlatButton button = form.Controls[buttonName] as FlatButton;
					if (button != null)
					{
						// Stopped before clicking, so the button is pressed only once.
						timer.Stop();
						button.PerformClick();
						return;
					}
				}
			};
			timer.Start();
			return timer;
		}

		[Fact]
		public void TimerMessageBoxReturnsOkWhenItsCountdownRunsOut()
		{
			Assert.Equal(DialogResult.OK, TimerMessageBox.Show("message", "caption", "title", 1));
		}

		[Fact]
		public void MsgBoxWithOwnerReturnsTheButtonPressed()
		{
			using (Form owner = new Form())
			using (Timer timer = PressLater("btnTwo"))
			{
				owner.Show();
				DialogResult result = MsgBox.Show(owner, "Save changes?", DialogType.Question, "caption",
					false, MessageBoxButtons.YesNoCancel);

				// Pressing btnTwo gives No.
				Assert.Equal(DialogResult.No, result);
			}
		}

		[Fact]
		public void FlatButtonClickSetsTheModalFormsResultAsAButtonDoes()
		{
			using (Form dialog = new Form())
			using (Timer timer = PressLater("btnOK"))
			{
				FlatButton button = new FlatButton();
				button.Name = "btnOK";
				button.DialogResult = DialogResult.Yes;
				dialog.Controls.Add(button);

				Assert.Equal(DialogResult.Yes, dialog.ShowDialog());
			}
		}
	}
}
