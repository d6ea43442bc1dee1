/*
 * Lays out ToolInnerPanel children as a stack where one panel is open and the rest show only their
 * title labels. On load the children are reordered by their Top position and docked to the top,
 * and the panel at the last index is opened while the others collapse. SetPanel moves the open
 * space from the currently open panel to the chosen one in two-pixel steps. GetTotalHeight gives
 * the space an open panel may fill, and OnResize applies it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.ToolPanels
{
	/// <summary>
	/// Panel that contains tool inner panels.
	/// Should also contains <c>ToolInnerPanelBorder</c> control.
	/// </summary>
	public class ToolPanel : UserControl
	{
		private System.ComponentModel.Container components = null;

		private ToolInnerPanelCollection toolInnerPanels = new ToolInnerPanelCollection ();

		public ToolPanel()
		{

			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// ToolPanel
			//
			components = new System.ComponentModel.Container();
		}
		#endregion


		protected override void OnLoad( EventArgs e )
		{
			ReArrangeControl();

			// After ReArrangeControl the last index holds the control that had the smallest Top.
			for (int iIndex=Controls.Count-1;iIndex>=0;iIndex--)
			{
				if (Controls[iIndex] is ToolInnerPanel)
				{
					ToolInnerPanel tipAtuo=(ToolInnerPanel)Controls[iIndex];
					tipAtuo.IsStartBuild = true;
					tipAtuo.Dock = DockStyle.Top;

					if (iIndex == Controls.Count-1)
					{
						tipAtuo.Height = tipAtuo.TitleLabel.Height;
						tipAtuo.IsOpen = true;
					}
					else
					{
						tipAtuo.Collapse();
						tipAtuo.IsOpen = false;
					}
				}
			}
			
			base.OnLoad(e);
		}

		/// <summary>
		/// Insertion sort by Top, ascending; a control whose Top equals an earlier one's goes
		/// before it. For Tops 40, 0, 20 the list becomes 0, 20, 40, and it is re-added backwards
		/// so index 0 holds Top 40.
		/// </summary>
		private void ReArrangeControl()
		{
			ArrayList alControls = new ArrayList ();
			int iPos;
			foreach (Control clControl in Controls)
			{
				iPos=0;
				for (iPos=0;iPos<alControls.Count;iPos++)
				{
					Control ctlInsert = (Control)alControls[iPos];
					if (clControl.Top <= ctlInsert.Top)
					{
						break;
					}
				}
				alControls.Insert(iPos,clControl);
			}

			// Clearing first lets the re-adds set the new index order.
			Controls.Clear ();

			for (int iIndex=alControls.Count-1;iIndex>=0;iIndex--)
			{
				Controls.Add((Control)alControls[iIndex]);
			}
		}

		/// <summary>
		/// Set given tool inner panel to top.
		/// </summary>
		/// <param name="inner">Specified tool inner panel</param>
		public void SetPanel (ToolInnerPanel inner)
		{
			int iHeight = GetTotalHeight ();
			ToolInnerPanel tipEnlarge=null;
			
			for (int iIndex=0;iIndex<Controls.Count;iIndex++)
			{
				if (!Controls[iIndex].Equals(inner) && Controls[iIndex] is ToolInnerPanel)
				{
					// The last open panel found is the one that gives up its height.
					if (((ToolInnerPanel)Controls[iIndex]).IsOpen)
						tipEnlarge = (ToolInnerPanel)Controls[iIndex];
					((ToolInnerPanel)Controls[iIndex]).IsOpen = false;
				}
			}

			// Height to move is the open space less the chosen panel's own title, which it already
			// shows.
			iHeight -= inner.TitleLabel.Height;

			for (int iIndex=0;iIndex<iHeight;iIndex += 2)
			{
				tipEnlarge.Height -= 2;
			}
			
			for (int iIndex=0;iIndex<iHeight;iIndex += 2)
			{
				inner.Height += 2;
				// Repaints on every eighth step so the growth is visible.
				if (iIndex % 16 == 0)
					inner.Refresh ();
			}
		}

		/// <summary>
		/// Gets total height that contained in tool panel,except title
		/// labels height.
		/// </summary>
		/// <returns>Total height</returns>
		private int GetTotalHeight()
		{
			int iReduceToTitleHeight=0;
			int iLabelHeight=0;
			foreach (Control ctlInner in Controls)
			{
				if (!(ctlInner is ToolInnerPanel))
					continue;
				iReduceToTitleHeight += ((ToolInnerPanel)ctlInner).TitleLabel.Height;
				iLabelHeight = ((ToolInnerPanel)ctlInner).TitleLabel.Height;
			}
			
			// Panel height minus every title plus one title. For Height 300 and three 20-pixel
			// titles: 300 - 60 + 20 = 260.
			return Height - iReduceToTitleHeight + iLabelHeight;
		}

		protected override void OnResize( EventArgs e )
		{
			base.OnResize (e);

			for (int iIndex=0;iIndex<Controls.Count;iIndex++)
			{
				if (Controls[iIndex] is ToolInnerPanel && ((ToolInnerPanel)(Controls[iIndex])).IsOpen)
				{
					int iHeight = GetTotalHeight();
					// Skips the resize when the space would be smaller than the panel's title.
					if (iHeight >= ((ToolInnerPanel)(Controls[iIndex])).TitleLabel.Height)
						((ToolInnerPanel)(Controls[iIndex])).Height = iHeight;
				}
			}
		}

		/// <summary>
		/// Gets or sets auto tool inner panel collection.
		/// </summary>
		public ToolInnerPanelCollection ToolInnerPanels
		{
			get{ return toolInnerPanels;}
			set{ toolInnerPanels = value;}
		}
	}
}
