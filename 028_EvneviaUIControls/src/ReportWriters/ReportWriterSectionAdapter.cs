/*
 * Lays out report sections. It turns drops from the report tree view into controls wrapped in
 * ReportWriterRow instances, adds each new control to the topmost parent's navigation list, and
 * limits focus. A non-complex schema item gets a caption label and its data control side by side
 * in one row; a complex item gets only its control.
 */
namespace Evnevia.UI.Controls.ReportWriters
{
	using System;
	using System.Windows.Forms;
	using Evnevia.UI.Controls;
	using Evnevia.UI.Controls.DragDropControl;
	using Evnevia.UI.Controls.ReportWriters.ReportWriterControls;
	using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;
	using Evnevia.Data.Xml.SchemaInstances;

	public class ReportWriterSectionAdapter : ReportWriterAdapterBase
	{
		private ReportWriterSection section = null;


		protected bool bCanFocus = false;

		public ReportWriterSectionAdapter(IDragDropControl ctlParent) : base (ctlParent)
		{
			section = (ReportWriterSection)ctlParent;
		}
		/// <summary>
		/// Leaves the section height unchanged, unlike the base, which fits the height to the
		/// children.
		/// </summary>
		public override int ReSizeHeight(int iStart)
		{
			return iStart;
		}

		/// <summary>
		/// The caption is "SchemaName.Key" for an attribute and the schema name otherwise. The data
		/// control is placed at the label's right edge in the label's row. Other pass objects are
		/// ignored, and null is always returned.
		/// </summary>
		public override object AddDragDrop(DragDropData ddd, int iX, int iY)
		{
			if (ddd.PassObject is ReportWriterTreeViewPassObject)
			{
				SchemaInstance schemaInstance = ((ReportWriterTreeViewPassObject)ddd.PassObject).SchemaInstance;
				AttributeInstance attributeInstance = ((ReportWriterTreeViewPassObject)ddd.PassObject).AttributeInstance;
				string strCaption = string.Empty;
				Control control = null;
				if (attributeInstance != null) 
				{
					control = ReportWriterControlFactory.GetInstanceControl(attributeInstance, schemaInstance);
					strCaption = schemaInstance.Name + "." + attributeInstance.Key;
				}
				else 
				{
					control = ReportWriterControlFactory.GetInstanceControl(schemaInstance);
					strCaption = schemaInstance.Name;
				}
				ReportWriterRow row = null;
				if (!(schemaInstance  is ComplexInstance))
				{
					Control ctlLabel = ReportWriterControlFactory.GetEditableLabel(strCaption);
					row = (ReportWriterRow)this.AddDragDropControl(ctlLabel, iX, iY);
					row.Adapter.AddDragDropControl(control, ctlLabel.Left + ctlLabel.Width, iY);
				}
				else
					row =(ReportWriterRow)this.AddDragDropControl(control, iX, iY);
			}	
			return null;		
		}

		/// <summary>
		/// A row is added as it is. Any other control goes into a new row at iX, and the row is
		/// placed at 0, iY. The control is added to the navigation list once, then focused, and the
		/// function controller is reconfigured. The row is returned, not the control, which
		/// AddDragDrop relies on when it casts the result.
		/// </summary>
		public override Control AddDragDropControl(Control control, int iX, int iY)
		{
			Control ctlControl = control;
			ReportWriterRow row = null;

			if (control is ReportWriterRow)
			{
				base.AddDragDropControl(control, iX, iY);
				return control;
			}

			row = new ReportWriterRow();
			row.Adapter.AddDragDropControl(ctlControl, iX, 0);
			base.AddDragDropControl(row, 0, iY);

			if (!row.Adapter.FindFirstParent(row).Adapter.ControlNav.Contains(ctlControl)) 
				row.Adapter.FindFirstParent(row).Adapter.ControlNav.Add(ctlControl);

			ctlControl.Focus();
			
			((ReportWriterFunctionControllerBase)this.ParentControl.FunctionController).ReConfigure();
			
			return row;
		}

		/// <summary>
		/// Unless bCanFocus is set, any focus request clears focus across the parent's tree instead
		/// of focusing ctl.
		/// </summary>
		public override void SetFocus(IDragDropControl ctl, bool ResetAll)
		{
			if (ResetAll)
				base.ResetAllFocus(this.ParentControl);
			else if (bCanFocus)
				base.SetFocus(ctl, ResetAll);
			else
				base.ResetAllFocus(this.ParentControl);
		}

		/// <summary>
		/// Gives every child the same width, which in practice means the rows.
		/// </summary>
		public override void ReSizeChildWidth(int iWidth)
		{
			for(int i = 0; i < this.DragDropControls.Controls.Count; i++)
			{
				Control tmp = (Control)this.DragDropControls.Controls[i];
				tmp.Width = iWidth;
			}
		
		 }
	}
}
