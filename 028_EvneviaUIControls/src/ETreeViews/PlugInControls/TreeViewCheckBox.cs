/*
 * A check box that edits a tree node's value in place. It sits to the right of its node, exposes
 * its state as the strings "true" and "false", and shows that string as its own text. Enter is
 * handled as Tab. When the box loses focus, Validating handlers can keep it in place; otherwise it
 * hides itself through its node and the tree selects the next node.
 */
namespace Evnevia.UI.Controls.ETreeViews.PlugInControls {
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  public class TreeViewCheckBox : CheckBox, ITreeViewPlugInControl {
    private string strValue = string.Empty;
    private ETreeNode treeNode = null;

    private const string TrueValue = "true";
    private const string FalseValue = "false";
    private const int WM_KEYDOWN = 0X100;
    private const int WM_KEYUP = 0X101;
    private const int WM_CHAR = 0X102;
    private const int WM_SYSKEYDOWN = 0X104;

    public TreeViewCheckBox() {
      this.Checked = false;
      this.Size = new Size(100, 16);
      this.Text = String.Empty;
      this.FlatStyle = FlatStyle.System;
    }
    /// <summary>
    /// Set focus on control
    /// </summary>
    public void SetFocus() {
      this.Focus();
      this.Size = new Size(100, 16);
      this.FlatStyle = FlatStyle.System;
      this.CheckAlign = ContentAlignment.MiddleLeft;
      this.TextAlign = ContentAlignment.MiddleLeft;
    }

    /// <summary>
    /// The setter needs a non-null node and places the box 2 pixels right of the node's bounds, at
    /// the same top.
    /// </summary>
    public ETreeNode TreeNode {
      get { return treeNode; }
      set {
        treeNode = value;
        this.Left = treeNode.Bounds.Right + 2;
        this.Top = treeNode.Bounds.Top;
      }
    }
    /// <summary>
    /// Indeterminate maps to an empty string when ThreeState is set and to "false" when it is not.
    /// Reading Value also resets Text from the current state.
    /// </summary>
    public string Value {
      get {
        if (this.CheckState == CheckState.Checked)
          strValue = TrueValue;
        else if (this.CheckState == CheckState.Unchecked)
          strValue = FalseValue;
        else {
          if (this.ThreeState)
            strValue = string.Empty;
          else
            strValue = FalseValue;
        }
        DetermineCheckedValue();
        return strValue;
      }
      set {
        // Matching ignores case, so "TRUE" checks the box. Any other text, null included, gives
        // Indeterminate when ThreeState is on and Unchecked otherwise.
        if (string.Compare(value, TrueValue, true) == 0)
          this.CheckState = CheckState.Checked;
        else if (string.Compare(value, FalseValue, true) == 0)
          this.CheckState = CheckState.Unchecked;
        else {
          if (this.ThreeState)
            this.CheckState = CheckState.Indeterminate;
          else
            this.CheckState = CheckState.Unchecked;
        }
        DetermineCheckedValue();
      }
    }


    public override bool PreProcessMessage(ref Message m) {
      Keys keyPressed = (Keys)m.WParam.ToInt32() & Keys.KeyCode;
      try {
        // WParam is masked to its key code. Enter on key down or key up is rewritten as Tab before
        // base processing, so the base handles it as Tab.
        if (m.Msg == WM_KEYDOWN || m.Msg == WM_KEYUP) {
          switch (keyPressed) {
            case Keys.Enter:
              m.WParam = new IntPtr((int)Keys.Tab);
              break;
            default:
              break;
          }

        }
      } catch (Exception) {
        throw;
      }
      return base.PreProcessMessage(ref m);
    }


    /// <summary>
    /// Text is updated before the event is raised, so handlers see text that matches the new state.
    /// </summary>
    protected override void OnCheckedChanged(EventArgs e) {
      DetermineCheckedValue();
      base.OnCheckedChanged(e);
    }
    private void DetermineCheckedValue() {
      if (this.CheckState == CheckState.Checked)
        this.Text = TrueValue;
      else if (this.CheckState == CheckState.Unchecked)
        this.Text = FalseValue;
      else {
        if (this.ThreeState)
          this.Text = String.Empty;
        else
          this.Text = FalseValue;
      }
      this.Invalidate();
    }

    /// <summary>
    /// Validating is raised here with a fresh CancelEventArgs; if a handler cancels, the box is
    /// neither hidden nor moved on. Exceptions are swallowed, and unless validation was cancelled,
    /// the next node is selected even when hiding failed.
    /// </summary>
    protected override void OnLeave(System.EventArgs e) {
      bool moveNext = true;
      try {
        System.ComponentModel.CancelEventArgs ev = new CancelEventArgs();
        base.OnValidating(ev);
        if (ev.Cancel)
          moveNext = false;
        else {
          treeNode.HidePlugInControl();
          base.OnLeave(e);
        }
      } catch {
      } finally {
        if (moveNext)
          this.SetNextNode();
      }

    }
    /// <summary>
    /// Takes the node's next sibling, else the parent's next sibling, else climbs from the
    /// grandparent to the first ancestor with a next sibling and takes that sibling. In the tree
    /// A{B{C}}, D, leaving C selects D. A node whose parent has no next sibling and no parent of
    /// its own selects itself. A top-level node with no next sibling selects nothing.
    /// </summary>
    private void SetNextNode() {
      try {
        TreeNode nextNode = null;
        if (this.treeNode.NextNode != null)
          nextNode = this.treeNode.NextNode;
        else {
          if (this.treeNode.Parent != null) {
            TreeNode parentNode = null;
            while (parentNode == null) {
              parentNode = treeNode.Parent.NextNode;
              if (parentNode == null) {
                if (this.treeNode.Parent.Parent != null) {
                  TreeNode node = this.treeNode.Parent.Parent;
                  while (node.NextNode == null) {
                    node = node.Parent;
                  }
                  parentNode = node;
                  if (parentNode != null && parentNode.NextNode != null)
                    parentNode = parentNode.NextNode;
                  else
                    parentNode = node;
                } else
                  parentNode = this.treeNode;
              }
            }
            nextNode = parentNode;
          }
        }
        if (nextNode != null) {
          this.treeNode.TreeView.SelectedNode = nextNode;
          this.treeNode.TreeView.SelectedNode.EnsureVisible();
          this.treeNode.TreeView.Invalidate();
        }
      } catch {
      }
    }
  }
}
