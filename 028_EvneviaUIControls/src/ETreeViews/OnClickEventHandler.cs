using System;

namespace Evnevia.UI.Controls.ETreeViews
{
    /// <summary>
    /// OnClickEventHandler delegate
    /// </summary>
    public delegate void OnClickEventHandler(object sender, EventArgs e);
}
