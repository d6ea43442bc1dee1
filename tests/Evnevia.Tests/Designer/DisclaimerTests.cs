using System.ComponentModel;
using System.Windows.Forms;
using EvneviaDisclaimer;
using FlatButtonControl;
using Xunit;

namespace Evnevia.Tests.Designer
{
	public class DisclaimerTests
	{
		/// <summary>
		/// Runs the disclaimer as the programs' Main does (Application.Run, IsAccepted read in Closing),
		/// pressing the named button once it is shown, or closing the window when none is named.
		/// </summary>
		[Theory]
		[InlineData("btnAccept", true)]
		[InlineData("btnDecline", false)]
		[InlineData(null, false)]
		public void OnlyAcceptLetsTheProgramOpen(string buttonName, bool expected)
		{
			bool accepted = false;
			Disclaimer disclaimer = new Disclaimer();
			disclaimer.Closing += delegate(object sender, CancelEventArgs e)
			{
				accepted = ((Disclaimer)sender).IsAccepted;
			};
			disclaimer.Shown += delegate
			{
				if (buttonName == null)
					disclaimer.Close();
				else
					((FlatButton)disclaimer.Controls[buttonName]).PerformClick();
			};
			Application.Run(disclaimer);

			Assert.Equal(expected, accepted);
		}
	}
}
