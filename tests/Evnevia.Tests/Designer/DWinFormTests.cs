using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evnevia.Designer;
using Evnevia.UI.Controls.EMenus;
using FlatButtonControl;
using Xunit;

namespace Evnevia.Tests.Designer
{
	public class DWinFormTests
	{
		/// <summary>A document panel as the editors make one: its own header menu and toolbar button.</summary>
		private class DocumentPanel : FormPanel
		{
			public readonly EMenuItemHeader menuItemDocument = new EMenuItemHeader();
			public ToolBarButton toolBarButton;

			public DocumentPanel()
			{
				menuItemDocument.Text = "&Document";
				HeaderMenuItems.Add(menuItemDocument);
			}

			public override void AddToolBarButtons(ToolBar toolbar)
			{
				toolBarButton = CreateButton(toolbar, GetBitmap(typeof(FormPanel).Assembly, "Evnevia.Designer.save.ico"),
					DWinForm.FirstAdditionToolBarButtonIndex);
			}
		}

		/// <summary>A panel deriving from another document panel, as the dissemination and mapper editors do.</summary>
		private class DerivedDocumentPanel : DocumentPanel
		{
		}

		/// <summary>Presses the default button of the first dialog that opens; tells whether one opened.</summary>
		private static Timer PressLater(string buttonName, bool[] pressed)
		{
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					IButtonControl button = buttonName == null ? form.AcceptButton : form.Controls[buttonName] as FlatButton;
					if (button != null)
					{
						timer.Stop();
						pressed[0] = true;
						button.PerformClick();
						return;
					}
				}
			};
			timer.Start();
			return timer;
		}

		[Fact]
		public void WindowMergesThePanelAndAsksToSaveItOnExit()
		{
			using (DWinForm window = new DWinForm())
			{
				window.Show();
				DocumentPanel panel = new DerivedDocumentPanel();
				window.AddFormPanel(panel);

				Assert.Contains(panel.menuItemDocument, window.mainMenu.MenuItems.Cast<MenuItem>());
				Assert.Contains(panel.toolBarButton, window.toolBar.Buttons.Cast<ToolBarButton>());
				Assert.True(window.menuItemSave.Enabled);

				// Cancel on the save prompt stops the exit and keeps the document open.
				panel.IsDirty = true;
				bool[] asked = { false };
				using (PressLater("btnThree", asked))
					window.menuItemExit.PerformClick();

				Assert.True(asked[0]);
				Assert.Same(panel, window.FormPanel);
				panel.IsDirty = false;
			}
		}

		[Fact]
		public void NewDocumentIsMadeBeforeItsPanelIsOnAWindow()
		{
			string file = Path.Combine(TestFolder.Create(), "new.xml");
			File.WriteAllText(file, "<a/>");
			FormPanel panel = new FormPanel();
			panel.OpenFileDialog.FileName = file;

			bool[] opened = { false };
			using (PressLater(null, opened))
				Assert.Equal(DialogResult.OK, panel.DoNewCommand("XML|*.xml", "xml", Path.GetDirectoryName(file)));

			// A new document is opened from the file but has no Save path until Save As.
			Assert.Equal(file, panel.AppInfo.Open);
			Assert.Equal(string.Empty, panel.AppInfo.Save);
		}
	}
}
