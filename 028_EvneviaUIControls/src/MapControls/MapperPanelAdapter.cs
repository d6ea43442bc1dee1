/*
 * Pairs a drag-and-drop control with DragDropControlAdapter behaviour, adding nothing beyond the
 * pass-through constructor.
 */
using System.Windows.Forms;

using Evnevia.UI.Controls.DragDropControl;

namespace Evnevia.UI.Controls.MapControls
{
	/// <summary>
	/// Summary description for MapperPanelAdapter.
	/// </summary>
	public class MapperPanelAdapter : DragDropControlAdapter
	{
		public MapperPanelAdapter(IDragDropControl ctlParent) : base(ctlParent)
		{
		}
	}
}
