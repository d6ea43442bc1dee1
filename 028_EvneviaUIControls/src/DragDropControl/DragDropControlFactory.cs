/*
 * Places a control into a drag-drop container when it is dropped there. A drop that would nest a
 * control inside itself or inside its own descendant is rejected; otherwise the control is added,
 * positioned, registered and given focus.
 */
using System;
using System.Windows.Forms;
using Evnevia.ComposerCommon.Assembly;
using Evnevia.UI.Controls.ReportWriters;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls;


namespace Evnevia.UI.Controls.DragDropControl
{
    public class DragDropControlFactory
    {
        /// <summary>
        /// 當選取資料源內容控制,放至工作環境時所執行的方法
        /// </summary>
        /// <returns></returns>
        public static IDragDropControl AddControl(IDragDropControl ctlParent, object oControl, int iX, int iY)
        {
            if (oControl == null)
                return null;

            Control controlRaw = (Control)oControl;
            
            //判斷加入之控制為可放置於此接受容器之控制
            if (ctlParent.Equals(controlRaw) || CheckContainParent(controlRaw,ctlParent as Control))
                return null;
                        
            // A dummy cell is not added to the Controls collection or to the registry, but the
            // control still receives focus below.
            if (!(ctlParent is ReportWriterDummyCell))
            {

                (ctlParent as Control).Controls.Add(controlRaw);
                controlRaw.Top = iY;
                controlRaw.Left = iX;
                //控制容器維護器
                ctlParent.Adapter.DragDropControls.AddDragDropControl((IDragDropControl)controlRaw);
            }

            //設定新建立控制為Focus
            ctlParent.Adapter.SetFocus((IDragDropControl)controlRaw, true);
            controlRaw.BringToFront();
            controlRaw.Focus();
            return (IDragDropControl)controlRaw;
        }

        /// <summary>
        /// Depth-first search through every descendant of control, returning true as soon as
        /// controlParent is found.
        /// </summary>
        public static bool CheckContainParent(Control control, Control controlParent)
        {
            foreach (Control ctl in control.Controls)
            {
                if (ctl.Equals(controlParent))
                    return true;

                if (CheckContainParent(ctl, controlParent))
                    return true;
            }
            return false;
        }
    }
}
