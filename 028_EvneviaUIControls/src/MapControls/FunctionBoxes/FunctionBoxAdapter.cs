/*
 * Supplies an adapter type for function boxes that passes its parent control straight to
 * DragDropControlAdapter and adds no behaviour of its own.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.DragDropControl;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Summary description for FunctionBoxAdapter.
    /// </summary>
    public class FunctionBoxAdapter : DragDropControlAdapter
    {
        public FunctionBoxAdapter(IDragDropControl ctlParent)  
            : base(ctlParent) { }
    }
}
