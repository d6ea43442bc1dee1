/*
 * Designer collection editor for submenu items that creates an EMenuItem whatever type is
 * requested.
 */
using System;
using System.ComponentModel.Design;

namespace Evnevia.UI.Controls.EMenus{
  public class EMenuItemChildItemsEditor : CollectionEditor {
    public EMenuItemChildItemsEditor(Type type) : base(type) {
    }
    protected override object CreateInstance(Type itemType) {
        return base.CreateInstance(typeof(EMenuItem));
    }
  }
}
