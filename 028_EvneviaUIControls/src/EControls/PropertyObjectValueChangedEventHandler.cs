using System;

namespace Evnevia.UI.Controls.EControls
{
    /// <summary>
    /// Object property name and the object.
    /// </summary>
    public delegate void PropertyObjectValueChangedEventHandler(string strProperty, object value);
}
