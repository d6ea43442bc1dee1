/*
 * Holds the drag-and-drop state of one container control: a registry of its child controls, the
 * child that has focus, a pending object for an add, and a navigation list kept on the outermost
 * container. AddDragDropControl either moves an existing child or adds a new one through
 * DragDropControlFactory, which calls SetFocus. SetFocus first clears focus over the whole tree
 * from the root with ResetAllFocus. It then marks the new control, draws its sizing handles and
 * reports it up the chain of OnChildFocus calls to every ChildFocus subscriber. Report writer
 * pages are found by walking up the parents, so that sizing handles can be cleared across the
 * whole page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evnevia.ComposerCommon.Assembly;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls;
using Evnevia.UI.Controls.ReportWriters;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls;

namespace Evnevia.UI.Controls.DragDropControl
{
    public class DragDropControlAdapter    
    {
        /// <summary>
        /// Registry of the children added through the factory, looked up by Id. The
        /// DragDropControls getter recreates it if it is null.
        /// </summary>
        private DragDropControlContainer controls;
        private IDragDropControl ctlParent;
        /// <summary>
        /// Backing delegate for the ChildFocus event. It is raised by OnChildFocus.
        /// </summary>
        private ChildFocusEventHandler p;
        /// <summary>
        /// The control that last received focus through SetFocus. InvokePaintEvent repaints this
        /// control, and ResetAllFocus sets it to null.
        /// </summary>
        private IDragDropControl ctlCur = null;
        private object oPassObject = null;
        private bool bIsAdd = false;
        /// <summary>
        /// Deletable controls that have had focus. Entries are read and written on the adapter of
        /// the outermost ancestor, as returned by FindFirstParent, so one list serves the whole
        /// tree.
        /// </summary>
        public ArrayList ControlNav = new ArrayList();
        public DragDropControlAdapter(IDragDropControl ctlParent)
        {
            this.ctlParent = ctlParent;
            controls = new DragDropControlContainer();
        }

        /// <summary>
        /// Only stores the pending object and sets IsAdd. Both values stay set until a caller
        /// changes them through the properties.
        /// </summary>
        public virtual void StartAddDragDropObject(object oPassObject)
        {
            bIsAdd = true;
            this.oPassObject = oPassObject;
        }
        /// <summary>
        /// The default implementation returns the drop data unchanged. Derived adapters can
        /// override it to turn the data into something else.
        /// </summary>
        public virtual object AddDragDrop(DragDropData ddd,int iX,int iY)
        {
            return ddd;
        }

        /// <summary>
        /// A control that is already a child is only moved. Any other control is added by the
        /// factory, which returns null when the drop target is the control itself or lies inside
        /// it.
        /// </summary>
        public virtual Control AddDragDropControl(Control control, int iX, int iY)
        {
            if ((ctlParent as Control).Controls.Contains(control))
                control.Location = new Point(iX, iY);
            else
                control = (Control)DragDropControlFactory.AddControl(ctlParent, control, iX, iY);
            // This SetFocus call runs even when the factory has already focused the control, so
            // focus is reset and set a second time.
            if (control != null)
            {
                SetFocus(control as IDragDropControl, true);

                // Only deletable controls that now have focus are recorded in the root's
                // ControlNav. The Contains check prevents duplicate entries.
                if ((control as IDragDropControl).FunctionController.CanDelete)
                {
                    if ((control as IDragDropControl).IsFocus && !(control as IDragDropControl).Adapter.FindFirstParent(control as IDragDropControl).Adapter.ControlNav.Contains(control))
                        (control as IDragDropControl).Adapter.FindFirstParent(control as IDragDropControl).Adapter.ControlNav.Add(control);
                }
            }

            return control;            
        }

        /// <summary>
        /// Removal runs in this order: take the control out of the root navigation list, let it run
        /// OnDelete, drop it from the registry by Id, clear the sizing handles in its subtree, then
        /// detach it from the parent's Controls. A null argument is ignored.
        /// </summary>
        public virtual void RemoveControl(IDragDropControl ctlControl)
        {
            if (ctlControl != null)
            {
                if (ctlControl.Adapter.FindFirstParent(ctlControl).Adapter.ControlNav.Contains(ctlControl))
                    ctlControl.Adapter.FindFirstParent(ctlControl).Adapter.ControlNav.Remove(ctlControl);
                ctlControl.OnDelete(ctlControl);
                controls.RemoveControl(ctlControl.Id);
                RemoveControlHandles(ctlControl as Control);
                (ctlParent as Control).Controls.Remove(ctlControl as Control);
            }
        }

        /// <summary>
        /// Builds paint arguments from a fresh Graphics and the control's Bounds, then calls the
        /// protected OnPaint through AssemblyHelper so the control is drawn straight away instead
        /// of waiting for the message queue.
        /// </summary>
        public void InvokePaintEvent()
        {
            if (ctlCur != null)
            {
                PaintEventArgs control_args = new PaintEventArgs((ctlCur as Control).CreateGraphics(), (ctlCur as Control).Bounds);
                AssemblyHelper.RaiseProtectedMethod(ctlCur as Control, "OnPaint", new object[] { control_args });
            }
        }
        /// <summary>
        /// Climbs parents while they implement IDragDropControl and returns the highest one. For a
        /// page holding a section holding a cell, calling this with the cell returns the page. A
        /// control whose parent is not a drag-drop control is returned as it is.
        /// </summary>
        public virtual IDragDropControl FindFirstParent(IDragDropControl ctl)
        {
            Control ctlParent = (ctl as Control).Parent;
            if (ctlParent is IDragDropControl)
                return FindFirstParent(ctlParent as IDragDropControl);
            else
                return ctl;
        }

        /// <summary>
        /// Returns the nearest ancestor that is an IDragDropUIControl, but only searches while the
        /// chain stays inside drag-drop controls. If no such ancestor is found, the control itself
        /// is returned.
        /// </summary>
        public virtual IDragDropUIControl FindFirstUIParent(IDragDropUIControl ctl)
        {
            for (Control ctlParent = (ctl as Control).Parent; ctlParent is IDragDropControl; ctlParent = ctlParent.Parent)
                if (ctlParent is IDragDropUIControl)
                    return ctlParent as IDragDropUIControl;
            return ctl;
        }
        /// <summary>
        /// Recursively clears focus from ctlParent and every descendant that implements
        /// IDragDropControl. For UI controls with a sizing controller it also removes the sizing
        /// handles. When the control sits under a report writer page, the handles of every control
        /// on that page are cleared as well.
        /// </summary>
        public virtual void ResetAllFocus(IDragDropControl ctlParent)
        {
            //取消上一個 focus 的 handle
            ctlParent.IsFocus = false;
            if (ctlParent is IDragDropUIControl && (ctlParent as IDragDropUIControl).SizingController != null)
            {
                Control ctlChild = null;
                ReportWriterPage writer = GetWriter(ctlParent as Control);
                // The type checks compare exact full type names, so classes derived from these
                // types do not match.
                string typename = ctlParent.GetType().ToString();

                if (typename.CompareTo("Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls.ReportWriterUIEditableLabel") == 0)
                {
                    ReportWriterUIEditableLabel ctl = (ReportWriterUIEditableLabel)ctlParent;
                    ctl.TopFocus = 0;
                }
                else if (typename.CompareTo("Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls.ReportWriterTableCell") == 0 ||
                    typename.CompareTo("Evnevia.UI.Controls.ReportWriters.ReportWriterSection") == 0)
                    if (writer != null)
                    {
                        // For a table cell or section, multi-select is turned off and a null child
                        // focus is reported up the chain, so subscribers learn that nothing is
                        // selected.
                        writer.MultiSelect = false;
                        ctlParent.Adapter.OnChildFocus(null);
                        (writer as Control).Refresh();
                    }
                (ctlParent as IDragDropUIControl).SizingController.RemoveHandles();
                if (writer != null)//避免不是由reportwriter調用
                {

                    for (int i = 0; i < (writer as Control).Controls.Count; i++)
                    {
                        ctlChild = (writer as Control).Controls[i];
                        RemoveControlHandles(ctlChild);//這是從writer開始
                    }
                }
            }

            (ctlParent as Control).Refresh();
            // The current control is repainted before CurrentControl is cleared on the next line,
            // because InvokePaintEvent does nothing once it is null.
            ctlParent.Adapter.InvokePaintEvent();

            ctlParent.Adapter.CurrentControl = null;
            foreach (Control control in (ctlParent as Control).Controls) 
            {
                // The interface is checked by name through AssemblyHelper. Children that do not
                // implement it are skipped.
                if (AssemblyHelper.CheckFromInterface(control, "IDragDropControl"))
                    (control as IDragDropControl).Adapter.ResetAllFocus(control as IDragDropControl);
            }
        }

        /// <summary>
        /// With ResetAll set, focus is cleared over the whole tree from the root before the new
        /// control gets it. IsFocus is set only after all resets, so they cannot undo it.
        /// </summary>
        public virtual void SetFocus(IDragDropControl ctl, bool ResetAll)
        {
            IDragDropControl ctlRoot = FindFirstParent(ctl);

            if (ResetAll)
                ResetAllFocus(ctlRoot);

            if (ctl != null)
            {
                //將目前控制之 Focus 往上傳遞
                ctlCur = ctl;
                // The parent is notified only when it is a drag-drop control itself. Its
                // OnChildFocus passes the notification further up the chain.
                if ((ctlCur as Control).Parent != null && ((ctlCur as Control).Parent is IDragDropControl))
                {
                    ((ctlCur as Control).Parent as IDragDropControl).Adapter.OnChildFocus(ctlCur);
                    if (ResetAll)
                    {
                        // When resetting, each control in the writer's FirstPage section is also
                        // cleared. An exception from one control is swallowed so the rest are
                        // still processed.
                        ReportWriterPage writer = GetWriter(ctlRoot as Control);
                        if (writer != null)
                        {
                            ReportWriterSection section = writer.FirstPage;
                            for (int i = 0; i < section.Controls.Count; i++)
                            {
                                try
                                {
                                    ResetFocus(section.Controls[i] as IDragDropControl);
                                }
                                catch
                                {
                                }
                            }
                        }
                        (ctlCur as Control).Refresh();
                    }
                }

                ctl.IsFocus = true;

                // focus 設定 UIControl 的 handle
                if (ctl is IDragDropUIControl && (ctl as IDragDropUIControl).SizingController != null)
                    (ctl as IDragDropUIControl).SizingController.SetHandles();
                (ctlCur as Control).Refresh();
                // Repaints ctlCur, which is now ctl, so the handles just set are drawn.
                InvokePaintEvent();
            }
        }

        /// <summary>
        /// Clears IsFocus and the sizing handles, then recurses into the child controls. A child
        /// that is not an IDragDropControl becomes null and ends in a caught exception, so its
        /// siblings are still visited.
        /// </summary>
        private void ResetFocus(IDragDropControl ctl)
        {
            try
            {
                ctl.IsFocus = false;
                try
                {
                    (ctl as IDragDropUIControl).SizingController.RemoveHandles();
                }
                catch (Exception ex)
                {
                    string strText = ex.Message;
                }


                for (int i = 0; i < (ctl as Control).Controls.Count; i++)
                {
                    try
                    {
                        ResetFocus((ctl as Control).Controls[i] as IDragDropControl);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                string strText = ex.Message;
            }
        }

        /// <summary>
        /// Starts at ctl2 itself and climbs until a control whose exact type name is
        /// ReportWriterPage is found. Returns null when it reaches the top without a match.
        /// </summary>
        private ReportWriterPage GetWriter(Control ctl2)
        {
            //找到page層
            Control ctlSearch = ctl2;
            ReportWriterPage writer = null;
            while (ctlSearch.GetType().ToString().CompareTo("Evnevia.UI.Controls.ReportWriters.ReportWriterPage") != 0)
            {
                if (ctlSearch.Parent != null)
                    ctlSearch = ctlSearch.Parent;
                else
                    return null;
            }
            writer = (ReportWriterPage)ctlSearch;
            return writer;
        }

        /// <summary>
        /// Removes handles from ctl if it has a sizing controller, then recurses into every child
        /// whether or not the child implements a drag-drop interface. Errors in a subtree are
        /// caught so the other children are still processed.
        /// </summary>
        private void RemoveControlHandles(Control ctl)
        {
            Control ctlTemp = null;
            if (ctl is IDragDropUIControl && (ctl as IDragDropUIControl).SizingController != null)
                try
                {
                    (ctl as IDragDropUIControl).SizingController.RemoveHandles();
                }
                catch
                {
                }
            for (int i = 0; i < ctl.Controls.Count; i++) 
            {
                ctlTemp = ctl.Controls[i];
                 try
                 {
                     RemoveControlHandles( ctlTemp);
                 }
                 catch (Exception ex)
                 {
                     string strTest = ex.Message;
                 }
            }
        }
        /// <summary>
        /// 處理 ControlParent 的 focus
        /// </summary>
        /// <param name="ctlChild"></param>
        public virtual void OnChildFocus(IDragDropControl ctlChild)
        {
            // 透傳 ChildFocus 到應用程式層
            if (p != null)
                p(ctlChild);
            
            // 透傳 ChildFocus 到上層的 ParentControl
            if ((ParentControl as Control).Parent != null && (ParentControl as Control).Parent is IDragDropControl)
                ((ParentControl as Control).Parent as IDragDropControl).Adapter.OnChildFocus(ctlChild);
        }

        /// <summary>
        /// Setting this value does not change IsFocus or the handles. SetFocus and ResetAllFocus
        /// keep those in step.
        /// </summary>
        public IDragDropControl CurrentControl
        {
            get { return ctlCur; }
            set { ctlCur = value; }
        }

        public IDragDropControl ParentControl
        {
            get { return ctlParent; }
            set { ctlParent = value; }
        }
        
        /// <summary>
        /// Lazily recreates the registry if it has been set to null.
        /// </summary>
        public DragDropControlContainer DragDropControls
        {
            get 
            {
                if (controls == null)
                {
                    controls = new DragDropControlContainer();
                }
                return controls; 
            }
        }

        public object PassObject
        {
            get { return oPassObject; }
            set { oPassObject = value; }
        }

        public bool IsAdd
        {
            get { return bIsAdd; }
            set { bIsAdd = value; }
        }

        /// <summary>
        /// Raised once at this level for every focus change below it. Because OnChildFocus forwards
        /// the same child upward, subscribers at every ancestor level receive it too.
        /// </summary>
        public event ChildFocusEventHandler ChildFocus
        {
            add { p += value; }
            remove { p -= value; }
        }
    }    
}
