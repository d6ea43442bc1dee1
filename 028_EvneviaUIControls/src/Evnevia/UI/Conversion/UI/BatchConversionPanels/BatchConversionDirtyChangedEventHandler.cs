using System;

namespace Evnevia.UI.Conversion.UI.BatchConversionPanels
{
    /// <summary>
    /// BatchConversionPanelDirtyChangedEventHandler delegate
    /// </summary>
    public delegate void BatchConversionPanelDirtyChangedEventHandler(object sender, Boolean bDirty);
}
