using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Evnevia.UI.Controls.FileControls
{
    /// <summary>
    /// The field order and fixed string lengths must match the native SHFILEINFO. CharSet.Auto
    /// marshals strings as Unicode on Windows NT.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;                    // out: icon
        public int iIcon;                       // out: icon index
        public uint dwAttributes;               // out: SFGAO_ flags
        /// <summary>
        /// 260 and 80 are fixed character counts. Longer names are cut off when marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;  // out: display name (or path)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;     // out: type name
    }
}
