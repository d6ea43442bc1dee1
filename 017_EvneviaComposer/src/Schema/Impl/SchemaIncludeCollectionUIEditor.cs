using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using Evnevia.Composer.Schema.Impl;
using Evnevia.Composer.Schema.Gui.Wizard;
using LanguageCaptionHelper;
using Evnevia.AppSettingConfiguration;
using Evnevia.Resources;

namespace Evnevia.Composer.Schema.Impl
{
    /// <summary>
    /// UI Editor for Schema Include
    /// </summary>
    public class SchemaIncludeCollectionUIEditor : UITypeEditor
    {
        /// <summary>
        /// Enables you to get the edit style of the object
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Enables you to edit the value
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(
            ITypeDescriptorContext context,
            IServiceProvider provider,
            object value)
        {
            try
            {
                // Without the editor service, no dialog is shown and the value is returned
                // unchanged.
                IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(
                              typeof(IWindowsFormsEditorService));

                if (edSvc != null)
                {
                    // The grid's selected object must be a Schema_Impl; anything else throws and
                    // is caught silently.
                    Schema_Impl impl = (Schema_Impl)context.Instance;

                    SchemaIncludeForm form = new SchemaIncludeForm(impl.Include, impl.SchemaObject);

                    // The dialog result is ignored because the form works on the live include
                    // collection and schema.
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                          
                    }
                }
            }
            catch (Exception )
            {
                                
            }

            // The same collection is returned, so the grid does not see a new value.
            return value;
        }
    }
}
