/*
 * An EMenuItem that Windows draws normally, used for menu bar items. It keeps the editor that adds
 * owner-drawn EMenuItem children.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Evnevia.UI.Controls.EMenus {
  public class EMenuItemHeader : EMenuItem {
    public EMenuItemHeader() {
      this.OwnerDraw = false;
    }

    [EditorAttribute(typeof(EMenuItemChildItemsEditor), typeof(UITypeEditor))]
    new public Menu.MenuItemCollection ChildMenuItems {
      get { return this.MenuItems; }
    }
  }
}
