using System.Runtime.InteropServices;

namespace Evnevia.UI.Controls.ETreeViews.PlugInControls
{
    /// <summary>
    /// API RECT
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        /// <summary>
        /// The field order must stay Left, Top, Right, Bottom to match the native RECT. Width is
        /// Right minus Left.
        /// </summary>
        public int Left; // x position of upper-left corner
        public int Top; // y position of upper-left corner
        public int Right; // x position of lower-right corner
        public int Bottom; // y position of lower-right corner
    }
}
