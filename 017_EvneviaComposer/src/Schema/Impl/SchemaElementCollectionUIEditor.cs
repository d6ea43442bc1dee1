/*
 * Property-grid editor for a sequence's element list. It opens an element form on the schema, the
 * sequence and the collection, then returns the same collection object.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Evnevia.Composer.Schema.Gui.Wizard;
using log4net;
using MessageBoxComponent;
using Evnevia.Resources;

namespace Evnevia.Composer.Schema.Impl
{
    public class SchemaElementCollectionUIEditor : UITypeEditor
    {
        #region UITypeEditor Members

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
        {
            base.PaintValue(e);
        }
        
        /// <summary>
        /// The collection comes back as the same object whatever the dialog result, so edits made
        /// by the form must land on this instance. Any exception is swallowed and the value is
        /// still returned.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            try
            {
                IWindowsFormsEditorService s = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (s != null)
                {
                    ISchemaDefaultComplexContent id=(ISchemaDefaultComplexContent) context.Instance;
                    SchemaElementForm f=new SchemaElementForm(id.SchemaObject,id.Parent, (SchemaElementCollection) value, id.ComplexTypeName);
                    if (f.ShowDialog()==DialogResult.OK)
                    {                        
                    }
                    // An emptied list asks the owning content to refresh the grid through its
                    // PropertyGridRefresh event.
                    if (((SchemaElementCollection)value).Count == 0)
                        id.OnPropertyGridRefresh(this);
                }
            }
            catch (Exception)
            {
            }
            return value;
        }
        #endregion
    }
}
