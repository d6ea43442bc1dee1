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
    /// UI Editor for Schema Import
    /// </summary>
    public class SchemaImportCollectionUIEditor : UITypeEditor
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
                // Without the editor service, as outside a property grid, no dialog is shown.
                IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(
                              typeof(IWindowsFormsEditorService));

                if (edSvc != null)
                {
                    // This assumes the grid's selected object is a Schema_Impl; any other instance
                    // throws and is swallowed below.
                    Schema_Impl impl = (Schema_Impl)context.Instance;

                    SchemaImportForm form = new SchemaImportForm(impl.Import, impl.SchemaObject);


                    // The result is not checked because the form is given the live collection and
                    // schema, so edits go straight into them.
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {


                    }
                }
            }
            catch (Exception )
            {
                                
            }

            // The same collection instance is always returned, so the grid keeps its reference.
            return value;
        }
    }
}
