/*
 * Keeps an ordered list of drag-drop controls and can look them up by Id. It can also re-sort the
 * list by horizontal or vertical position with an insertion sort that builds a new list and puts
 * it in place of the old one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;



namespace Evnevia.UI.Controls.DragDropControl
{
    public class DragDropControlContainer
    {
        private ArrayList ddCtls = new ArrayList();
        public DragDropControlContainer()
        { }

        public void AddDragDropControl(IDragDropControl ddCtl)
        {
            // Adding ignores a control that is already present. InsertDragDropControl does not
            // check for duplicates.
            if(!ddCtls.Contains(ddCtl))
                ddCtls.Add(ddCtl);
        }

        public void InsertDragDropControl(int iIndex, IDragDropControl ddCtl)
        {
            ddCtls.Insert(iIndex, ddCtl);
        }
        
        /// <summary>
        /// Returns the first control with a matching Id, or null when there is none.
        /// </summary>
        public IDragDropControl GetStyleCtl(Guid ddCtlId)
        {
            IDragDropControl ddCtl;
            foreach (object obj in ddCtls)
            {
                ddCtl = (IDragDropControl)obj;
                if (ddCtl.Id == ddCtlId)
                    return ddCtl;
            }
            return null;
        }

        /// <summary>
        /// Each entry must be a Control, or the cast fails. Because the comparison is strict,
        /// controls with equal Left values keep their original relative order.
        /// </summary>
        public void ReArrangeByLeft()
        {
            ArrayList ddcArray = new ArrayList();
            
            Control ddc;            
            int i;
            Control ddc2;
            
            foreach (object obj in ddCtls)
            {
                ddc = (Control)obj;
                i = 0;
                i = 0;
                
                for (; i < ddcArray.Count; i++)
                {
                    ddc2 = (Control)ddcArray[i];
                    if (ddc.Left < ddc2.Left)
                        break;
                }
                ddcArray.Insert(i, (IDragDropControl)ddc);
            }
            // The list is replaced by a new ArrayList, so a reference taken earlier from Controls
            // still holds the old order.
            this.Controls = ddcArray;
        }
                
        /// <summary>
        /// The comparison uses &lt;=, so a control with the same Top as one already placed goes in
        /// front of it. For A and B both at Top 10, A is placed first, then B is inserted at index
        /// 0, giving B, A.
        /// </summary>
        public void ReArrageByTop()
        {
            ArrayList ddcArray = new ArrayList();
            
            Control ddc;            
            int i;
            Control ddc2;
            
            foreach (object obj in ddCtls)
            {
                ddc = (Control)obj;
                i = 0;
                i = 0;
                
                for (; i < ddcArray.Count; i++)
                {
                    ddc2 = (Control)ddcArray[i];
                    if (ddc.Top <= ddc2.Top)
                        break;
                }
                ddcArray.Insert(i, (IDragDropControl)ddc);
            }
            this.Controls = ddcArray;
        }
        
        public int IndexOf(IDragDropControl ddCtl)
        {
            return ddCtls.IndexOf(ddCtl);
        }

        public void RemoveControl(IDragDropControl control)
        {
            ddCtls.Remove(control);            
        }

        /// <summary>
        /// If several entries share the Id, the last one found is removed. If none matches,
        /// Remove(null) leaves the list unchanged.
        /// </summary>
        public void RemoveControl(Guid ddCtlId)
        {
            IDragDropControl ctlRemove = null;
            
            IDragDropControl ddCtl;
            foreach (object obj in ddCtls)
            {
                ddCtl = (IDragDropControl)obj;
                if (ddCtl.Id == ddCtlId)
                    ctlRemove = ddCtl;
            }
            ddCtls.Remove(ctlRemove);
        }
        public ArrayList Controls
        {
            get { return ddCtls; }
            set { ddCtls = value; }
        }
    }
}
