/*
 * Attaches a bitmap to a menu item through the Win32 menu API, addressing the item by its position
 * in its parent menu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Evnevia.UI.Controls.EMenus {
  /// <summary>
  /// EMenu Helper Class
  /// </summary>
  public class EMenuHelper {

    public EMenuHelper() {
    }

    [DllImport("user32.dll")]
    public static extern  IntPtr GetMenuItemID(  IntPtr hMenu,  
      int nPos   
      );

    [DllImport("user32.dll")]
    public static extern int SetMenuItemBitmaps(IntPtr hMenu,
      IntPtr nPosition,   
      int wFlags,   
      IntPtr hBitmapUnchecked,   
      IntPtr hBitmapChecked   
      );

    /// <summary>
    /// Tells SetMenuItemBitmaps that nPosition is a zero-based position, which is why
    /// menuItem.Index is passed cast to IntPtr.
    /// </summary>
    public const int MF_BYPOSITION = 0x400;

  /// <summary>
  /// 
  /// </summary>
  /// <param name="menuItem"></param>
  /// <param name="bitMap"></param>
  public static void SetMenuImage(MenuItem menuItem, Bitmap bitMap) {
    IntPtr hWnd = menuItem.Parent.Handle;
    IntPtr hmenu = GetMenuItemID(menuItem.Parent.Handle, menuItem.Index);
    // The pixel at (2, 2) is taken as the background colour and made transparent, which changes
    // the caller's bitmap.
    Color color = bitMap.GetPixel(2, 2);
    bitMap.MakeTransparent(color);
    // The same HBITMAP is passed for both the checked and unchecked states, so the image stays the
    // same when the item is checked.
    IntPtr pBitImage = bitMap.GetHbitmap();
    SetMenuItemBitmaps(menuItem.Parent.Handle, (IntPtr)menuItem.Index,
      MF_BYPOSITION, pBitImage, pBitImage);
  }
}
}
