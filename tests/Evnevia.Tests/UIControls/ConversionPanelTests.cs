using System.IO;
using System.Windows.Forms;
using Evnevia.UI.Conversion.UI.ConversionPanels;
using Xunit;

namespace Evnevia.Tests.UIControls
{
	public class ConversionPanelTests
	{
		[Fact]
		public void FolderChosenInTheInputBoxIsBoundWithoutEndlessRevalidation()
		{
			string folder = TestFolder.Create();
			File.WriteAllText(Path.Combine(folder, "Order.xml"), "<Order />");
			using (Form form = new Form())
			{
				TextBox input = new TextBox(), output = new TextBox();
				ConversionPanel panel = new ConversionPanel();
				panel.Top = 60;
				form.Controls.AddRange(new Control[] { input, output, panel });
				int validated = 0;
				// As the Reader's Conversion page rebinds when its input folder box is left.
				input.Validated += delegate
				{
					if (++validated > 10) return;
					panel.BindFolder(folder);
					output.Focus();
				};
				form.Show();
				input.Focus();
				Application.DoEvents();
				// The folder chosen through the input box's dialog is bound while the box has the focus.
				panel.BindFolder(folder);
				Application.DoEvents();
				Assert.InRange(validated, 1, 2);
				Assert.Equal(1, panel.ConversionBoxes.Count);
			}
		}
	}
}
