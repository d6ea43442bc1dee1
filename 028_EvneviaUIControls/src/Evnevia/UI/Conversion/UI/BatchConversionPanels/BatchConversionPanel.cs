/*
 * Stacks BatchConversionBox controls vertically in a scrolling panel. They are kept in step with a
 * BatchConversionBoxCollection, and each box also holds a reference to that collection. Adding,
 * binding and removing change both the child controls and the collection. ConfigBoxes then lays
 * the boxes out top to bottom at full width and lets each one restyle itself. One box at a time is
 * selected, and removing a box moves selection to a neighbour. Tool tips come from the language
 * caption table of the shared AppConfigSetting instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evnevia.AppSettingConfiguration;
using LanguageCaptionHelper;

namespace Evnevia.UI.Conversion.UI.BatchConversionPanels
{
	public class BatchConversionPanel : System.Windows.Forms.Panel
	{
		private BatchConversionBoxCollection boxes = new BatchConversionBoxCollection();
		private string strInitialPath = string.Empty;
		private BatchConversionBox selectedbox = null;
		private AppConfigSetting mAppConfig = AppConfigSetting.GetInstance();
		public BatchConversionPanel()
		{
			InitializeComponent();
		}


		private void InitializeComponent() 
		{
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Resize += new System.EventHandler(this.BatchConversionPanel_Resize);

		}
		
		/// <summary>
		/// ParentCollection is assigned after the box joins the collection and before ConfigBox
		/// runs. This way anything ConfigBox reads from the collection already includes this box.
		/// No layout happens here, so callers follow up with ConfigBoxes.
		/// </summary>
		public void AddBox(BatchConversionBox box)
		{
			LoadCaptionTextToolTip(box);
			this.Controls.Add(box);
			boxes.Add(box);
			box.ParentCollection = boxes;
			box.ConfigBox();
		}

		/// <summary>
		/// Replaces every existing box. A null array leaves the panel empty. InitialPath and the
		/// three values are set before AddBox. GetInformationFromCnv runs after it, once the box is
		/// parented and in the collection.
		/// </summary>
		public virtual void BindBoxes(BatchConversionInfo[] conversions)
		{
			RemoveAllBoxes();
			if (conversions != null)
			{
				BatchConversionBox box;
				foreach (BatchConversionInfo conversion in conversions)
				{
					box = new BatchConversionBox();
					LoadCaptionTextToolTip(box);
					box.InitialPath = InitialPath;
					box.InputFileFolder = conversion.InputFolder;
					box.OutputFileFolder = conversion.OutputFolder;
					box.ConversionFile = conversion.ConversionFile;
					AddBox(box);
					box.GetInformationFromCnv(box.ConversionFile);
				}
			}
			ConfigBoxes();
		}

		public void RemoveBox(BatchConversionBox box)
		{
			if (box != null)
			{
				// Remove from panel
				this.Controls.Remove(box);
				// Must run before boxes.Remove, because it searches the box's current position.
				// Example with boxes A, B, C: removing B returns 0, so A is selected. Removing A
				// returns 0, and after removal index 0 holds B. Removing the only box returns -1,
				// and nothing is selected.
				int intPrevIndex = FindPreviousBoxControlToHighlight(box);
				//Remove from collection
				boxes.Remove(box);
				// Selection is restored by writing the field directly, bypassing the SelectedBox
				// setter, so SetSelect(true) has to be called explicitly below.
				selectedbox = null;
				// Config boxes
				ConfigBoxes();
				//Make sure a box becomes selected
				if (intPrevIndex >= 0)
				{
					selectedbox = boxes[intPrevIndex];
					selectedbox.SetSelect(true);
					selectedbox.Focus();
				}
			}
		}

		/// <summary>
		/// Returns the index of the box before the given one. For the first box it returns 0 only
		/// when another box follows. Otherwise, or when the box is not found, it returns -1.
		/// </summary>
		private int FindPreviousBoxControlToHighlight(BatchConversionBox box)
		{
			if (boxes != null && boxes.Count > 0)
			{
				for (int iLoop = 0; iLoop < boxes.Count; iLoop++)
				{
					if (box.Equals(boxes[iLoop]))
					{
						if (iLoop == 0 && iLoop + 1 <  boxes.Count)
							return 0;
						else if(iLoop > 0)
							return iLoop - 1;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Looks up captions under this panel's type name as the screen module. The key for each
		/// child control is the box type name plus the control name. A TextEditBox gets two keys,
		/// ending in TextBox and SearchButton, for its two tool tips.
		/// </summary>
		private void LoadCaptionTextToolTip(BatchConversionBox cBox)
		{
			if (cBox != null)
			{
				foreach(Control ctl in cBox.Controls)
				{
					string sScreenModuleName = this.GetType().Name;
					if (ctl is TextEditBoxControl.TextEditBox)
					{
						string strTextBox = string.Format("{0}.{1}.{2}", cBox.GetType().Name, ctl.Name, "TextBox");
						string strSearchButton = string.Format("{0}.{1}.{2}", cBox.GetType().Name, ctl.Name, "SearchButton");
						string strTextBoxText = string.Empty;
						string strSearchButtonText = string.Empty;
						string strTextBoxToolTip = string.Empty;
						string strSearchButtonToolTip = string.Empty;
						LanguageCaptionTool.GetLangTextAndToolTip(mAppConfig.LanguageCaptionDataTable,mAppConfig.LanguageCode
							,sScreenModuleName,strTextBox, ref strTextBoxText, ref strTextBoxToolTip);
						LanguageCaptionTool.GetLangTextAndToolTip(mAppConfig.LanguageCaptionDataTable,mAppConfig.LanguageCode
							,sScreenModuleName,strSearchButton, ref strSearchButtonText, ref strSearchButtonToolTip);
						cBox.SetToolTip((TextEditBoxControl.TextEditBox)ctl,strTextBoxToolTip,strSearchButtonToolTip);
					}
					else
					{
						string strObject = string.Format("{0}.{1}", cBox.GetType().Name, ctl.Name);
						string strText = string.Empty;
						string strToolTip = string.Empty;
						LanguageCaptionTool.GetLangTextAndToolTip(mAppConfig.LanguageCaptionDataTable,mAppConfig.LanguageCode
							,sScreenModuleName,strObject, ref strText, ref strToolTip);
						cBox.SetToolTip(ctl,strToolTip);
					}
				}
			}

		}
		
		/// <summary>
		/// Iterates the collection rather than Controls, so only boxes are removed from the panel.
		/// Selection is cleared along with them.
		/// </summary>
		public void RemoveAllBoxes()
		{
			foreach (BatchConversionBox box in boxes)
			{
				this.Controls.Remove(box);
			}
			boxes.Clear();
			selectedbox = null;
			ConfigBoxes();
		}

		public void ConfigBoxes()
		{
			// AutoScrollPosition.Y is zero or negative, so when the panel is scrolled down 50
			// pixels the first box goes to Top -50. Each later box starts at the previous box's
			// Bottom.
			int yLoc = this.AutoScrollPosition.Y;
			foreach (BatchConversionBox box in boxes)
			{
				box.Top = yLoc;
				// Width is set before CalculateControlHeightWidth so the box lays out its children
				// for the new width. ConfigBox runs after positioning so styling follows
				// collection order.
				box.Width = this.Width;
				box.CalculateControlHeightWidth();
				yLoc = box.Bottom;
				box.ConfigBox();
			}
			Invalidate();
		}

		/// <summary>
		/// Does nothing when no box is selected.
		/// </summary>
		public void Delete()
		{
			//Make sure a selected exists
			if (selectedbox == null)
				return;
			//Remove seBox
			RemoveBox(selectedbox);
		}

		public void Edit()
		{
			if (selectedbox != null) 
			{
			}
		}
		
		public void CancelEdit()
		{
		}
		
		/// <summary>
		/// The new box is appended at the end and selected through the setter, which deselects any
		/// previous box. ConfigBoxes is needed because AddBox does not position the box.
		/// </summary>
		public void Add()
		{
			BatchConversionBox box = new BatchConversionBox();
			box.InitialPath = InitialPath;
			AddBox(box);
			SelectedBox = box;
			ConfigBoxes();
		}
		
		private void BatchConversionPanel_Resize(object sender, System.EventArgs e)
		{
			ConfigBoxes();
		}
	
		public BatchConversionBoxCollection ConversionBoxes
		{
			get {return boxes;}
			// Replaces only the collection. Child controls and each box's ParentCollection are
			// left unchanged.
			set { boxes = value;}
		}
	
		public string InitialPath
		{
			get {return strInitialPath;} 
			set {strInitialPath = value;} 
		}
		public BatchConversionBox SelectedBox
		{
			get
			{
				return selectedbox;
			} 
			// Assigning the current box does nothing. Otherwise the old box is deselected before
			// the new one is selected. Null clears the selection.
			set
			{
				if(selectedbox == value)
					return;
				if(selectedbox != null)
					selectedbox.SetSelect(false);
				selectedbox = value;
				if(selectedbox != null)
					selectedbox.SetSelect(true);
			} 
		}
	}
}
