namespace Evnevia.UI.Controls.EControls
{
    /// <summary>
    /// Base of the objects shown in a property grid: tells listeners which property took which
    /// value.
    /// </summary>
    public class PropertyObject
    {
        public event PropertyObjectValueChangedEventHandler PropertyObjectValueChanged;

        protected virtual void OnPropertyObjectValueChanged(string strProperty, object value)
        {
            if (PropertyObjectValueChanged != null)
                PropertyObjectValueChanged(strProperty, value);
        }
    }
}
