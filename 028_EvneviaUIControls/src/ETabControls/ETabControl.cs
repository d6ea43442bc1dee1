/*
 * A tab control that paints itself and handles its own clicks. OnPaint draws the background strip,
 * then calls BuildRect and draws tab i inside rects[i], and finally draws the border. OnMouseDown
 * hit-tests the same rects array. On create, on each paint and whenever a child is added or
 * removed, it finds the native up-down arrow window and invalidates it. ETabHelper holds the Win32
 * calls for that lookup, and ETabPage invalidates its parent tab control whenever it paints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Evnevia.ComposerCommon.Assembly;

namespace Evnevia.UI.Controls.ETabControls {
  public partial class ETabControl : TabControl {
    /// <summary>
    /// Header rectangles read by OnPaint and OnMouseDown, indexed like TabPages.
    /// </summary>
    private Rectangle[] rects = null;
    public ETabControl() {
      // With UserPaint, AllPaintingInWmPaint and DoubleBuffer set, the control draws everything in
      // OnPaint into an off-screen buffer. UserMouse leaves mouse handling to this class, and
      // ResizeRedraw repaints the whole control on resize.
      this.SetStyle(ControlStyles.DoubleBuffer, true);
      this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      this.SetStyle(ControlStyles.UserPaint, true);
      this.SetStyle(ControlStyles.UserMouse, true);
      this.ResizeRedraw = true;
    }


    protected override void OnMouseDown(MouseEventArgs e) {
      int idx = 0;
      foreach (Rectangle rect in rects) {
        // The bottom 4 pixels of a header do not count. For a rectangle at X 10, Y 0, 60 wide and
        // 22 high, a click at (69, 17) selects it, but (70, 17) and (20, 18) do not. The loop does
        // not stop at a hit, so the last matching rectangle wins.
        if (e.X >= rect.X && e.X < rect.Right && e.Y >= rect.Y && e.Y < rect.Bottom - 4) {
          this.SelectedIndex = idx;
        }
        idx++;
      }
      this.Refresh();
    }

    protected override void OnSelectedIndexChanged(EventArgs e) {
      // Refresh repaints at once, so the new tab is already highlighted before
      // SelectedIndexChanged handlers run.
      base.Refresh();
      base.OnSelectedIndexChanged(e);
    }

    private void DrawSelectedTab(Graphics g, Rectangle rect, string strText) {
      Brush br = new SolidBrush(SystemColors.Control);
      g.FillRectangle(br, rect.X - 1, rect.Y, rect.Right, rect.Height);
      g.DrawLine(new Pen(Color.Black, 1.0f), rect.Right - 1, rect.Y, rect.Right - 1, rect.Bottom - 1);
      Font font = new Font(this.Font, FontStyle.Bold);
      g.DrawString(strText, font, new SolidBrush(Color.Black), rect.X + 2, rect.Y + 2);
      // With tabs at the bottom, the selected tab gets a black bottom edge while unselected tabs
      // get a black top edge. This leaves only the selected tab open onto the page above.
      if (this.Alignment == TabAlignment.Bottom)
        g.DrawLine(new Pen(Color.Black, 1.0f), rect.X - 1, rect.Bottom - 1, rect.Right, rect.Bottom - 1);

    }

    private void DrawUnSelectedTab(Graphics g, Rectangle rect, string strText) {
      Brush br = new SolidBrush(Color.WhiteSmoke);
      g.FillRectangle(br, rect.X, rect.Y, rect.Right, rect.Height);
      g.DrawLine(new Pen(Color.LightGray, 1.0f), rect.Right - 1, rect.Y + 2, rect.Right - 1, rect.Bottom - 3);
      g.DrawString(strText, this.Font, new SolidBrush(Color.DarkGray), rect.X + 2, rect.Y + 2);
      if (this.Alignment == TabAlignment.Bottom)
        g.DrawLine(new Pen(Color.Black, 1.0f), rect.X, rect.Top, rect.Right, rect.Top);

    }

    private void DrawBackGroud(Graphics g) {
      Brush brTabPages = new SolidBrush(Color.GhostWhite);
      Brush br = new SolidBrush(SystemColors.Control);
      // For bottom tabs, the control colour fills everything and a 20-pixel GhostWhite strip with
      // a black top line sits 22 pixels above the bottom; with Height 200 it spans y 178 to 198.
      // For top tabs, the strip is the first 22 pixels.
      if (this.Alignment == TabAlignment.Bottom) {
        g.FillRectangle(br, this.Bounds);
        g.FillRectangle(brTabPages, 4, this.Height - 22, this.Width - 8, 20);
        g.DrawLine(new Pen(Color.Black, 1.0f), 4, this.Height - 22, this.Width - 8, this.Height - 22);
      } else {
        g.FillRectangle(brTabPages, this.Bounds);
        g.FillRectangle(br, 0, 22, this.Width, this.Height - 22);
      }
    }


    private void DrawBorder(Graphics g) {
      Pen pen = new Pen(Color.LightGray, 1.0f);
      Rectangle rect = this.Bounds;
      g.DrawRectangle(pen, this.Bounds);
    }

    protected override void OnPaint(PaintEventArgs e) {
      DrawBackGroud(e.Graphics);
      BuildRect(e.Graphics);

      FindUpDown();
      for (int i = 0; i < this.TabPages.Count; i++) {
        if (i == this.SelectedIndex)
          DrawSelectedTab(e.Graphics, rects[i], this.TabPages[i].Text);
        else
          DrawUnSelectedTab(e.Graphics, rects[i], this.TabPages[i].Text);
        //Draw the last tab fill
        if (i == this.TabPages.Count - 1) {
          // After the last tab, the rest of the strip is filled out to the right edge. For bottom
          // tabs, the last 4 pixels stay in the control colour and a black line continues the page
          // edge.
          Brush brTabPages = new SolidBrush(Color.GhostWhite);
          if (this.Alignment == TabAlignment.Bottom) {
            e.Graphics.FillRectangle(brTabPages, rects[i].Right, rects[i].Top, this.Width - rects[i].Right - 4, rects[i].Height);
            e.Graphics.FillRectangle(new SolidBrush(SystemColors.Control), this.Right - 4, rects[i].Top, 4, rects[i].Height);
            e.Graphics.DrawLine(new Pen(Color.Black, 1.0f), rects[i].Right, rects[i].Top, this.Width - 5, rects[i].Top);
          } else
            e.Graphics.FillRectangle(brTabPages, rects[i].Right, rects[i].Top, this.Width - rects[i].Right, rects[i].Height);
        }
      }

      DrawBorder(e.Graphics);
    }

    protected override void OnCreateControl() {
      base.OnCreateControl();
      FindUpDown();
    }

    protected override void OnControlAdded(ControlEventArgs e) {
      base.OnControlAdded(e);
      FindUpDown();
    }

    protected override void OnControlRemoved(ControlEventArgs e) {
      base.OnControlRemoved(e);
      FindUpDown();
    }

    private void FindUpDown() {
      // The native up-down child window exists only on Windows; elsewhere there is none to find.
      if (Environment.OSVersion.Platform != PlatformID.Win32NT)
        return;
      // Walks the direct child windows: GW_CHILD gives the first child, and GW_HWNDNEXT gives each
      // following sibling until it returns zero.
      for (IntPtr ptr = ETabHelper.GetWindow(this.Handle, ETabHelper.GW_CHILD); ptr != System.IntPtr.Zero; ptr = ETabHelper.GetWindow(ptr, ETabHelper.GW_HWNDNEXT)) {
        // GetClassName is given 32 as the maximum and returns the number of characters copied,
        // which is the length of the string built from the buffer. A failed call returns 0 and
        // yields an empty string.
        char[] cs = new char[33];
        int result = ETabHelper.GetClassName(ptr, cs, 32);
        string ss = new string(cs, 0, result);
        // msctls_updown32 is the window class of the common up-down control, the arrow pair a tab
        // control shows when its headers do not fit.
        if (ss == "msctls_updown32") {
          Control control = Control.FromChildHandle(ptr);
          Rectangle rc = new Rectangle();
          ETabHelper.GetWindowRect(ptr, ref rc);
          ETabHelper.InvalidateRect(ptr, ref rc, true);
        }
      }
    }
  }

  /// <summary>
  /// Win32 user32 imports and constants that ETabControl uses to find and repaint native child
  /// windows.
  /// </summary>
  public class ETabHelper {
    public const int GW_HWNDFIRST = 0;
    public const int GW_HWNDLAST = 1;
    public const int GW_HWNDNEXT = 2;
    public const int GW_HWNDPREV = 3;
    public const int GW_OWNER = 4;
    public const int GW_CHILD = 5;
    public const int WM_PAINT = 0xF;

    [DllImport("User32.dll", SetLastError = false, CharSet = CharSet.Auto)]
    public static extern System.IntPtr GetWindow(System.IntPtr hwnd, int uCmd);
    [DllImport("User32.dll", SetLastError = false, CharSet = CharSet.Auto)]
    public static extern int GetClassName(System.IntPtr hwnd, char[] className, int maxCount);
    [DllImport("user32", CharSet = CharSet.Auto)]
    public static extern int GetClientRect(System.IntPtr hwnd, ref RECT lpRect);
    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    internal static extern bool GetWindowRect(
      System.IntPtr hWnd,
      [In, Out] ref System.Drawing.Rectangle rect
    );


    [DllImport("user32", CharSet = CharSet.Auto)]
    public static extern int GetClientRect(System.IntPtr hwnd,
                                          [In, Out]ref System.Drawing.Rectangle rect);

    [DllImport("user32", CharSet = CharSet.Auto)]
    public static extern bool InvalidateRect(System.IntPtr hwnd, ref Rectangle rect, bool bErase);


    public struct RECT {
      public int Left;
      public int Top;
      public int Right;
      public int Bottom;
    }
  }

}

//ETabPage inherits from TabPage and overrides OnPaint and OnPaintBackground to avoid flickering
namespace Evnevia.UI.Controls.ETabControls {
  /// <summary>
  /// A tab page that invalidates its parent tab control after painting both its content and its
  /// background, so the owner-drawn headers are drawn again.
  /// </summary>
  public class ETabPage : TabPage {
    public ETabPage() {
    }

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);
      this.Parent.Invalidate();
    }

    protected override void OnPaintBackground(PaintEventArgs pevent) {
      base.OnPaintBackground(pevent);
      // Repaints the parent tab control after the background paints as well.
      this.Parent.Invalidate();
    }
  }
}
