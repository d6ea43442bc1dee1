using FlatButtonControl;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// DownButtonClickEventHandler
    /// </summary>
    public delegate void DownButtonClickEventHandler(FlatButton button);
}
