/*
 * Shows a fixed, topmost about dialog whose product name, version, license, disclaimer, image,
 * fonts and colors are read and written through properties backed directly by its labels, picture
 * box and the form itself. Captions can be localized from a DataTable or an XML file through
 * LoadLanguageCaption. On its first activation the form fades in by stepping Opacity up, and while
 * closing it fades out; both loops block for steps × duration milliseconds. Every activation also
 * hides the license box and the version caption when their text is empty. A key press, or a click
 * on the form, its picture or any label, closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Media;
using System.Reflection;
using System.Threading;
using System.Data;
using log4net;
using Common.LoggerHelper;
using Common.StringHelper;
using Common.DetermineValueHelper;
using DBHelper.DataSetHelper;
using LoadControlLanguageCaption;

namespace Evnevia.About.Form
{
	/// <summary>
	/// Summary description for AboutForm.
	/// </summary>
	internal class AboutForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Decides whether Activated and Closing run the fade-in and fade-out; the constructor sets
		/// it to true.
		/// </summary>
		private bool showFormWithEffect;   
		/// <summary>
		/// Number of opacity steps per fade, 20 by default, so from full opacity each step changes
		/// Opacity by 1.0 / 20 = 0.05.
		/// </summary>
		private int effectStepTimes;
		/// <summary>
		/// Milliseconds slept after each step; with the defaults a fade blocks for about 20 × 10 =
		/// 200 ms.
		/// </summary>
		private int effectDuration;
		private System.Windows.Forms.ToolTip tpCtl;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblVersionCaption;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.PictureBox pictContent;
		private System.Windows.Forms.Label lblDisclaimer;
		private System.Windows.Forms.GroupBox gpLicenseInfo;
		private System.Windows.Forms.Label lblLicense;
		/// <summary>
		/// Set on the first activation and never reset in this class, so the fade-in runs at most
		/// once per instance even if the form is shown again.
		/// </summary>
		private bool isActiveDisplayed = false;
		/// <summary>
		/// Logger named after AboutForm; LoadFormCaption writes caught exceptions to it.
		/// </summary>
		private log4net.ILog  iLog  = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public AboutForm()
		{
            // Defaults that callers may override through ShowFormWithEffect, ShowEffectStep and
            // EffectDuration before the form is shown.
            showFormWithEffect = true;
            effectStepTimes = 20;
            effectDuration = 10;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the managed path releases the component container, which owns the tooltip; the
			// base form then disposes its child controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}




		#region AboutForm.InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
            this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
            this.lblVersionCaption = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblDisclaimer = new System.Windows.Forms.Label();
            this.pictContent = new System.Windows.Forms.PictureBox();
            this.gpLicenseInfo = new System.Windows.Forms.GroupBox();
            this.lblLicense = new System.Windows.Forms.Label();
            this.gpLicenseInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblVersionCaption
            // 
            this.lblVersionCaption.Location = new System.Drawing.Point(120, 88);
            this.lblVersionCaption.Name = "lblVersionCaption";
            this.lblVersionCaption.Size = new System.Drawing.Size(56, 32);
            this.lblVersionCaption.TabIndex = 11;
            this.lblVersionCaption.Text = "Version: ";
            this.tpCtl.SetToolTip(this.lblVersionCaption, "Press any key to close.");
            this.lblVersionCaption.Click += new System.EventHandler(this.lblVersionCaption_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(184, 88);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(376, 32);
            this.lblVersion.TabIndex = 8;
            this.tpCtl.SetToolTip(this.lblVersion, "Press any key to close.");
            this.lblVersion.Click += new System.EventHandler(this.lblVersion_Click);
            // 
            // lblProduct
            // 
            this.lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProduct.Location = new System.Drawing.Point(120, 16);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(440, 64);
            this.lblProduct.TabIndex = 7;
            this.tpCtl.SetToolTip(this.lblProduct, "Press any key to close.");
            this.lblProduct.Click += new System.EventHandler(this.lblProduct_Click);
            // 
            // lblDisclaimer
            // 
            this.lblDisclaimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisclaimer.Location = new System.Drawing.Point(24, 224);
            this.lblDisclaimer.Name = "lblDisclaimer";
            this.lblDisclaimer.Size = new System.Drawing.Size(536, 168);
            this.lblDisclaimer.TabIndex = 10;
            this.lblDisclaimer.Text = "Disclaimer: The information, procedures, programs and files of the EVNEVIA Software " +
                "are complied by the Civic Planning Office of Examplia" +
                "(\'the Government\') for facilitating the use of the Works Project " +
                "Information Standard (\'the EVNEVIA\') only. Whilst the Government endeavours to ensu" +
                "re the accuracy, reliability of the EVNEVIA Software, no statement, representation," +
                " warranty or guarantee, express or implied, is given as to its accuracy, reliabil" +
                "ity or appropriateness for using the EVNEVIA Software or the results of the use of t" +
                "he EVNEVIA Software in any particular circumstances. The Government is not responsib" +
                "le for any loss or damage whatsoever arising out of or in connection with the use" +
                " of the EVNEVIA Software, and the consequences of the download and installation of t" +
                "he EVNEVIA Software to users\' computer systems including but not limited to any damag" +
                "e to users\' computer systems and loss or damage to users\' data that results from t" +
                "he download and installation of the EVNEVIA Software. The Government reserves the r" +
                "ight to omit, suspend, edit or update the EVNEVIA Software at any time in its absolu" +
                "te discretion without giving any reason or prior notice. Users are responsible fo" +
                "r making their own assessment of the EVNEVIA Software and are advised to verify the" +
                " accuracy, reliability, appropriateness of such the EVNEVIA Software before using it" +
                ".";
            this.tpCtl.SetToolTip(this.lblDisclaimer, "Press any key to close.");
            this.lblDisclaimer.Click += new System.EventHandler(this.lblDisclaimer_Click);
            // 
            // pictContent
            // 
            this.pictContent.Image = ((System.Drawing.Image)(resources.GetObject("pictContent.Image")));
            this.pictContent.Location = new System.Drawing.Point(16, 16);
            this.pictContent.Name = "pictContent";
            this.pictContent.Size = new System.Drawing.Size(96, 96);
            this.pictContent.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictContent.TabIndex = 6;
            this.pictContent.TabStop = false;
            this.pictContent.Click += new System.EventHandler(this.pictContent_Click);
            // 
            // gpLicenseInfo
            // 
            this.gpLicenseInfo.Controls.Add(this.lblLicense);
            this.gpLicenseInfo.Location = new System.Drawing.Point(16, 136);
            this.gpLicenseInfo.Name = "gpLicenseInfo";
            this.gpLicenseInfo.Size = new System.Drawing.Size(544, 72);
            this.gpLicenseInfo.TabIndex = 9;
            this.gpLicenseInfo.TabStop = false;
            // 
            // lblLicense
            // 
            this.lblLicense.Location = new System.Drawing.Point(8, 16);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size(528, 48);
            this.lblLicense.TabIndex = 0;
            this.lblLicense.Click += new System.EventHandler(this.lblLicense_Click);
            // 
            // AboutForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(576, 408);
            this.ControlBox = false;
            this.Controls.Add(this.lblVersionCaption);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.pictContent);
            this.Controls.Add(this.lblDisclaimer);
            this.Controls.Add(this.gpLicenseInfo);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.tpCtl.SetToolTip(this, "Press any key to close.");
            this.TopMost = true;
            this.Click += new System.EventHandler(this.AboutForm_Click);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AboutForm_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AboutForm_KeyPress);
            this.Activated += new System.EventHandler(this.AboutForm_Activated);
            this.gpLicenseInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion AboutForm.InitializeComponent






        #region AboutForm.Load Form Caption

        /// <summary>
        /// Load Form Language Caption
        /// </summary>
        /// <param name="langCapXmlFile"></param>
        /// <param name="langCode"></param>
        /// <param name="langCapDTName"></param>
        public void LoadFormCaption(string langCapXmlFile, string langCode, string langCapDTName)
        {
            // The table name falls back to "langcaption" through NullVal.IfNullStringVal. The file
            // is read only when a path is given and exists; otherwise the method returns without
            // changing any caption and without logging.
            langCapDTName = NullVal.IfNullStringVal(langCapDTName, "langcaption");
            if (!CheckNullEmptyString.IsNullEmptyString(langCapXmlFile) && System.IO.File.Exists(langCapXmlFile))
            {
                // The whole XML file is loaded into a DataSet and the caption table is picked from
                // it by name. This method has no try block, so an exception thrown here reaches
                // the caller, unlike failures in the overload below.
                DataTable dtLang = DataTableFromDS.GetDataTable(DataSetFromToXML.GetDataSetFromXML(langCapXmlFile), langCapDTName);
                LoadFormCaption(dtLang, langCode, langCapXmlFile);
            }
        }



        /// <summary>
        /// Load Form Language Caption
        /// </summary>
        /// <param name="dtLang"></param>
        /// <param name="langCode"></param>
        public void LoadFormCaption(DataTable dtLang, string langCode, string langCapXmlFile)
        {
            // The current cursor is saved so that the finally block can restore it whether loading
            // succeeds or throws.
            Cursor strCursorBefore = Cursor;
            try
            {
                Cursor = Cursors.AppStarting;

                LoadLanguageCaption objLoadLang = new LoadLanguageCaption();
                // The form itself and tpCtl are handed over, which gives the loader this form's
                // controls and its tooltip component together with the table and langCode.
                objLoadLang.LoadControlResourceText(dtLang, langCode, this, tpCtl, langCapXmlFile);
                objLoadLang = null;

            }
            catch (Exception ex)
            {
                // A failure is logged under this method's name and then swallowed, so any captions
                // already applied stay as they are.
                Log4NetHelper.WriteExceptionLog(iLog, ex, MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                Cursor = strCursorBefore;
            }
        }
        #endregion AboutForm.Load Form Caption







        #region AboutForm.property

		public bool ShowFormWithEffect 
		{
			get
			{
				return showFormWithEffect;
			}
			set
			{
				showFormWithEffect = value;
			}
		}

		/// <summary>
		/// Exposes effectStepTimes. A value of 0 or less skips the fade loops, but their finally
		/// blocks still set the end opacity.
		/// </summary>
		public int ShowEffectStep
		{
			get
			{
				return this.effectStepTimes;
			}
			set
			{
				this.effectStepTimes = value;
			}
		}

		/// <summary>
		/// Sleep per step in milliseconds. A negative value other than -1 makes Thread.Sleep throw
		/// on the first step; the fade's catch absorbs it and the finally sets the end opacity at
		/// once.
		/// </summary>
		public int EffectDuration 
		{
			get
			{
				return this.effectDuration;
			}
			set
			{
				this.effectDuration = value;
			}
		}

		/// <summary>
		/// Product Name
		/// </summary>
		public string AboutProductName 
		{
			get
			{
				// The text lives only in the label, so a read returns whatever the label shows
				// now, including captions applied by LoadFormCaption.
				return this.lblProduct.Text;				
			}
			set
			{
				this.lblProduct.Text = value;
			}
		}

		/// <summary>
		/// Product Version
		/// </summary>
		public string AboutProductVersion 
		{
			// Empty or null text hides and disables the "Version:" caption at the next activation,
			// through ShowControlsSetting.
			get
			{
				return this.lblVersion.Text;
			}
			set
			{
				lblVersion.Text = value;
			}
		}

		/// <summary>
		/// Empty or null text hides and disables the whole license group box at the next
		/// activation.
		/// </summary>
		public string LicenseInfo 
		{
			get
			{
				return this.lblLicense.Text;				
			}
			set
			{
				this.lblLicense.Text = value;
			}
		}

		/// <summary>
		/// Replaces the disclaimer text set in InitializeComponent. The label keeps its fixed 536 ×
		/// 168 size, so longer text is cut off.
		/// </summary>
		public string Disclaimer 
		{
			get
			{
				return this.lblDisclaimer.Text;				
			}
			set
			{
				this.lblDisclaimer.Text = value;
			}
		}

		/// <summary>
		/// The picture box uses StretchImage at a fixed 96 × 96, so any image is scaled to that
		/// square whatever its aspect ratio.
		/// </summary>
		public Image AboutImage
		{
			get
			{
				return pictContent.Image;
			}
			set
			{
				pictContent.Image = value;
			}		
		}
		#endregion AboutForm.property




		#region AboutForm.property.backColor&ForeColor&Font
		public Color AboutFormBackColor
		{
			get
			{
				return this.BackColor;
			}
			set
			{
				this.BackColor = value;
			}
		}


		/// <summary>
		/// Sets the form's ForeColor. Labels without an explicit ForeColor inherit it as an ambient
		/// property.
		/// </summary>
		public Color AboutFormForeColor 
		{
			get
			{
				return this.ForeColor;
			}
			set
			{
				this.ForeColor = value;
			}
		}

		/// <summary>
		/// Replaces the bold 12-point font from InitializeComponent; the label stays 440 × 64.
		/// </summary>
		public Font AboutProductNameFont
		{
			get
			{
				return this.lblProduct.Font;
			}
			set
			{
				this.lblProduct.Font = value;
			}
		}

		public Color AboutProductNameForeColor
		{
			get
			{
				return this.lblProduct.ForeColor;
			}
			set
			{
				this.lblProduct.ForeColor = value;
			}
		}

		public Color AboutProductNameBackColor
		{
			get
			{
				return this.lblProduct.BackColor;
			}
			set
			{
				this.lblProduct.BackColor = value;
			}
		}

		public Font AboutProductVersionFont
		{
			get
			{
				return this.lblVersion.Font;
			}
			set
			{
				this.lblVersion.Font = value;
			}
		}

		public Color AboutProductVersionForeColor
		{
			get
			{
				return this.lblVersion.ForeColor;
			}
			set
			{
				this.lblVersion.ForeColor = value;
			}
		}

		public Color AboutProductVersionBackColor 
		{
			get
			{
				return this.lblVersion.BackColor;
			}
			set
			{
				this.lblVersion.BackColor = value;
			}
		}
		
		public Font AboutLicenseInfoFont
		{
			get
			{
				return this.lblLicense.Font;
			}
			set
			{
				this.lblLicense.Font = value;
			}
		}

		public Color AboutLicenseInfoForeColor
		{
			get
			{
				return this.lblLicense.ForeColor;
			}
			set
			{
				this.lblLicense.ForeColor = value;
			}
		}

		public Color AboutLicenseInfoBackColor 
		{
			get
			{
				return this.lblLicense.BackColor;
			}
			set
			{
				this.lblLicense.BackColor = value;
			}
		}


		public Font AboutDisclaimerFont
		{
			get
			{
				return this.lblDisclaimer.Font;
			}
			set
			{
				this.lblDisclaimer.Font = value;
			}
		}

		public Color AboutDisclaimerForeColor
		{
			get
			{
				return this.lblDisclaimer.ForeColor;
			}
			set
			{
				this.lblDisclaimer.ForeColor = value;
			}
		}

		public Color AboutDisclaimerBackColor 
		{
			get
			{
				return this.lblDisclaimer.BackColor;
			}
			set
			{
				this.lblDisclaimer.BackColor = value;
			}
		}
		#endregion AboutForm.property.backColor&ForeColor&Font







		#region effect
		/// <summary>
		/// Implode - fade the form out
		/// </summary>
		private void ImplodeForm() 
		{
			try
			{
				// Fading is skipped for minimized or maximized windows. The return still passes
				// through finally, so Opacity ends at 0 anyway.
				if(this.WindowState != FormWindowState.Normal)
					return;				

				double currForm = this.Opacity;
				// The step scales with the starting opacity. From 1.0 with 20 steps each step
				// subtracts 0.05 and reaches 0 on the last step.
				double stepTick = currForm / effectStepTimes;		  
		  
				for(int i = 0 ; i < this.effectStepTimes ; i++)
				{
					currForm -= stepTick;
					// Keeps accumulated rounding from taking the value below 0.
					if(currForm < 0)
						currForm = 0;
				
					this.Opacity = currForm;			
					// Sleeps on the thread raising Closing, so the form processes no messages
					// during the fade.
					Thread.Sleep(effectDuration);
				}			
			}
			catch
			{
			}
			finally
			{
				// However the try block ended, the form is left fully transparent before it
				// closes.
				this.Opacity = 0;
				Invalidate();
			}
		}


		/// <summary>
		/// Explode - fade the form in
		/// </summary>
		private void ExplodeForm() 
		{
			// The target opacity is captured first so that finally can restore it. With the
			// default 1.0 and 20 steps the loop climbs 0.05, 0.10, … up to 1.0.
			double formOpacity = this.Opacity;

			try
			{
				if(this.WindowState != FormWindowState.Normal)
					return;				

				double stepTick = formOpacity / effectStepTimes;	
				// Starts from 0, so the first visible step is a single stepTick rather than the
				// full target.
				double currForm = 0;

				for(int i = 0 ; i < this.effectStepTimes ; i++)
				{
					currForm += stepTick;
					// Keeps rounding from overshooting the opacity the form started with.
					if(currForm > formOpacity)
						currForm = formOpacity;
				
					this.Opacity = currForm;			
					Thread.Sleep(effectDuration);
				}			
			}
			catch
			{
			}
			finally
			{
				// The form always returns to its pre-fade opacity, even after an early return or
				// an exception.
				this.Opacity = formOpacity;
				Invalidate();
			}
		}
		#endregion effect.Implode && Explode



		#region AboutForm.ShowControlsSetting
		
		private void ShowControlsSetting() 
		{			
			// Runs on every activation, so text changes made after the form was created take
			// effect the next time it is activated.
			gpLicenseInfo.Enabled = (!CheckNullEmptyString.IsNullEmptyString(lblLicense.Text));
			gpLicenseInfo.Visible = (!CheckNullEmptyString.IsNullEmptyString(lblLicense.Text));
			lblVersionCaption.Enabled = (!CheckNullEmptyString.IsNullEmptyString(lblVersion.Text));
			lblVersionCaption.Visible = (!CheckNullEmptyString.IsNullEmptyString(lblVersion.Text));		
		}
		#endregion AboutForm.ShowControlsSetting







		#region AboutForm event

		private void AboutForm_Activated(object sender, System.EventArgs e)
		{ //Explode			
			// Activated fires each time the form regains focus; the flag limits the fade-in to the
			// first activation.
			if(!isActiveDisplayed) 
			{
				if (showFormWithEffect)
					ExplodeForm(); 
				isActiveDisplayed = true;			
			}

			ShowControlsSetting();			
		}

		private void AboutForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{ //Implode
			// Fades out while the form closes. This handler never sets e.Cancel, so it does not
			// stop the close.
			if(showFormWithEffect)
				ImplodeForm();			
		}

		private void AboutForm_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}

		private void AboutForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// KeyPress fires only for keys that produce a character, so keys such as arrows or
			// function keys do not close the dialog.
			CloseForm();		
		}

		/// <summary>
		/// The single close path for every click and key handler. Close raises Closing, which runs
		/// the fade-out.
		/// </summary>
		private void CloseForm() 
		{
			this.Close();
		}

		private void lblProduct_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}

		private void pictContent_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}

		private void lblVersionCaption_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}

		private void lblVersion_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}

		private void lblLicense_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}

		private void lblDisclaimer_Click(object sender, System.EventArgs e)
		{
			CloseForm();
		}
		#endregion AboutForm event
	}
}
