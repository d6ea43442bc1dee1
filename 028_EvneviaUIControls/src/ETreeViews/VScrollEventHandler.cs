using System;

namespace Evnevia.UI.Controls.ETreeViews
{
    /// <summary>
    /// VScrollEventHandler delegate
    /// </summary>
    public delegate void VScrollEventHandler(object sender, EventArgs e);
}
