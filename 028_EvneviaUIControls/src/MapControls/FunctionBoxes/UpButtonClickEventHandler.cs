using FlatButtonControl;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// UpButtonClickEventHandler
    /// </summary>
    public delegate void UpButtonClickEventHandler(FlatButton button);
}
