using System;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.ETreeViews.PlugInControls
{
    /// <summary>
    /// Listens to the messages of a native window by its handle. While SubClassed is true each
    /// message is first handed to SubClassedWndProc, then to the window's own procedure.
    /// </summary>
    public class SubClass : NativeWindow
    {
        public delegate void SubClassWndProcEventHandler(ref Message m);

        public event SubClassWndProcEventHandler SubClassedWndProc;

        private bool bSubClassed = false;

        public SubClass(IntPtr handle, bool bSubClass)
        {
            this.AssignHandle(handle);
            this.bSubClassed = bSubClass;
        }

        public bool SubClassed
        {
            get { return bSubClassed; }
            set { bSubClassed = value; }
        }

        protected override void WndProc(ref Message m)
        {
            if (bSubClassed && SubClassedWndProc != null)
                SubClassedWndProc(ref m);
            base.WndProc(ref m);
        }

        /// <summary>
        /// Low 16 bits of a message parameter.
        /// </summary>
        public int LoWord(int iNumber)
        {
            return iNumber & 0xffff;
        }

        /// <summary>
        /// High 16 bits of a message parameter.
        /// </summary>
        public int HiWord(int iNumber)
        {
            return (iNumber >> 16) & 0xffff;
        }
    }
}
