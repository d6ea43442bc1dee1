/*
 * A ListView that starts in Details view with a single flat border.
 */
using System.Windows.Forms;

namespace Evnevia.UI.Controls.EControls
{
	/// <summary>
	/// 改良的ListView
	/// </summary>
	public class EListView : System.Windows.Forms.ListView
	{
		public EListView()
		{
			this.View = System.Windows.Forms.View.Details;
			this.BorderStyle = BorderStyle.FixedSingle;
		}
	}
}
