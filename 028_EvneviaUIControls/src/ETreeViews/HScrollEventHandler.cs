using System;

namespace Evnevia.UI.Controls.ETreeViews
{
    /// <summary>
    /// HScrollEventHandler delegate
    /// </summary>
    public delegate void HScrollEventHandler(object sender, EventArgs e);
}
