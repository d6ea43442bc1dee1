using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.ETabControls {
  public partial class ETabControl {
    /// <summary>
    /// Lays the tabs out side by side in the tab strip that DrawBackGroud paints, each as wide as
    /// its bold caption plus a margin.
    /// </summary>
    private void BuildRect(Graphics g) {
      rects = new Rectangle[this.TabPages.Count];
      Font font = new Font(this.Font, FontStyle.Bold);
      bool bBottom = this.Alignment == TabAlignment.Bottom;
      int x = bBottom ? 4 : 0;
      int y = bBottom ? this.Height - 22 : 0;
      int h = bBottom ? 20 : 22;
      for (int i = 0; i < this.TabPages.Count; i++) {
        int w = (int)g.MeasureString(this.TabPages[i].Text, font).Width + 8;
        rects[i] = new Rectangle(x, y, w, h);
        x += w;
      }
    }
  }
}
