/*
 * Mirrors the Win32 COMBOBOXINFO structure in sequential layout so it can be marshaled to native
 * calls. cbSize must hold the structure's size before such a call.
 */
using System;
using System.Runtime.InteropServices;

namespace Evnevia.UI.Controls.ETreeViews.PlugInControls
{
    /// <summary>
    /// API COMBOBOXINFO
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COMBOBOXINFO
    {
        public Int32 cbSize;
        public RECT rcItem;
        public RECT rcButton;
        public IntPtr stateButton;
        public IntPtr hwndCombo;
        public IntPtr hwndEdit;
        public IntPtr hwndList;
    }
}
