/*
 * Property-grid editor that lets the user pick an XML schema type name for a SchemaAttribute_Impl;
 * it serves both the Type and the BaseType properties. EditValue builds a tree of simple W3C type
 * names from the attribute's schema and opens SchemaTypeForm with the current name preselected. It
 * returns the chosen XmlQualifiedName, which the grid then passes to whichever property setter is
 * being edited.
 */
using System;
using Evnevia.Composer.Schema;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml;
using Evnevia.Resources;
using MessageBoxComponent;

namespace Evnevia.Composer.Schema.Impl
{
    public class AttributeTypeUIEditor: UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context.Instance is SchemaAttribute_Impl)
            {
                SchemaAttribute_Impl element = (SchemaAttribute_Impl)context.Instance;

                if (element.IsCct == true)
                    return UITypeEditorEditStyle.None; // disable select; default i.e. textbox
            }

            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            try
            {
                IWindowsFormsEditorService editorService = ((IWindowsFormsEditorService)
                    provider.GetService(typeof(IWindowsFormsEditorService)));

                if (editorService != null)
                {
                    // The cast assumes the edited object is a SchemaAttribute_Impl; if it is not,
                    // the exception is caught below and the old value is kept.
                    SchemaAttribute_Impl instance = (SchemaAttribute_Impl)context.Instance;
                    Gui.SelectTypeTreeNode tree = SchemaTypeHelper.GetSchemaTypeNames(
                        instance.SchemaObject, SchemaTypeHelper.SIMPLE_W3C_TYPE, null);

                    // open schema type window.
                    Gui.Wizard.SchemaTypeForm sch_type_win = 
                        new Evnevia.Composer.Schema.Gui.Wizard.SchemaTypeForm(instance.SchemaObject,tree,
                        (XmlQualifiedName)value);

                    sch_type_win.ShowDialog();

                    // Closing the form without choosing an item leaves the property value
                    // unchanged.
                    if (sch_type_win.IsItemSelected)
                        return sch_type_win.SelectedType;
                }
            }
            catch (Exception)
            {
            }
            return value;
        }
    }
}
