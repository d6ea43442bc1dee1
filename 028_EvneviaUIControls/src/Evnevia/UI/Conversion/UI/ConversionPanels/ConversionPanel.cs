/*
 * Lists one ConversionBox per .xml, .pdf, .csv or .dis file of a chosen folder, stacked top to
 * bottom in a scrolling panel. BindFolder clears the old boxes, builds each new box with its
 * tooltips, adds it through AddBox and fills in its file details, then stacks the boxes with
 * ConfigBoxes, which also runs on every resize. Each box gets the panel's collection as its
 * ParentCollection, and the bFocusing flag makes BindFolder ignore calls made during its own
 * closing focus move.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Evnevia.UI.Conversion.UI.ConversionPanels;
using Evnevia.Data;
using Evnevia.ComposerCommon;

// MineNorclass
using Common; //loadcontrollanguagecaption

using Evnevia.AppSettingConfiguration;

namespace Evnevia.UI.Conversion.UI.ConversionPanels
{
	public class ConversionPanel : System.Windows.Forms.Panel
	{
		private ConversionBoxCollection boxes = new ConversionBoxCollection();
		private string strInitialPath =string.Empty;
		/// <summary>
		/// Set only while BindFolder moves focus to the first box, so a nested BindFolder call
		/// returns at once.
		/// </summary>
		private bool bFocusing = false;
        private AppConfigSetting mAppConfig = AppConfigSetting.GetInstance();

		private const int WM_VSCROLL = 0x115;
		private const int WM_HSCROLL = 0x114;

		public ConversionPanel()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.AutoScroll = true;
			this.BackColor = Color.White;
			BorderStyle = BorderStyle.Fixed3D;
			this.Resize += new System.EventHandler(this.ConversionPanel_Resize);

		}
		/// <summary>
		/// ParentCollection is assigned before ConfigBox runs, so the box can already see its
		/// siblings.
		/// </summary>
		public void AddBox(ConversionBox box)
		{
			Controls.Add(box);
			boxes.Add(box);
			box.ParentCollection = boxes;
			box.ConfigBox();
			Invalidate();
		}
        private void LoadCaptionTextToolTip(ConversionBox cBox)
        {
            if (cBox != null)
            {
                string strForm;
                string strControlName;
                string strCaptionText;
                string strToolTipText;
                
                // Each child is looked up by the panel's type name and "BoxType.ControlName"; only
                // the tooltip text is applied and the caption text is dropped.
                foreach (Control ctr in cBox.Controls)
                {
                     strForm = this.GetType().Name;
                     strControlName = string.Format("{0}.{1}", cBox.GetType().Name, ctr.Name);
                     strCaptionText = string.Empty;
                     strToolTipText = string.Empty;
                    
                    LanguageCaptionHelper.LanguageCaptionTool.GetLangTextAndToolTip(mAppConfig.LanguageCaptionDataTable, mAppConfig.LanguageCode, strForm, strControlName, ref strCaptionText, ref strToolTipText);
                    cBox.SetToolTip(ctr, strToolTipText);
                }
            }
        }
		public virtual void BindFolder(string strFolderPath)
		{
			if(bFocusing) return;
			Cursor currentCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			RemoveAllBoxes();
			// The old boxes are already gone, so a null or empty path leaves the panel empty.
			if(! Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strFolderPath))
			{
				DirectoryInfo mainFolderInfo = new DirectoryInfo(strFolderPath);
				FileInfo[] fileInfoArray = mainFolderInfo.GetFiles();
				foreach (FileInfo file in fileInfoArray)
				{
					string strExtension = file.Extension.ToLower();
					// The extension is lowercased first, so "Report.PDF" matches ".pdf"; any other
					// file is skipped.
					if(string.Equals(strExtension, ".xml")||string.Equals(strExtension, ".pdf")||string.Equals(strExtension, ".csv")|| string.Equals(strExtension, ".dis")) 
					{
						ConversionBox box = new ConversionBox();
                        LoadCaptionTextToolTip(box);
						AddBox(box);
						box.InputFile.Text = file.Name;	
						box.FullFile = file.FullName;	
						box.SingleFileName = Path.GetFileNameWithoutExtension(file.Name);	
						box.Checked = false;
						// The path is copied at bind time, so a later InitialPath change does not
						// reach existing boxes.
						box.InitialPath = InitialPath;	
					}
                }
				ConfigBoxes();
				// Under Mono, focusing the box itself leaves it a stale active control that throws later, and the
				// focus move validates the input box again, whose handler would bind this folder again without end.
				bFocusing = true;
				if(boxes.Count>0) boxes[0].SelectNextControl(null, true, true, true, false);
				bFocusing = false;
			}
			Invalidate();
			this.Cursor = currentCursor;
		}
	
		public void RemoveBox(ConversionBox box)
		{
			Controls.Remove(box);
			boxes.Remove(box);
			ConfigBoxes();
		}

		public void RemoveAllBoxes()
		{
			foreach (ConversionBox box in boxes)
				Controls.Remove(box);
			// Clearing after the loop keeps the collection unchanged while it is being enumerated.
			boxes.Clear();
		}

		public void ConfigBoxes()
		{
			// AutoScrollPosition.Y is zero or negative, so boxes keep their scrolled offset:
			// scrolled 40 down, the first box sits at -40 and each next one starts at the previous
			// Bottom.
			int top = AutoScrollPosition.Y;	
			foreach (ConversionBox box in boxes)
			{
				box.Top = top;
				box.Width = Width;
				box.CalculateControlHeightWidth();			
				top = box.Bottom;
			}
			Invalidate();
		}

		private void ConversionPanel_Resize(object sender, System.EventArgs e)
		{
			ConfigBoxes();
		}

		public ConversionBoxCollection ConversionBoxes
		{
			get{return boxes;}
			set{boxes=value;}
		}
		public string InitialPath
		{
			get{return strInitialPath;}
			set{strInitialPath=value;}
		}
	}

}
