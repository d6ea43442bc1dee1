/*
 * Provides a base Windows Forms form that, when loaded, sets a heartbeat timer interval, applies
 * language captions and builds remote objects, in that order. Derived forms override
 * ConstructRemoteObjects to assign iRemoteObj. Each timer tick runs PerformKeepRemoteObjectAlive,
 * which calls RemoteObjectKeepAlive; that rebuilds the remote objects and renews the remote lease
 * using the configured renewal minutes. The timer stays off until EnableRemoteObjectHeartBeat is
 * called. Disposal first tells the remote object to stop being kept alive and then disposes it.
 */
using TextEditBoxControl;
using FlatButtonControl;
using LoadControlLanguageCaption;
using LanguageCaptionHelper;
using Common;
using Common.DetermineValueHelper;
using Common.LoggerHelper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Evnevia.Remote.WmsComm;
using Evnevia.ValueObjects;
using Evnevia.ValueObjects.WmsAdminConfigurationVO;
using Evnevia.AppSettingConfiguration;
using Evnevia.ValueObjects.ValueObjectHelper;
using log4net;

namespace Evnevia.WmsMonitor
{
	public class AbstractLangCapWinForm : System.Windows.Forms.Form
	{
		#region declaration section
        /// <summary>
        /// Field initializers run inside this class's constructor, so DeclaringType is always
        /// AbstractLangCapWinForm, and derived forms also log under this base type's name.
        /// </summary>
        protected ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared profile settings supply both the heartbeat interval in SetupRemoteSyncTimer and
        /// the renewal minutes in RemoteObjectKeepAlive.
        /// </summary>
        protected WmsAdminAppProfileSetting wmsAdminProfileSetting = WmsAdminAppProfileSetting.GetInstance();
        protected AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();

        protected System.Windows.Forms.ToolTip tpCtl;
        protected System.Windows.Forms.ErrorProvider errProvider;
        /// <summary>
        /// Derived forms assign this in ConstructRemoteObjects. While it is null, ticks make no
        /// keep-alive call and Dispose skips it.
        /// </summary>
        protected Evnevia.Remote.WmsComm.IRemoteWmsComm iRemoteObj;
        /// <summary>
        /// Drives the heartbeat. Its interval comes from SetupRemoteSyncTimer, and only
        /// EnableRemoteObjectHeartBeat and DisableRemoteObjectHeartBeat switch it on and off.
        /// </summary>
        private System.Windows.Forms.Timer tmrSyncRemoteObject;
        #endregion
        private System.ComponentModel.IContainer components;

        public AbstractLangCapWinForm()
        {
            InitializeComponent();
        }

        #region helper method
        /// <summary>
        /// Sets Enabled and Visible on ctl and, when childAlsoEffect is true, on its whole subtree.
        /// TextEditBox and FlatButton are treated as leaves whose own children are not walked. Any
        /// exception is logged and shown in a message box, not rethrown.
        /// </summary>
        public virtual void EnableVisibleControl(System.Windows.Forms.Control ctl, bool enable, bool visible, bool childAlsoEffect)
        {
            try
            {
                ctl.Enabled = enable;
                ctl.Visible = visible;

                // A TextEditBox or FlatButton passed as ctl gets only its own state changed, even
                // if childAlsoEffect is true.
                if (childAlsoEffect && !(ctl is TextEditBox) && !(ctl is FlatButton) && ctl.HasChildren)
                {
                    foreach (Control c in ctl.Controls)
                    {
                        // These two control types are set but not descended into.
                        if (c is TextEditBox)
                        {
                            ((TextEditBox)c).Enabled = enable;
                            ((TextEditBox)c).Visible = visible;
                        }
                        else if (c is FlatButton)
                        {
                            ((FlatButton)c).Enabled = enable;
                            ((FlatButton)c).Visible = visible;
                        }
                        else
                        {
                            c.Enabled = enable;
                            c.Visible = visible;
                            // childAlsoEffect is always true at this point, so the recursion
                            // reaches every nested level except below TextEditBox and FlatButton.
                            if (c.HasChildren)
                                EnableVisibleControl(c, enable, visible, childAlsoEffect);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(e), System.Reflection.MethodBase.GetCurrentMethod().Name);
                MessageBox.Show(this, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(e));
            }
        }

        public virtual void EnableRemoteObjectHeartBeat()
        {
            this.tmrSyncRemoteObject.Enabled = true;
        }

        public virtual void DisableRemoteObjectHeartBeat()
        {
            this.tmrSyncRemoteObject.Enabled = false;
        }
        #endregion

        /// <summary>
        /// Runs first in OnLoad. An override that skips the base call leaves the timer at its
        /// designer interval.
        /// </summary>
        protected virtual void SetupControlsContent()
        {
            SetupRemoteSyncTimer();
        }

        protected virtual void SetupRemoteSyncTimer()
        {
            if (wmsAdminProfileSetting != null && wmsAdminProfileSetting.WmsAdminConfigVO != null)
            {
                // HeartBeatInterval is in minutes; 5 gives 300000 ms. Timer.Interval is an int, so
                // anything above int.MaxValue (for example 40000 minutes, which is 2400000000 ms)
                // is clamped to int.MaxValue.
                long milliseconds = (long)TimeSpan.FromMinutes(wmsAdminProfileSetting.WmsAdminConfigVO.HeartBeatInterval).TotalMilliseconds;
                int interval = 0;
                if (milliseconds > int.MaxValue)
                    interval = int.MaxValue;
                else
                    interval = (int)milliseconds;
                this.tmrSyncRemoteObject.Interval = interval;
            }
        }

        /// <summary>
        /// base.OnLoad raises the Load event for attached handlers before the setup, caption and
        /// remote-object steps run.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            SetupControlsContent();
            LoadControlsLanguageCaption();
            ConstructRemoteObjects();
        }

        /// <summary>
        /// Passes the cached caption table, language code and caption file, together with this form
        /// and its tooltip component, to LoadLanguageCaption, then invalidates the form so it
        /// repaints with the new text.
        /// </summary>
        protected virtual void LoadControlsLanguageCaption()
        {
            AppConfigSetting configSetting = AppConfigSetting.GetInstance();
            LoadLanguageCaption lp = new LoadLanguageCaption();
            lp.LoadControlResourceText(configSetting.LanguageCaptionDataTable, configSetting.LanguageCode, this, tpCtl, configSetting.LanguageCaptionFile);
            this.Invalidate();
        }

        /// <summary>
        /// Empty hook; derived forms create and assign iRemoteObj here.
        /// </summary>
        protected virtual void ConstructRemoteObjects()
        {
        }

        /// <summary>
        /// Calls ConstructRemoteObjects before every keep-alive, so the lease call goes to whatever
        /// object the override leaves in iRemoteObj. A failure is shown to the user but not
        /// rethrown, so the timer keeps ticking.
        /// </summary>
        protected virtual void RemoteObjectKeepAlive(bool keepAlive)
        {
            ConstructRemoteObjects();

            if (iRemoteObj != null && wmsAdminProfileSetting != null && wmsAdminProfileSetting.WmsAdminConfigVO != null)
            {
                try
                {
                    iRemoteObj.KeepAlive(keepAlive, wmsAdminProfileSetting.WmsAdminConfigVO.RemoteObjectRenewalMinute);
                }
                catch(Exception e)
                {
                    MessageBox.Show(this, e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// A null control or a null or empty message is ignored; use ClearControlErrorProvider to
        /// remove an error.
        /// </summary>
        protected virtual void SetControlErrorMessage(Control ctl, string msg)
        {
            if (ctl != null && !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(msg))
                errProvider.SetError(ctl, msg);
        }

        /// <summary>
        /// Setting an empty string removes the error icon for the control from the ErrorProvider.
        /// </summary>
        protected virtual void ClearControlErrorProvider(Control ctl)
        {
            if (ctl != null)
                errProvider.SetError(ctl, string.Empty);
        }

        #region dispose method
        /// <summary>
        /// KeepAlive(false) is sent before Dispose so the remote side is told to stop renewing.
        /// Disposing components stops the timer and releases the tooltip.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (iRemoteObj != null)
                {
                    iRemoteObj.KeepAlive(false);
                    iRemoteObj.Dispose();
                }

                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
            this.errProvider = new System.Windows.Forms.ErrorProvider();
            this.tmrSyncRemoteObject = new System.Windows.Forms.Timer(this.components);
            this.errProvider.ContainerControl = this;
            // 
            // tmrSyncRemoteObject
            // 
            this.tmrSyncRemoteObject.Interval = 1000;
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
        /// <summary>
        /// Each tick delegates to the overridable keep-alive step.
        /// </summary>
        private void tmrSyncRemoteObject_Tick(object sender, EventArgs e)
        {
            PerformKeepRemoteObjectAlive();
        }

        /// <summary>
        /// Passes true to keep the lease alive, and only when a remote object already exists.
        /// </summary>
        protected virtual void PerformKeepRemoteObjectAlive()
        {
            if (iRemoteObj != null)
                RemoteObjectKeepAlive(true);
        }
	}
}
