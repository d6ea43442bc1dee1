namespace Evnevia.UI.Conversion.UI.Gui
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Wraps shell32 SHGetFileInfo to fetch per-file shell icons. SHFILEINFO here resolves to the
    /// struct in this namespace.
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// SHGFI_ICON asks for hIcon to be filled, and SHGFI_SMALLICON picks the 16x16 size.
        /// </summary>
        public const uint SHGFI_ICON = 0x000000100;     // get icon 
        public const uint SHGFI_LARGEICON = 0x000000000;    // get large icon  32x32
        public const uint SHGFI_SMALLICON = 0x000000001;    // get small icon  16x16
        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(
            string pszPath,
            uint dwFileAttributes,
            ref SHFILEINFO psfi,
            uint cbSizeFileInfo,
            uint uFlags
            );
        /// <summary>
        /// On Windows, returns null when the shell gives no icon or the call throws.
        /// </summary>
        public static Icon GetSmallIcon(string strFile)
        {
            IntPtr hImgSmall;    //the handle to the system image list
            SHFILEINFO fileInfo = new SHFILEINFO();
            // shell32 exists only on Windows; elsewhere the framework's associated icon is used,
            // so the tree always has an image to add.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return System.IO.File.Exists(strFile) ? Icon.ExtractAssociatedIcon(strFile) : SystemIcons.WinLogo;
            try
            {
                // The return value goes unused. The icon comes back in fileInfo.hIcon, and the
                // size argument must be the marshaled struct size.
                hImgSmall = SHGetFileInfo(strFile,
                                            0,
                                            ref fileInfo,
                                            (uint)Marshal.SizeOf(fileInfo),
                                            SHGFI_ICON | SHGFI_SMALLICON);
                //The icon is returned in the hIcon member of the shinfo struct
                if (fileInfo.hIcon.ToInt32() == 0)
                {
                    return null;
                }
                return Icon.FromHandle(fileInfo.hIcon);
            }
            catch
            {
                return null;
            }
        }
    }
}
