using System;

namespace Evnevia.UI.Controls.MapControls
{
    /// <summary>
    /// MapperDirtyChangedEventHandler
    /// </summary>
    public delegate void MapperDirtyChangedEventHandler(object sender, Boolean bDirty);
}
