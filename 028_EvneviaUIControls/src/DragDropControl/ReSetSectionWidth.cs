/*
 * Widens or narrows the report section holding a control so its content fits the page.
 * RePositionSection finds the enclosing page and section by walking parents with exact type-name
 * comparisons and measures the rightmost right edge of the ParentControl of each control in the
 * rows of the page's FirstPage. It then picks the section width from that measurement, the
 * proposed currentValue and the page width, undocking the section whenever it sets a width.
 */
using System;
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters;
namespace Evnevia.UI.Controls.DragDropControl
{
	/// <summary>
	/// Summary description for ReSetSectionWidth.
	/// </summary>
	public class ReSetSectionWidth
	{
		public ReSetSectionWidth()
		{}

		public void RePositionSection(IDragDropControl ct,int currentValue)
		{
			ReportWriterPage page = this.GetWriter(ct);
			int maxLength  = 0;
			int controlLast = 0;
			if(page == null)
				return;
			IDragDropControl control = null;
			ReportWriterRow crt = null;
			object ctrl = null;
			maxLength = 0;
			if(page!=null)
			{
				foreach(object o in ((Control)(page.FirstPage)).Controls)
				{
					try
					{
						crt = (ReportWriterRow)o;

						for(int i=0;i<crt.Adapter.DragDropControls.Controls.Count;i++)
						{
							ctrl = crt.Adapter.DragDropControls.Controls[i];
							control = (IDragDropControl)ctrl;

							try
							{
								// Right edge of the control's ParentControl, not of the control
								// itself; a failure for one control is skipped by the catch.
								int current = ((Control)control.Adapter.ParentControl).Left + ((Control)control.Adapter.ParentControl).Width;

								if(current > controlLast)
								{
									controlLast = current;
									if(controlLast > maxLength)
										maxLength = controlLast;
								}
							}
							catch
							{}
						
						}

					}
					catch
					{}
				}
			}

			ReportWriterSection section = this.GetSection(ct);
			
			if(section!=null)
				if(page.Width>0)
				{
					// With page width 500: currentValue 520 beyond the content sets 530; else
					// content reaching 600, past 490, grows a narrower section to 610; else a
					// section wider than 500 shrinks to 498.
					if(currentValue>maxLength && currentValue >page.Width - 10)
					{
						((Control)section).Dock = DockStyle.None;
						((Control)section).Width = currentValue+10 ;
					} 
					else if(maxLength > page.Width - 10)
					{
						((Control)section).Dock = DockStyle.None;
						if(((Control)section).Width < maxLength)
							((Control)section).Width = maxLength + 10;
					} else if(((Control)section).Width > page.Width)
					{
						((Control)section).Dock = DockStyle.None;
						((Control)section).Width = page.Width - 2 ;
					}
				}
		}

		/// <summary>
		/// Starts from the control's ParentControl; a walk that reaches the top without a page
		/// fails the cast and gives null.
		/// </summary>
		public Evnevia.UI.Controls.ReportWriters.ReportWriterPage GetWriter(IDragDropControl ct)
		{
			Control ctl = (Control)ct.Adapter.ParentControl;
			Evnevia.UI.Controls.ReportWriters.ReportWriterPage writer = null;
			if(ctl != null)
			{
				while(ctl.GetType().ToString().CompareTo("Evnevia.UI.Controls.ReportWriters.ReportWriterPage")!=0)
				{

					if(ctl.Parent != null)
						ctl = ctl.Parent;
					else
						break;
				}
				
				try{
					writer = (Evnevia.UI.Controls.ReportWriters.ReportWriterPage)ctl;
				}catch(System.Exception e)
				{
					string val = e.Message;
				}
			}
			return writer;
		}

		/// <summary>
		/// Null when the starting ParentControl is the page itself; otherwise the first ancestor
		/// whose type is exactly ReportWriterSection, or null when none is found.
		/// </summary>
		public Evnevia.UI.Controls.ReportWriters.ReportWriterSection GetSection(IDragDropControl ct)
		{
			Control ctl = (Control)ct.Adapter.ParentControl;
			Evnevia.UI.Controls.ReportWriters.ReportWriterSection section = null;
			if(ctl != null)
			{
				if(ctl.GetType().ToString().CompareTo("Evnevia.UI.Controls.ReportWriters.ReportWriterPage")==0)
					return section;
				while(ctl.GetType().ToString().CompareTo("Evnevia.UI.Controls.ReportWriters.ReportWriterSection")!=0)
				{
					if(ctl.Parent != null)
						ctl = ctl.Parent;
					else
						break;
				}
				
				try{
					section = (Evnevia.UI.Controls.ReportWriters.ReportWriterSection)ctl;
				}catch(System.Exception e)
				{
					string val = e.Message;
				}
			}
			return section;
		}

	}
}
