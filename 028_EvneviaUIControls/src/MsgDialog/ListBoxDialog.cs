using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.MsgDialog
{
	/// <summary>
	/// ListBoxDialog 的摘要描述。
	/// </summary>
	public class ListBoxDialog : System.Windows.Forms.Form
	{
		#region "Windows Form Designer generated code"

		/// <summary>
		/// Designer-made setup with only size, name and taskbar settings. No controls are added.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// Required by the Windows Form Designer
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "ListBoxDialog";
			this.ShowInTaskbar = false;

		}

		#endregion

		public ListBoxDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
	}
}
