/*
 * Supplies the property-grid editor for an element's Reference. It opens a schema type dialog that
 * lists element types and returns the qualified name the user chose, or the old value when nothing
 * was chosen.
 */
using System;

using System.Drawing.Design;
using System.ComponentModel;
using Common;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Xml;
using Evnevia.Composer.Schema.Gui;
using Evnevia.Composer.Schema.Gui.Wizard;
using log4net;

namespace Evnevia.Composer.Schema.Impl
{
	internal class BaseElementReferenceTypeUIEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			SchemaElement_Impl sim=(SchemaElement_Impl) context.Instance;
			if (sim.IsReadOnly)
				return UITypeEditorEditStyle.DropDown;
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context,
			System.IServiceProvider provider, object value)
		{
			try
			{
				IWindowsFormsEditorService s = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));
				if (s != null)
				{                
					SchemaElement_Impl sch=(SchemaElement_Impl) context.Instance;
					XmlQualifiedName ss=new XmlQualifiedName(sch.Name, sch.SchemaObject.TargetNamespace);
					// The element's own name, qualified with the schema's target namespace, is
					// passed along with the element-type filter when the tree of candidate names
					// is built.
					SelectTypeTreeNode sm=SchemaTypeHelper.GetSchemaTypeNames(sch.SchemaObject, SchemaTypeHelper.ELEMENT_TYPE, ss);
					SchemaTypeForm sch_frm=new SchemaTypeForm(sch.SchemaObject, sm,(XmlQualifiedName) value);
					sch_frm.ShowDialog();                         
					if (sch_frm.IsItemSelected)                
						return sch_frm.SelectedType;
				}
			}
			catch (Exception)
			{
			}
			// Reached when the dialog closes without a selection, when no editor service is
			// available, or after any exception, so the property keeps its old value.
			return value;        
		}
	}
}
