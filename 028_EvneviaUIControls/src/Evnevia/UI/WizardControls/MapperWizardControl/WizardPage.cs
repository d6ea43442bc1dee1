using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evnevia.UI.WizardControls.MapperWizardControl
{
	/// <summary>
	/// Look of a wizard page: Welcome and Finish pages show the wizard's welcome image on the left,
	/// Standard pages a header band with the title, description and header image.
	/// </summary>
	public enum WizardPageStyle
	{
		Standard,
		Welcome,
		Finish
	}

	/// <summary>
	/// One page of a Wizard; its controls are laid out by the form that uses it.
	/// </summary>
	public class WizardPage : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Height of the header band of a Standard page.
		/// </summary>
		public const int HeaderHeight = 64;
		/// <summary>
		/// Width of the image band of a Welcome or Finish page.
		/// </summary>
		public const int WelcomeImageWidth = 164;

		private string strTitle = string.Empty;
		private string strDescription = string.Empty;
		private WizardPageStyle style = WizardPageStyle.Standard;

		public WizardPage()
		{
			this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
		}

		public string Title
		{
			get { return strTitle; }
			set { strTitle = value; Invalidate(); }
		}

		public string Description
		{
			get { return strDescription; }
			set { strDescription = value; Invalidate(); }
		}

		public WizardPageStyle Style
		{
			get { return style; }
			set { style = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Wizard wizard = this.Parent as Wizard;
			Graphics g = e.Graphics;
			Font titleFont = new Font(this.Font.FontFamily, this.Font.Size + 3, FontStyle.Bold);

			if (style == WizardPageStyle.Standard)
			{
				Rectangle header = new Rectangle(0, 0, this.Width, HeaderHeight);
				g.FillRectangle(SystemBrushes.Window, header);
				if (wizard != null && wizard.HeaderImage != null)
					g.DrawImage(wizard.HeaderImage, this.Width - HeaderHeight + 4, 4, HeaderHeight - 8, HeaderHeight - 8);
				g.DrawString(strTitle, new Font(this.Font, FontStyle.Bold), SystemBrushes.WindowText, 12, 10);
				g.DrawString(strDescription, this.Font, SystemBrushes.WindowText,
					new RectangleF(24, 30, this.Width - HeaderHeight - 28, HeaderHeight - 32));
				g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight - 1, this.Width, HeaderHeight - 1);
			}
			else
			{
				Rectangle band = new Rectangle(0, 0, WelcomeImageWidth, this.Height);
				if (wizard != null && wizard.WelcomeImage != null)
					g.DrawImage(wizard.WelcomeImage, band);
				else
					g.FillRectangle(SystemBrushes.ControlDark, band);
				g.DrawString(strTitle, titleFont, SystemBrushes.WindowText,
					new RectangleF(WelcomeImageWidth + 12, 12, this.Width - WelcomeImageWidth - 24, 48));
				g.DrawString(strDescription, this.Font, SystemBrushes.WindowText,
					new RectangleF(WelcomeImageWidth + 12, 64, this.Width - WelcomeImageWidth - 24, this.Height - 76));
			}
		}
	}
}
