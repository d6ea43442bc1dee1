using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Resources;
using System.Drawing.Design;
using System.Security;

using Evnevia.UI.Controls.EMenus;
using Evnevia.UI.Controls.ETreeViews.PlugInControls;

namespace Evnevia.UI.Controls.ETreeViews
{
	/// <summary>
	/// Represets the event handler method for the Selected event.
	/// </summary>
	public delegate void OnSelectedEventHandler(ETreeView treeView);

	public delegate void OnClickEventHandler(object sender, EventArgs e);

	public delegate void OnNodeLabelEditedEventHandler(object sender, NodeLabelEditEventArgs e);

	public delegate void OnPlugInControlShowedEventHandler(Control ctlPlugIn);

	public delegate void OnPlugInControlHideEventHandler(Control ctlPlugIn);

	public delegate void OnDblClickEventHandler(object sender, EventArgs e);
	
	/// <summary>
	/// Summary description for ETreeNode.
	/// </summary>
	public class ETreeNode : TreeNode
	{
		/// <summary>
		/// Each node gets a new Guid at construction; parents are located by this Id when children
		/// are added through the factory.
		/// </summary>
		private Guid nodeId = Guid.NewGuid();
		private string imageId = String.Empty;
		private Image image;
		private bool bAllowEditLabel = false;
		private bool bAllowEdit = true;
		private Evnevia.UI.Controls.EMenus.EMenuItemsAdapter eMenuItemsAdapter;
		private Form parentForm;
		private string		strBaseText=String.Empty;
		public string strImageAssembly="";
		public Assembly assembly=null;
		public ETreeNode()
		{
		}

		/// <summary>
		/// Builds the manifest resource name by prefixing strImageAssembly to the file name. Unlike
		/// the two-argument overload, nothing is caught here, so a null assembly or a missing
		/// resource throws to the caller.
		/// </summary>
		public Image GetImage(string strFile)
		{
			Image img=Image.FromStream(assembly.GetManifestResourceStream(strImageAssembly+strFile));			
			return img;
		}

		/// <summary>
		/// Returns null when the assembly is null or the resource cannot be read, so callers must
		/// allow for a node with no image.
		/// </summary>
		public Image GetImage(Assembly ass,string strFile)
		{
			Image img=null;
			if(ass!=null)
			{
				try
				{
					img=Image.FromStream(ass.GetManifestResourceStream(strFile));			

				}
				catch
				{
					img=null;
				}
			}
			return img;
		}

		#region Properties
		/// <summary>
		/// Gets the Id of the node.
		/// </summary>
		public Guid Id
		{
			get{return nodeId;}
		}
        #region HORSCROLL
        [DllImport("user32.dll")]
        static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        const int WM_HSCROLL = 276; // Horizontal scroll
        const int SB_RIGHT = 7; // Scroll to Far Right
        #endregion
        /// <summary>
		/// Gets or sets a value indicating whether the node's label can be edited.
		/// </summary>
		public bool AllowEditLabel
		{
			get{return bAllowEditLabel;}
			set{bAllowEditLabel = value;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the node can be edited.
		/// </summary>
		public bool AllowEdit
		{
			get{return bAllowEdit;}
			set{bAllowEdit = value;}
		}
		
		/// <summary>
		/// Represets the node image.
		/// </summary>
		public Image Image
		{
			get{return image;}
			set{image = value;}
		}

		/// <summary>
		/// Represents an image Id.
		/// </summary>
		public string ImageId
		{
			get{return imageId;}
			set{imageId = value;}
		}

		/// <summary>
		/// Represents the form in which this node belongs to.
		/// </summary>
		public Form ParentForm
		{
			get{return parentForm;}
			set{parentForm = value;}
		}

		/// <summary>
		/// Repesents the class which implements the interface, IMenuItemsAdapter.
		/// </summary>
		public Evnevia.UI.Controls.EMenus.EMenuItemsAdapter MenuItemsAdapter
		{
			get{return eMenuItemsAdapter;}
			set{eMenuItemsAdapter = value;}
		}

		public string BaseText
		{
			get{return strBaseText;}
			set{strBaseText= value;}
		}
        private Control ctlPlugIn = null;
		public Control PlugInControl
		{
			get{return ctlPlugIn;}
			set{ctlPlugIn = value;}
		}
		#endregion
		
		/// <summary>
		/// Changes the image base on the image id.
		/// </summary>
		/// <param name="image">An Image where the node image is retrieved.</param>
		/// <param name="strImageId">A String representing the image id.</param>
		public void ChangeImage(Image image, string strImageId)
		{
			// Only an ETreeView owns an image container, so on any other tree, or on a node not
			// yet added to a tree, the call changes nothing, not even Image or ImageId.
			if(TreeView is ETreeView)
			{
				this.Image = image;
				this.ImageId = strImageId;

				ETreeView treeView = (ETreeView)TreeView;
				// The image must be registered before IndexOf is called, or the lookup would not
				// find the id.
				treeView.TreeImageContainer.AddImage(this.Image, this.ImageId);
				ImageIndex = treeView.TreeImageContainer.IndexOf(this.ImageId);
				SelectedImageIndex = treeView.TreeImageContainer.IndexOf(this.ImageId);
			}
		}

		/// <summary>
		/// Represents the Event Driven Programming for the Selected event.
		/// </summary>
		public event OnSelectedEventHandler Selected;
        public event OnClickEventHandler Click;
		public event OnNodeLabelEditedEventHandler NodeLabelEdited;
		public event OnPlugInControlShowedEventHandler PlugInControlShowed;
		public event OnPlugInControlHideEventHandler PlugInControlHide;
		/// <summary>
		/// Fires the Selected event.
		/// </summary>
		/// <param name="treeView"></param>
		public void HasSelected(ETreeView treeView)
		{
			// invokes the Selected event.
			if(Selected != null)
				Selected(treeView);
		}
		
        public event OnDblClickEventHandler DblClick;
		public virtual void OnNodeLabelEdited(NodeLabelEditEventArgs e)
		{
			if(NodeLabelEdited!=null)
				NodeLabelEdited(this, e);
		}
		public virtual void OnClick(EventArgs e)
		{
			if(Click!=null)
				Click(this,e);
		}
		public virtual void OnDblClick(EventArgs e)
		{
			if(DblClick!=null)
				DblClick(this, e);
		}
		#region PlugInControl
		/// <summary>
		/// EnsureVisible runs first so that Bounds reflects the node's on-screen position before
		/// the control is placed beside it.
		/// </summary>
		public virtual void ShowPlugInControl()
		{
			EnsureVisible();

			if(PlugInControl != null)
			{
				// The control sits 2 pixels to the right of the node label, on the same row.
				ctlPlugIn.Left	= Bounds.Right+2;
				ctlPlugIn.Top	= Bounds.Y;

				TreeView.Controls.Add(ctlPlugIn);

				((ITreeViewPlugInControl)ctlPlugIn).TreeNode=this;
				((ITreeViewPlugInControl)ctlPlugIn).SetFocus();

				if(PlugInControlShowed != null)
					PlugInControlShowed(ctlPlugIn);
			}
		}
        
		public virtual void HidePlugInControl()
		{
			if(PlugInControl != null)
			{
				// invoke event
				if(PlugInControlHide != null)
					PlugInControlHide(ctlPlugIn);

				// The Contains check lets hiding run safely when the control was never shown or
				// has already been removed.
				if(TreeView.Controls.Contains(ctlPlugIn))
					TreeView.Controls.Remove(ctlPlugIn);
			}
		}

		/// <summary>
		/// Called on scroll, resize and wheel to keep the control aligned with the node; it also
		/// re-focuses the control and fires PlugInControlShowed again. Needs a non-null
		/// PlugInControl.
		/// </summary>
		public void RePosition()
		{
			ctlPlugIn.Left	= Bounds.Right+2;
			ctlPlugIn.Top	= Bounds.Y;
			ctlPlugIn.Top = Bounds.Y;

			((ITreeViewPlugInControl)ctlPlugIn).TreeNode=this;
			((ITreeViewPlugInControl)ctlPlugIn).SetFocus();

			if(PlugInControlShowed != null)
				PlugInControlShowed(ctlPlugIn);
		}
		#endregion
	}
}
