/*
 * A main menu that can disable all its top-level items and later give each one back the enabled
 * state it had. StopWork must run before StartWork, because StartWork reads the lists that
 * StopWork fills.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Evnevia.UI.Controls.EMenus {
  /// <summary>
	/// Summary description for EMainMenu.
	/// </summary>
	public class EMainMenu : System.Windows.Forms.MainMenu {
    /// <summary>
    /// Parallel to items: entry i holds the Enabled value that item i had when StopWork last ran.
    /// </summary>
    private ArrayList bWorks = null;
    private ArrayList items = null;

    public EMainMenu() {
		}

    /// <summary>
    /// Each call overwrites the saved states. A second StopWork before StartWork records the
    /// already disabled items, so they stay disabled.
    /// </summary>
    public void StopWork() {
      this.bWorks = new ArrayList();
      this.items = new ArrayList();
      foreach (MenuItem item in this.MenuItems) {
        this.bWorks.Add(item.Enabled);
        this.items.Add(item);
        item.Enabled = false;
      }
    }

    public void StartWork() {
      for (int i = 0; i<items.Count; i++) {
        MenuItem item = (MenuItem)items[i];
        // Items removed from the menu since StopWork are skipped.
        if (this.MenuItems.Contains(item))
          item.Enabled = (bool)this.bWorks[i];
      }
    }

    [EditorAttribute(typeof(EMainMenuChildItemsEditor), typeof(UITypeEditor))]
    public Menu.MenuItemCollection ChildMenuItems {
      get {return this.MenuItems;}
    }
	}
}
