using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;


namespace TextEditBoxControl
{
    [Serializable]
    public class ArrowKeyButton : FlatButtonControl.FlatButton
    {
        #region WindowsMessages
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private const int WM_CHAR = 0x102;
        private const int WM_SYSKEYDOWN = 0x104;
        #endregion
        #region cxds
        public ArrowKeyButton()
        {}

         #endregion
        /// <summary>
        /// Rewrites key messages before the base button sees them: Enter, Down and Right become
        /// Tab; Up and Left become Tab with the Shift flag.
        /// </summary>
        public override bool PreProcessMessage(ref Message m)
        {
            // Masking with Keys.KeyCode drops modifier bits, so Shift+Down still yields Keys.Down
            // and is remapped too.
            Keys k = (Keys)(m.WParam.ToInt32() & (int)Keys.KeyCode); 
           
            try
            {
                if ((m.Msg == WM_KEYDOWN || m.Msg == WM_KEYUP))
                {
                    // Making enter and arrow keys = tab for tabbing functionality
                    // Arrow keys are used for jumping controls on myControl
                    if (k == Keys.Enter || k == Keys.Down || k == Keys.Right)
                    {
                        // Example: Down (0x28) is replaced by Tab (0x09) in the message itself.
                        m.WParam = new IntPtr((int)Keys.Tab);
                        return base.PreProcessMessage(ref m);
                    }
                }
                // Up and Left are changed in place, then passed on by the final base call.
                if (m.Msg == WM_KEYDOWN || m.Msg == WM_KEYUP)
                    if (k == Keys.Up || k == Keys.Left)
                        m.WParam = new IntPtr((int)(Keys.Tab | Keys.Shift));
            }
            catch (Exception)
            {
                throw;
            }
            // Other keys and messages reach the base unchanged.
            return base.PreProcessMessage(ref m);
        }
    }
}
