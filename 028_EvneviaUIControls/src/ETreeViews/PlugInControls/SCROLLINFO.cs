/*
 * Mirrors the Win32 SCROLLINFO structure in sequential layout. Native calls read cbSize for its
 * size and fMask for which fields are valid.
 */
using System.Runtime.InteropServices;

namespace Evnevia.UI.Controls.ETreeViews.PlugInControls
{
    /// <summary>
    /// API SCROLLINFO
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SCROLLINFO
    {
        public int cbSize;
        public int fMask;
        public int nMin;
        public int nMax;
        public int nPage;
        public int nPos;
        public int nTrackPos;
    }
}
