using System;
using System.Runtime.InteropServices;


namespace Evnevia.UI.Conversion.UI.Gui
{
    /// <summary>
    /// This is the struct FileHelper passes to SHGetFileInfo. Its Marshal.SizeOf is sent as the
    /// buffer size, so the layout must match the native struct.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;                    // out: icon
        public int iIcon;                       // out: icon index
        public uint dwAttributes;               // out: SFGAO_ flags
        /// <summary>
        /// Fixed lengths of 260 and 80 characters. Changing either changes the marshaled size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;  // out: display name (or path)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;     // out: type name
    };
}
