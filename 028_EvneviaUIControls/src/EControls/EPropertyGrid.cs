/*
 * A PropertyGrid subclass whose constructor calls an empty InitializeComponent, adding nothing to
 * the base grid.
 */
namespace Evnevia.UI.Controls.EControls
{
	/// <summary>
	/// 改良的PropertyGrid
	/// </summary>
	public class EPropertyGrid : System.Windows.Forms.PropertyGrid
	{
		#region 管理用資料

		private void InitializeComponent()
		{
		}
		#endregion

		public EPropertyGrid()
		{
			InitializeComponent();


		}

	}
}
