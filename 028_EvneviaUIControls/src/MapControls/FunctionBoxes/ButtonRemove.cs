/*
 * Same setup as the add button: a 24-pixel square flat button with an image from embedded
 * resources and system colors, named btnRemove.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    public class ButtonRemove : FlatButtonControl.FlatButton
    {
        public ButtonRemove()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(ButtonRemove));
            this.Image = (Image)resources.GetObject("$this.Image");
            this.Size = new Size(24, 24);
            this.BackColorDown = SystemColors.ActiveCaption;
            this.BackColorFocus = SystemColors.ControlLight;
            this.BorderColor = SystemColors.Control;
            this.BorderColorFocus = SystemColors.Control;
            this.DefaultAcceptButtonBorderColor = Color.FromArgb(179, 176, 208);
            this.DialogResult = DialogResult.None;
            this.ImageMargin = 2;
            this.IsDefaultButton = false;
            this.Name = "btnRemove";
            this.PenWidth = 1;
            this.ShowFocusWhenTabStop = true;
        }
    }
}
