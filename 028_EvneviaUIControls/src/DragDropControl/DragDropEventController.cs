/*
 * Hooks mouse, click, focus, key, paint, resize, location and child-removal events of one control.
 * Each event is passed on by calling the matching protected On* method on the control held in
 * ctlParent, through AssemblyHelper. A mouse-down is handled as a click, and mouse-move
 * coordinates are shifted by the sender's position before they are passed on.
 */
using System;
using System.Windows.Forms;
using Evnevia.ComposerCommon.Assembly;

namespace Evnevia.UI.Controls.DragDropControl
{
    public class DragDropEventController
    {
        #region private Fields
        private Control control = null;
        /// <summary>
        /// The control whose protected handlers receive every re-raised event.
        /// </summary>
        private Control ctlParent = null;
        #endregion
        
        #region Public Constructors
        /// <summary>
        /// All nine handlers are attached once in the constructor and detached nowhere in this
        /// class.
        /// </summary>
        public DragDropEventController(Control control)
        {
            this.control = control;
            this.control.MouseMove += new MouseEventHandler(control_Move);
            this.control.MouseDown += new MouseEventHandler(control_MouseDown);                        
            this.control.Click += new EventHandler(control_Click);            
            this.control.GotFocus += new EventHandler(control_GotFocus);
            this.control.KeyDown += new KeyEventHandler(control_KeyDown);
            this.control.Paint += new PaintEventHandler(control_Paint);
            this.control.Resize += new EventHandler(control_Resize);
            this.control.LocationChanged += new EventHandler(control_LocationChanged);
            this.control.ControlRemoved += new System.Windows.Forms.ControlEventHandler(control_ControlRemoved);
        }
        #endregion
        #region EventDelegater Methods
        /// <summary>
        /// Adds the sender's Left and Top to the mouse position, which gives the point in the
        /// coordinate space of the sender's container. For a control at (50,20) and the mouse at
        /// (5,7), the result is (55,27).
        /// </summary>
        private void control_Move(object sender, MouseEventArgs args)
        {
            int iX = (sender as Control).Left + args.X;
            int iY = (sender as Control).Top + args.Y;

            MouseEventArgs control_args = new MouseEventArgs(args.Button, args.Clicks, iX, iY, args.Delta);

            AssemblyHelper.RaiseProtectedMethod(ctlParent, "OnMouseMove", new object[] { control_args });
        }


        /// <summary>
        /// 封裝 Raise Mouse Down 相關事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void control_MouseDown(object sender, MouseEventArgs args)
        {
            // A mouse-down is routed through the click path. The sender takes focus, and OnClick
            // receives the MouseEventArgs as its EventArgs.
            control_Click(sender, args);
        }
        
        private void control_Click(object sender, EventArgs args)
        {
            (sender as Control).Focus();
            AssemblyHelper.RaiseProtectedMethod(ctlParent, "OnClick", new object[] { args });
        }

        private void control_GotFocus(object sender, EventArgs args)
        {
            AssemblyHelper.RaiseProtectedMethod(ctlParent, "OnGotFocus", new object[] { args });
        }

        private void control_KeyDown(object sender, KeyEventArgs args)
        {
            AssemblyHelper.RaiseProtectedMethod(ctlParent, "OnKeyDown", new object[] { args });
        }

        private void control_Paint(object sender, PaintEventArgs args)
        {
            AssemblyHelper.RaiseProtectedMethod(ctlParent, "OnPaint", new object[] { args });
        }

        private void control_Resize(object sender, EventArgs args)
        {
            AssemblyHelper.RaiseProtectedMethod(ctlParent, "OnResize", new object[] { args });
        }

        private void control_LocationChanged(object sender, EventArgs args)
        {
            AssemblyHelper.RaiseProtectedMethod(ctlParent, "OnLocationChanged", new object[] { args });
        }
        private void control_ControlRemoved(object sender, ControlEventArgs args)
        {
            AssemblyHelper.RaiseProtectedMethod(ctlParent, "OnControlRemoved", new object[] { args });
        }
        #endregion
    }
}
