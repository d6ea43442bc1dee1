/*
 * Designer collection editor for top-level menu items. It ignores the requested type and always
 * creates an EMenuItemHeader.
 */
using System;
using System.ComponentModel.Design;

namespace Evnevia.UI.Controls.EMenus {
  public class EMainMenuChildItemsEditor : CollectionEditor {
    public EMainMenuChildItemsEditor(Type type) : base(type) {
    }
    protected override object CreateInstance(Type itemType) {
        return base.CreateInstance(typeof(EMenuItemHeader));
    }
  }
}
