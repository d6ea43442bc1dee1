/*
 * Lays out the children of a drag-and-drop parent control and sizes that parent to fit them.
 * CalWidth and CalHeight find the furthest right or bottom edge of the children. RePositionByTop
 * stacks the children top to bottom. When the parent is exactly a ReportWriterSection, it then
 * resizes the section against its container, re-positions the sections and repaints.
 * RemoveUnWantedControl takes an empty parent out of its own container; the other virtual methods
 * are hooks for subclasses to override.
 */
namespace Evnevia.UI.Controls.ReportWriters
{
	using System;
	using System.Windows.Forms;
	using Evnevia.UI.Controls.DragDropControl;

	public class ReportWriterAdapterBase : DragDropControlAdapter
	{
		/// <summary>
		/// Vertical spacing placed after each child that is not a row in RePositionByTop, and added
		/// below the content in ReSizeHeight.
		/// </summary>
		private int iVGap = 6;
		private int iHGap = 6;
		private Control control = null;

		/// <summary>
		/// ParentControl is cast to Control here, so a parent that is not a Control throws
		/// InvalidCastException.
		/// </summary>
		public ReportWriterAdapterBase(IDragDropControl ctlParent) : base(ctlParent)
		{
			control = (Control)this.ParentControl;
		}

		 /// <summary>
		 /// No-op in the base; ReportWriterSectionAdapter overrides it to give every child the same
		 /// width.
		 /// </summary>
		 public virtual void ReSizeChildWidth(int iWidth)
		 {

		 }

		public virtual int ReSizeWidth(int iStart)
		{
			return iStart;
		}

		public virtual int RePositionByLeft(int iStart)
		{
			return iStart;
		}

		/// <summary>
		/// Returns the largest right edge (Left + Width) among the children, and never less than
		/// iStart. For example, iStart 10 with children spanning 0–50 and 20–40 gives 50. With no
		/// children it returns iStart.
		/// </summary>
		public virtual int CalWidth(int iStart)
		{
			int iTempWidth = iStart;
			foreach (Control ctlTmp in this.DragDropControls.Controls) 
				if (iTempWidth <= ctlTmp.Left + ctlTmp.Width)
					iTempWidth = ctlTmp.Left + ctlTmp.Width;
			return iTempWidth;
		}


		/// <summary>
		/// Places each child at the running total, in collection order, then moves the total past
		/// that child's bottom. The gap is added only after children that are not rows, so rows sit
		/// flush. For example, iStart 0, a row 20 high, then a label 30 high, with VGap 6, gives
		/// tops of 0 and 20 and a result of 56.
		/// </summary>
		public virtual int RePositionByTop(int iStart)
		{
			int iTempHeight = iStart;
			foreach (Control ctlTmp in this.DragDropControls.Controls) 
			{
				ctlTmp.Top = iTempHeight;
				iTempHeight = ctlTmp.Top + ctlTmp.Height;
				if (!(ctlTmp is ReportWriterRow)) 
					iTempHeight += this.iVGap;
			}

			// This is an exact type match, so types derived from ReportWriterSection skip the
			// height adjustment.
			if (ParentControl.GetType().Equals(typeof(ReportWriterSection)))
			{
				// When the content comes within 150 of the container's height, the section is kept
				// at least 150 taller than the content. For example, a container 400 high with
				// content reaching 300 gives a section at least 450 high.
				if(iTempHeight > ((Control)ParentControl).Parent.Height - 150) 
				{
					if(((Control)ParentControl).Height > iTempHeight + 150)
					{
						((Control)ParentControl).Height = ((Control)ParentControl).Height;
					}
					else
					{
						((Control)ParentControl).Height = iTempHeight + 150;
					}
				}
				else
				{
					// SetHeightStatus is set by the Height property setter in
					// ReportWriterPropertyObject. An explicitly sized section grows only when its
					// content nears its own bottom. It shrinks to the container height minus 2
					// only when it is at least as tall as the container and the container is over
					// 277.
					if(((ReportWriterSection)ParentControl).SetHeightStatus == true)
					{
						if(iTempHeight > (((Control)ParentControl).Height - 150))
						{
							((Control)ParentControl).Height = iTempHeight + 150;							
						}
						else if(((Control)ParentControl).Height >= ((Control)ParentControl).Parent.Height && ((Control)ParentControl).Parent.Height > 277)
						{
							((Control)ParentControl).Height = ((Control)ParentControl).Parent.Height - 2;								
						}
					}
					else
					{
						// A section that was never explicitly sized fills its container, less 2,
						// whenever the container is taller than 277.
						if(((Control)ParentControl).Parent.Height > 277)
						{
							((Control)ParentControl).Height = ((Control)ParentControl).Parent.Height - 2;
						}
					}
				}
			}
		
			// Sections are re-positioned from 0 after the resize. The returned value includes the
			// trailing gap of the last child.
			ReSetSectionWidth reSectionWidth = new ReSetSectionWidth();
			reSectionWidth.RePositionSection(ParentControl, 0);

			((Control)ParentControl).Refresh();
			
			return iTempHeight;
		}

		/// <summary>
		/// Sets the parent's height to the content bottom plus VGap, but returns the bottom without
		/// the gap.
		/// </summary>
		public virtual int ReSizeHeight(int iStart)
		{
			int iTempHeight = CalHeight(iStart);
			((Control)ParentControl).Height = iTempHeight + this.iVGap;
			return iTempHeight;
		}

		/// <summary>
		/// Works like CalWidth but on bottom edges (Top + Height), with iStart as the floor.
		/// </summary>
		public virtual int CalHeight(int iStart)
		{
			int iTempHeight = iStart;
			foreach (Control ctlTmp in this.DragDropControls.Controls) 
				if (iTempHeight <= ctlTmp.Top + ctlTmp.Height)
					iTempHeight = ctlTmp.Top + ctlTmp.Height;
			return iTempHeight;
		}

		/// <summary>
		/// Only a parent left with no children, whose container is itself a drag-and-drop control,
		/// is removed through the container's adapter.
		/// </summary>
		public virtual void RemoveUnWantedControl()
		{
			IDragDropControl ParentDD = this.ParentControl;
			if (ParentDD.Adapter.DragDropControls.Controls.Count == 0) 
				if (((Control)ParentDD).Parent is IDragDropControl)
					((IDragDropControl)((Control)ParentDD).Parent).Adapter.RemoveControl(this.ParentControl);
		}

		public int VGap
		{
			get{return iVGap;}
			set{iVGap = value;}
		}
		public int HGap
		{
			get{return iHGap;}
			set{iHGap = value;}
		}
	}
}
