using Evnevia.UI.Controls.DragDropControl;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Lets a function box be dragged about the mapper. Its size is fixed, so every sizing handle
    /// is disabled and the handle frame is never shown: it would cover the box's line points.
    /// </summary>
    public class FunctionBoxSizingController : DragDropSizingController
    {
        public FunctionBoxSizingController(FunctionBox box) : base(box)
        {
            foreach (System.Windows.Forms.Label handle in Handles)
                handle.Enabled = false;
            panel.Visible = false;
        }
    }
}
