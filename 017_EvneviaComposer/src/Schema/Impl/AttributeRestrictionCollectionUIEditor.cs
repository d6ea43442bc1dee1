/*
 * Supplies the property-grid editor for an attribute's restriction collection: GetEditStyle
 * decides whether the grid offers the edit button, and EditValue opens SchemaRestrictionForm on
 * that collection. For SchemaAttribute_Impl objects, the button is hidden when the attribute is
 * marked CCT. The form opens only once a base type has been chosen, because facets live on the
 * simple-type restriction that BaseType creates. The collection object itself is handed back, so
 * edits reach the schema through the collection rather than through the return value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Evnevia.Composer.Schema.Gui.Wizard;
using MessageBoxComponent;
using Evnevia.Resources;

namespace Evnevia.Composer.Schema.Impl
{
    public class AttributeRestrictionCollectionUIEditor: UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            UITypeEditorEditStyle editorEstyle = UITypeEditorEditStyle.Modal;

            // Objects other than SchemaAttribute_Impl keep the modal style set above.
            if (context.Instance is SchemaAttribute_Impl)
            {
                SchemaAttribute_Impl instance = (SchemaAttribute_Impl)context.Instance;

                if (instance.IsCct)
                    return UITypeEditorEditStyle.None;

                if (instance.Restrictions == null)
                    editorEstyle = UITypeEditorEditStyle.None;
                else editorEstyle = UITypeEditorEditStyle.Modal;
            }
            return editorEstyle;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            try
            {
                IWindowsFormsEditorService editorService = ((IWindowsFormsEditorService)
                    provider.GetService(typeof(IWindowsFormsEditorService)));

                if (editorService != null)
                {
                    if (context.Instance is SchemaAttribute_Impl)
                    {
                        SchemaAttribute_Impl instance = (SchemaAttribute_Impl)context.Instance;

                        // Without a base type there is no inline restriction to hold facets, so
                        // error E-2520 is shown instead of the form.
                        if (instance.BaseType == null || instance.BaseType.IsEmpty)
                            MsgBox.Show(ResourceHelper.GetMessage("E-2520"), DialogType.Error, "Error", false, MessageBoxButtons.OK);
                        else
                        {
                            RestrictionCollection restrictions = (RestrictionCollection)value;
                            SchemaRestrictionForm win = new SchemaRestrictionForm(restrictions, instance.IsCct);

                            win.ShowDialog();
                        }
                    }
                    else
                    {
                        // Other owners get the form without the CCT flag.
                        RestrictionCollection restrictions = (RestrictionCollection)value;
                        SchemaRestrictionForm win = new SchemaRestrictionForm(restrictions);

                        win.ShowDialog();
                    }
                }
            }
            catch (Exception)
            {
            }
            // The same collection object goes back to the grid whether or not the dialog ran, and
            // any exception caught above also ends here.
            return value;
        }
    }
}
