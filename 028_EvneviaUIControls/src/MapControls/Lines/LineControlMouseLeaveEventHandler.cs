using System;

namespace Evnevia.UI.Controls.MapControls.Lines
{
    /// <summary>
    /// LineControlMouseLeaveEventHandler delegate
    /// </summary>
    public delegate void LineControlMouseLeaveEventHandler(LineControl line, EventArgs args);
}
