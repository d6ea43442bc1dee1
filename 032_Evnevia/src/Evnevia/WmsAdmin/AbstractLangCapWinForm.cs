/*
 * Base form that, once loaded, applies language captions from application settings to itself and
 * its controls, and offers helpers to enable or show a control tree and to clear error marks.
 * OnLoad calls base.OnLoad first, so handlers attached to Load run before the captions are set.
 * The heartbeat methods only switch a timer on or off. That timer's tick handler, like the
 * keep-alive hook, is empty here and left for subclasses to override.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using log4net;

using Common;
using Common.ExceptionHelper;
using Common.LoggerHelper;

using Evnevia.ValueObjects.WmsAdminConfigurationVO;
using Evnevia.AppSettingConfiguration;
using LoadControlLanguageCaption;

namespace Evnevia.WmsAdmin
{
	public class AbstractLangCapWinForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// The current method here is this class's constructor, so the logger is always named after
        /// AbstractLangCapWinForm, even when the running form is a subclass.
        /// </summary>
        protected ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		protected System.Windows.Forms.ToolTip tpCtl;
		protected System.Windows.Forms.ErrorProvider errProvider;

		protected WmsAdminAppProfileSetting wmsAdminProfileSetting = WmsAdminAppProfileSetting.GetInstance();
        protected AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();

		public AbstractLangCapWinForm()
		{
			#region Windows Form Designer generated code
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
			#endregion
		}

		public virtual void EnableVisibleControl(Control ctl, Boolean enable, Boolean visible, Boolean childAlsoEffect)
		{
			try 
			{
				ctl.Enabled = enable;
				ctl.Visible = visible;
				
				// Children are visited only when asked, and only when ctl is not itself a
				// TextEditBox or FlatButton; those two kinds are treated as leaves and get only
				// their own Enabled and Visible set.
				if (childAlsoEffect && !(ctl is TextEditBoxControl.TextEditBox) && !(ctl is FlatButtonControl.FlatButton) && ctl.HasChildren)
				{
					foreach (Control c in ctl.Controls) 
					{
						if (c is TextEditBoxControl.TextEditBox) 
						{
							((TextEditBoxControl.TextEditBox)c).Enabled = enable;  
							((TextEditBoxControl.TextEditBox)c).Visible = visible;
						}
						else if (c is FlatButtonControl.FlatButton) 
						{
							((FlatButtonControl.FlatButton)c).Enabled = enable;  
							((FlatButtonControl.FlatButton)c).Visible = visible;
						}
						else
						{
							c.Enabled = enable;  
							c.Visible = visible;
							// Recursion applies the same leaf rule one level down: for a panel
							// holding a group box holding a FlatButton, all three are set, but
							// nothing inside the button is.
							if (c.HasChildren)
							{
								this.EnableVisibleControl(c, enable, visible, childAlsoEffect);
							}
						}					
				
					} //foreach (Control child in ctl.Controls)
				} //if (childAlsoEffect && ctl.HasChildren)
			}
            catch (Exception E)
			{
				// A failure part-way leaves earlier controls already changed; the error is logged,
				// then shown in a message box owned by this form.
				Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(E), MethodInfo.GetCurrentMethod().Name);

				MessageBox.Show(this, ExceptionMessageHelper.PrepareTracingExceptionMessage(E));
			}
		}

		protected virtual void EnableRemoteObjectHeartBeat()
		{
			this.tmrSyncRemoteObject.Enabled = true;
		}

		protected virtual void DisableRemoteObjectHeartBeat()
		{
			this.tmrSyncRemoteObject.Enabled = false;
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadControlsLanguageCaption();
        }

        protected virtual void LoadControlsLanguageCaption()
        {
            // This local hides the field of the same name and fetches the singleton again.
            AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
            LoadLanguageCaption loadLanguageCaption = new LoadLanguageCaption();
            loadLanguageCaption.LoadControlResourceText(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this, this.tpCtl, appConfigSetting.LanguageCaptionFile);
            Invalidate();
        }

		protected virtual void RemoteObjectKeepAlive(Boolean keepAlive)
		{
		}

		#region Error Provider Properties / Handling Methods

		/// <summary>
		/// A null control is ignored; an empty string removes the error icon shown next to ctl.
		/// </summary>
		protected virtual void ClearErrorProvider(Control ctl)
		{
			if (ctl != null)
				this.errProvider.SetError(ctl, string.Empty);
		}

		#endregion
        
        /// <summary>
        /// No Interval is set in InitializeComponent, so the timer keeps the Windows Forms default
        /// of 100 ms and stays off until EnableRemoteObjectHeartBeat runs.
        /// </summary>
        private System.Windows.Forms.Timer tmrSyncRemoteObject;
        private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
            this.errProvider = new System.Windows.Forms.ErrorProvider();
            this.tmrSyncRemoteObject = new System.Windows.Forms.Timer(this.components);
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            // 
            // tmrSyncRemoteObject
            // 
            this.tmrSyncRemoteObject.Tick += new System.EventHandler(this.tmrSyncRemoteObject_Tick);
            // 
            // AbstractLangCapWinForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(488, 150);
            this.Name = "AbstractLangCapWinForm";
            this.Text = "AbstractLangCapWinForm";
        }

		#endregion

        protected virtual void tmrSyncRemoteObject_Tick(object sender, EventArgs e)
        {
        }
	}
}
