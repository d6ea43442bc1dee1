/*
 * Supplies a property grid with a drop-down of installed font family names. The constructor copies
 * FontFamily.Families into an array once. The standard-value overrides offer that array as the
 * only allowed choices, and non-blank string input is handed back as the same string.
 */
using System;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace Evnevia.UI.Controls.ReportWriters
{
    public class FontNameEditor : TypeConverter
    {
        string[] names = null;
        
        public FontNameEditor()
        {
            // The list is read once per converter instance, so a font installed later appears only
            // after a new FontNameEditor is created.
            FontFamily[] fd = FontFamily.Families;
            names = new string[fd.Length];
            for (int i = 0; i < fd.Length; i++)
                names[i] = fd[i].Name;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // True makes the list exclusive, so the grid offers only the listed names and no free
            // text.
            return true;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(names);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value.GetType() == typeof(string))
            {
                // Trim is used only for the blank test. A non-blank value comes back untrimmed, so
                // " Arial " keeps its spaces.
                if (value != null && ((string)value).Trim() != string.Empty)
                    return (string)value;
                else
                   return typeof(string);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }    
}
