using System;

namespace Evnevia.UI.Controls.EControls
{
    /// <summary>
    /// EventHandler for the KeyDown of the objects.
    /// </summary>
    public delegate void EXmlViewerPanelKeyDownEventHandler(object sender, EventArgs e);
}
