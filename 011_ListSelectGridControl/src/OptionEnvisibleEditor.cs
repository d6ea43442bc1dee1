/*
 * Provides a design-time property editor for OptionEnvisible values. When a type descriptor
 * context exists, the property grid offers a modal editor. EditValue opens frmOptionEnvisible on
 * the current value, and on OK it writes the edited object back to the component and returns it.
 */
#region "Namespace Reference"
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
#endregion

namespace ListSelectGridControl
{
    #region "OptionEnvisibleEditor Class"
    /// <summary>
    /// Summary description for OptionEnvisibleEditor.
    /// </summary>
    [Serializable()]
    public class OptionEnvisibleEditor: System.Drawing.Design.UITypeEditor
    {
        public OptionEnvisibleEditor()
        {
        }

        #region "UITypeEditor Override Function"

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Without a context, the base UITypeEditor style is used, which offers no editor
            // button.
            if (context != null)
                return UITypeEditorEditStyle.Modal;
            else
                return base.GetEditStyle (context);
        }

        public override object EditValue(ITypeDescriptorContext context,IServiceProvider provider,object value)
        {
            if ((context != null) && (provider != null))
            {
                IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService
                    (typeof(IWindowsFormsEditorService));
                if (svc!=null)
                {
                    frmOptionEnvisible objfrmDesingTime = new frmOptionEnvisible();
                    // A null value skips the dialog, so there is never an edit without an existing
                    // object to start from.
                    if (value!=null)
                    {
                        objfrmDesingTime.OptionEnvisibleObject=(OptionEnvisible)value;
                        if (svc.ShowDialog(objfrmDesingTime)==DialogResult.OK)
                        {
                            // Sets the property on the component through its descriptor as well as
                            // returning the new object.
                            context.PropertyDescriptor.SetValue(context.Instance,objfrmDesingTime.OptionEnvisibleObject);
                            return objfrmDesingTime.OptionEnvisibleObject;
                        }
                    }
                }
            }
            // Reached when the dialog is cancelled, when the service or context is missing, or
            // when the value is null; the base implementation hands back the original value
            // unchanged.
            return base.EditValue (context, provider, value);
        }

        #endregion
    }//End of class
    #endregion
}
