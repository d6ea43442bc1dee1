using System;

namespace Evnevia.UI.Controls.MapControls.Lines
{
    /// <summary>
    /// LineControlClickEventHandler delegate
    /// </summary>
    public delegate void LineControlClickEventHandler(LineControl line, EventArgs args);
}
