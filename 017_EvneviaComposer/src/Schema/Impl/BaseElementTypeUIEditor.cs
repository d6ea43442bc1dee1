/*
 * Lets the user pick the type of a schema element in a property grid through a modal
 * type-selection dialog. The edit style decides whether the dialog is offered: only for an
 * editable element instance. EditValue gathers candidate type names for the element's schema,
 * shows the dialog with the current type preselected, and returns either the chosen type or the
 * unchanged value.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

using MessageBoxComponent;
using Common.ExceptionHelper;
using Evnevia.Composer.Schema.Gui.Wizard;

namespace Evnevia.Composer.Schema.Impl
{
	/// <summary>
	/// Type editor that lets the user select the type of a schema element.
	/// </summary>
	internal class BaseElementTypeUIEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// A null instance, or a read-only element, offers no editor, so the property is not
			// edited through this dialog.
			if (context.Instance != null)
			{
				SchemaElement_Impl element = (SchemaElement_Impl)context.Instance;			
				
				if (element != null)
				{
					if (element.IsReadOnly)
						return UITypeEditorEditStyle.None;
					else
						return UITypeEditorEditStyle.Modal;
				}
				else
					return UITypeEditorEditStyle.None;
			}
			else
				return UITypeEditorEditStyle.None;
		}
	
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			try
			{
				IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if (editorService != null)
				{
					SchemaElement_Impl element = (SchemaElement_Impl)context.Instance;

					// The element's own qualified name is built from its name and the schema's
					// target namespace and passed to the type lookup next.
					XmlQualifiedName xqn = new XmlQualifiedName(element.Name, element.SchemaObject.TargetNamespace);

					Evnevia.Composer.Schema.Gui.SelectTypeTreeNode protectedTypes = SchemaTypeHelper.GetSchemaTypeNames(element.SchemaObject, SchemaTypeHelper.COMPLEX_W3C_TYPE, xqn);

					SchemaTypeForm stf = new SchemaTypeForm(element.SchemaObject, protectedTypes, (XmlQualifiedName)value);

					stf.ShowDialog();

					// Closing the dialog without a selection falls through to return the original
					// value, so the property is left unchanged.
					if  (stf.IsItemSelected)
						return stf.SelectedType;
				}
			}
			catch (Exception ex)
			{
				// Any failure is reported in an error box, and the original value is still
				// returned below.
				MsgBox.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), DialogType.Error, "Error", false, MessageBoxButtons.OK);
			}

			return value;
		}
	}
}
