using System;

namespace Evnevia.UI.Controls.ETreeViews
{
    /// <summary>
    /// OnDblClickEventHandler delegate
    /// </summary>
    public delegate void OnDblClickEventHandler(object sender, EventArgs e);
}
