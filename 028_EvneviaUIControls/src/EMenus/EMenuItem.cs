/*
 * Menu items that draw themselves: a 20-pixel image column on the left, then, 25 pixels in, the
 * text and a right-aligned shortcut label, drawn grey when disabled. Windows asks OnMeasureItem
 * for each item's size and then calls OnDrawItem to paint it. An item whose Text is "-" is
 * measured and drawn as a thin separator. Static factories build plain and separator items, and
 * the child-items property makes the designer add EMenuItem children.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Evnevia.UI.Controls.EMenus {
  [DesignTimeVisible(true)]
  public class EMenuItem : MenuItem {
    private string strId = string.Empty;
    private Bitmap image = null;
    private string strShortCutText = string.Empty;

    public EMenuItem() {
      // Owner drawing is what makes Windows call OnMeasureItem and OnDrawItem for this item.
      this.OwnerDraw = true;
    }
    /// <summary>
    /// Draw EMenuItem
    /// </summary>
    /// <param name="e"></param>
    protected override void OnDrawItem(DrawItemEventArgs e) {
      // The first 20 pixels are filled in the control colour as the image column, and the item
      // background starts 25 pixels in.
      e.Graphics.FillRectangle(new SolidBrush(SystemColors.Control), e.Bounds.Left, e.Bounds.Top, 20, 20);
      e.Graphics.FillRectangle(new SolidBrush(e.BackColor), e.Bounds.Left + 25, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
      if (this.image != null) {
        Bitmap bm = this.image;
        // The pixel at (1, 1) is treated as background and made transparent, which changes the
        // stored Image itself.
        Color color = bm.GetPixel(1, 1);
        bm.MakeTransparent(color);
        e.Graphics.DrawImage(bm, e.Bounds.Left, e.Bounds.Top + 2);
      }

      if (this.Text == "-") {
        e.Graphics.DrawLine(new Pen(SystemColors.Control, 1.0f),
                            e.Bounds.Left + 25,
                            e.Bounds.Top + 2,
                            e.Bounds.Width,
                            e.Bounds.Top + 2
                            );
      } else {
        // Every ampersand is removed, so mnemonic characters are drawn as plain text without an
        // underline.
        string str = this.Text.Replace("&", "");
        if (this.Enabled) {
          e.Graphics.DrawString(str, e.Font, new SolidBrush(e.ForeColor),
            new Point(e.Bounds.Left + 25, e.Bounds.Top + 4));
          // The shortcut is right-aligned 15 pixels from the right edge. With Bounds.Right at 200
          // and a shortcut 40 pixels wide, it starts at x = 145.
          e.Graphics.DrawString(this.strShortCutText, e.Font, new SolidBrush(e.ForeColor),
            new Point(e.Bounds.Right - 15 - e.Graphics.MeasureString(this.strShortCutText, e.Font).ToSize().Width, e.Bounds.Top + 4));
        } else {
          e.Graphics.DrawString(str, e.Font, new SolidBrush(SystemColors.GrayText),
            new Point(e.Bounds.Left + 25, e.Bounds.Top + 4));
          e.Graphics.DrawString(this.strShortCutText, e.Font, new SolidBrush(SystemColors.GrayText),
            new Point(e.Bounds.Right - 15 - e.Graphics.MeasureString(this.strShortCutText, e.Font).ToSize().Width, e.Bounds.Top + 4));

        }
      }
      base.OnDrawItem(e);
    }

    /// <summary>
    /// Measure EMenuItem
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMeasureItem(MeasureItemEventArgs e) {
      if (this.Text == "-")
        e.ItemHeight = 5;
      else
        e.ItemHeight = 20;

      // GetMainMenu returns null for an item in a context menu. The width then comes from the
      // context menu's SourceControl, which must be set.
      MainMenu mainMenu = this.GetMainMenu();
      // The measured string joins text and shortcut with a tab, and the extra 25 pixels cover the
      // image column.
      string fullText = this.Text + "\t" + this.strShortCutText;
      if (mainMenu != null)
        e.ItemWidth = mainMenu.GetForm().CreateGraphics().MeasureString(fullText, mainMenu.GetForm().Font).ToSize().Width + 25;
      else {
        e.ItemWidth = this.GetContextMenu().SourceControl.CreateGraphics().MeasureString(fullText, this.GetContextMenu().SourceControl.Font).ToSize().Width + 25;
      }

      base.OnMeasureItem(e);
    }

    /// <summary>
    /// Id of the Item
    /// </summary>
    public string Id {
      get { return this.strId; }
      set { this.strId = value; }
    }
    /// <summary>
    /// Image of the menu
    /// </summary>
    public Bitmap Image {
      get { return this.image; }
      set { this.image = value; }
    }

    public string ShortCutText {
      get { return this.strShortCutText; }
      set { this.strShortCutText = value; }
    }

    [EditorAttribute(typeof(EMenuItemChildItemsEditor), typeof(UITypeEditor))]
    public Menu.MenuItemCollection ChildMenuItems {
      get { return this.MenuItems; }
    }

    public static EMenuItem GetEMenuItem(string strId, string strText) {
      EMenuItem menuItem = new EMenuItem();
      menuItem.strId = strId;
      menuItem.Text = strText;
      return menuItem;
    }

    /// <summary>
    /// The "-" text is what OnMeasureItem and OnDrawItem test for to give the separator height and
    /// line.
    /// </summary>
    public static EMenuItem GetSeparatorItem() {
      EMenuItem menuItem = new EMenuItem();
      menuItem.strId = "Separator Item";
      menuItem.Text = "-";
      return menuItem;
    }
  }
}
