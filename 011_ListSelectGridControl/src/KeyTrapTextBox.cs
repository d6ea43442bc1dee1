using System;
using System.Windows.Forms;

namespace ListSelectGridControl
{
    /// <summary>
    /// KeyTrapTextBox's mission is to detect the shift+tab key press when the user wants this so. 
    /// This class inherits TextBox and that's it.
    /// </summary>
    [Serializable]
    public class KeyTrapTextBox : TextBox
    {
        #region Message Constants
        
        /// <summary>
        /// Win32 message IDs compared against Message.Msg; WM_CHAR and WM_SYSKEYDOWN are declared
        /// but never tested below.
        /// </summary>
        private const int WM_KEYDOWN      = 0x100;
        private const int WM_KEYUP        = 0x101;
        private const int WM_CHAR         = 0x102;
        private const int WM_SYSKEYDOWN   = 0x104;
        #endregion

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        public KeyTrapTextBox()
        {
        }

        /// <summary>
        /// CATCHING PreProcessMessage from TextBox
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public override bool PreProcessMessage(ref Message m)
        {
            try
            {
                //Getting key input
                Keys k = (Keys) (m.WParam.ToInt32() & 0xFFFF);

                //Return true or false according to pressed key
                if (m.Msg == WM_KEYDOWN || m.Msg == WM_KEYUP)
                {
                    // Returning false skips dialog and accelerator processing, so Enter reaches
                    // this text box as a normal key message instead of being consumed by a form's
                    // default button.
                    if (k == Keys.Return) return false;
                }

                // Reporting Tab key-up as handled stops its default processing; key-down still
                // goes to the base class.
                if ((m.Msg == WM_KEYUP) & (k == Keys.Tab)) return true;
                
                //Default TextBox handling
                return base.PreProcessMessage(ref m);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
