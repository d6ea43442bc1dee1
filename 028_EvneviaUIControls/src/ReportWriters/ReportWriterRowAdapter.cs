/*
 * Lays out report-writer items dropped from the tree view along a single row. When a tree-view
 * pass object is dropped, the adapter builds a control for the attribute, or for the schema
 * instance when there is no attribute. For an instance that is not complex, it first places an
 * editable label carrying the instance's key and then places the control just to the right of that
 * label. Every placed control is moved to the VGap vertical position, and each successful
 * placement makes the parent's function controller reconfigure. Repositioning by top does nothing
 * here.
 */
using Common.LoggerHelper;
using System.Windows.Forms;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.ReportWriters;
using Evnevia.Data.Xml.ValueInstances;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls;

namespace Evnevia.UI.Controls.ReportWriters
{
	/// <summary>
	/// Summary description for ReportWriterRowAdapter.
	/// </summary>
	public class ReportWriterRowAdapter : ReportWriterAdapterBase
	{
		#region Initial

		public ReportWriterRowAdapter(IDragDropControl ctlParent)
			: base(ctlParent)
		{
		}

		#endregion

		#region public override object AddDragDrop(DragDropData ddd, int iX, int iY)

		public override object AddDragDrop(DragDropData ddd, int iX, int iY)
		{
			if (ddd.PassObject is ReportWriterTreeViewPassObject)
			{
				SchemaInstance schemaInstance =
					((ReportWriterTreeViewPassObject) ddd.PassObject).SchemaInstance;

				AttributeInstance attributeInstance =
					((ReportWriterTreeViewPassObject) ddd.PassObject).AttributeInstance;

				string key = string.Empty;
				Control control = null;
				if (attributeInstance != null)
				{
					control = ReportWriterControlFactory.GetInstanceControl(attributeInstance, schemaInstance);
					// The key joins the schema name and the attribute key with a dot, for example
					// "Order" and "Amount" give "Order.Amount"; without an attribute it is the
					// schema name alone.
					key = schemaInstance.Name + "." + attributeInstance.Key;
				}
				else
				{
					control = ReportWriterControlFactory.GetInstanceControl(schemaInstance);
					key = schemaInstance.Name;
				}

				if (!(schemaInstance is ComplexInstance))
				{
					Control lblControl =
						ReportWriterControlFactory.GetEditableLabel(key);
					AddDragDropControl(lblControl, iX, iY);
					// The control's x position is read from the label after the label has been
					// added, so a label with Left 10 and Width 80 puts the control at x 90.
					AddDragDropControl(control, lblControl.Left + lblControl.Width, iY);
				}
				else
				{
					AddDragDropControl(control, iX, iY);
				}
			}
			// Null is returned in every case, including when the pass object is some other type
			// and nothing is added.
			return null;
		}

		#endregion

		#region public override Control AddDragDropControl(Control control, int iX, int iY)

		public override Control AddDragDropControl(Control control, int iX, int iY)
		{
			// 行布局时竖直位置为微定值
			iY = VGap;
			// The ReConfigure call below is skipped when the base adds nothing and returns null.
			Control retValue = base.AddDragDropControl(control, iX, iY);
			if (retValue == null)
				return null;
			else
				((ReportWriterFunctionControllerBase)ParentControl.FunctionController).ReConfigure();
			return retValue;
		}

		#endregion

		#region public override int RePositionByTop(int iStart)

		public override int RePositionByTop(int iStart)
		{
			// Returns iStart unchanged, so a row layout never moves its controls vertically.
			return iStart;
		}

		#endregion
	}
}
