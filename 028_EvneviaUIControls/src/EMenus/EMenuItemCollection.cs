/*
 * A typed list of EMenuItem objects built on CollectionBase, with lookup by Id as well as by
 * index.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace Evnevia.UI.Controls.EMenus{
  /// <summary>
	/// EMenuItemCollection MenuItems
  /// </summary>
	public class EMenuItemCollection : CollectionBase {
		/// <summary>
		/// Collection Items
		/// </summary>
    public EMenuItem this[int index] {
      get {return ((EMenuItem)(base.List[index]));}
			set {base.List[index] = value;}
		}

    public int Add(EMenuItem value) {
			return (base.List.Add(value));
		}

    public void AddRange(EMenuItem[] menuItems) {
      foreach (EMenuItem item in menuItems)
        base.List.Add(item);
    }

    /// <summary>
    /// Linear search that returns the first item whose Id equals strId, or null when none does.
    /// With duplicate Ids, the later items are never found.
    /// </summary>
    public EMenuItem GetItem(string strId) {
      foreach (EMenuItem item in base.List) {
        if (item.Id == strId)
          return item;
      }
      return null;
    }

    public int IndexOf(EMenuItem menuItem) {
			return (base.List.IndexOf(menuItem));
		}

    public void Insert(int index, EMenuItem menuItem) {
      base.List.Insert(index, menuItem);
    }

    /// <summary>
    /// A null argument is ignored rather than passed on to the list.
    /// </summary>
    public void Remove(EMenuItem menuItem) {
      if (menuItem != null)
        base.List.Remove(menuItem);
		}

    public Boolean Contains(EMenuItem menuItem) {
			return (base.List.Contains(menuItem));
		}
    
  }
}
