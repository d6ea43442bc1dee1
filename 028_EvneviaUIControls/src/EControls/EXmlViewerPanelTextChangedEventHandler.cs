using System;

namespace Evnevia.UI.Controls.EControls
{
    /// <summary>
    /// TextBox.
    /// </summary>
    public delegate void EXmlViewerPanelTextChangedEventHandler(object sender, EventArgs e);
}
