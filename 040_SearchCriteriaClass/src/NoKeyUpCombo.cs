/*
 * Combo box that drops every WM_KEYUP window message before base processing, so key-up handling
 * never runs.
 */
using System;
using System.Windows.Forms;

namespace SearchCriteriaClass
{
    [Serializable]
    public class NoKeyUpCombo:ComboBox
    {
        private int WM_KEYUP = 0x101;

        public NoKeyUpCombo()
        {
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
                return;

            base.WndProc(ref m);
        }
    }
}
