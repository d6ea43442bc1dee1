/*
 * Wraps one AboutForm, created together with the wrapper, and exposes its content, colors, fonts
 * and fade settings as pass-through properties, so callers never handle the form type. The show
 * methods can first load localized captions from a DataTable, then display the form modally and
 * topmost, and any exception from showing is dropped. The same form instance is reused across
 * shows until Dispose releases it once and clears the reference.
 */
using System;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using log4net;
using Common.LoggerHelper;


namespace Evnevia.About.Form
{
    /// <summary>
    /// Owns its AboutForm, which is released only when Dispose is called.
    /// </summary>
    public class EvneviaAbout : IDisposable
    {
        /// <summary>
        /// private mebmer
        /// </summary>
        private bool disposedValue = false;
        /// <summary>
        /// Shared by every property and show call, so values set here persist across shows. The
        /// form reads them when it is activated.
        /// </summary>
        private AboutForm aboutForm = new AboutForm();
        

        /// <summary>
        /// Construct
        /// </summary>
        public EvneviaAbout()
        {
        }

        #region ShowAboutDialod public -- about property
        /// <summary>
        /// False skips both the fade-in on first activation and the fade-out on close.
        /// </summary>
        public bool ShowFormWithEffect
        {
            get
            {
                return aboutForm.ShowFormWithEffect;
            }
            set
            {
                aboutForm.ShowFormWithEffect = value;
            }
        }

        /// <summary>
        /// Number of opacity steps per fade; 20 unless changed.
        /// </summary>
        public int ShowEffectStep
        {
            get
            {
                return aboutForm.ShowEffectStep;
            }
            set
            {
                aboutForm.ShowEffectStep = value;

            }
        }

        /// <summary>
        /// Milliseconds slept per step; 10 unless changed. Steps × duration is how long each fade
        /// blocks, for example 20 × 10 = 200 ms.
        /// </summary>
        public int EffectDuration
        {
            get
            {
                return aboutForm.EffectDuration;
            }
            set
            {
                aboutForm.EffectDuration = value;
            }
        }

        /// <summary>
        /// Product Name
        /// </summary>
        public string AboutProductName
        {
            get
            {
                return aboutForm.AboutProductName;
            }
            set
            {
                // Writes straight into the form's product label; a later caption load may
                // overwrite it.
                aboutForm.AboutProductName = value;
            }
        }

        /// <summary>
        /// Product Version
        /// </summary>
        public string AboutProductVersion
        {
            get
            {
                return aboutForm.AboutProductVersion;
            }
            set
            {
                aboutForm.AboutProductVersion = value;
            }
        }

        /// <summary>
        /// Empty or null text hides the form's license group box at its next activation.
        /// </summary>
        public string LicenseInfo
        {
            get
            {
                return aboutForm.LicenseInfo;
            }
            set
            {
                aboutForm.LicenseInfo = value;
            }
        }

        /// <summary>
        /// Replaces the form's built-in disclaimer text; the fixed label size cuts off longer text.
        /// </summary>
        public string Disclaimer
        {
            get
            {
                return aboutForm.Disclaimer;
            }
            set
            {
                aboutForm.Disclaimer = value;
            }
        }

        /// <summary>
        /// The form stretches the image to its 96 × 96 picture box.
        /// </summary>
        public Image AboutImage
        {
            get
            {
                return aboutForm.AboutImage;
            }
            set
            {
                aboutForm.AboutImage = value;
            }
        }
        #endregion ShowAboutDialod public -- about property



        #region ShowAboutDialod public -- backColor&ForeColor&Font
        /// <summary>
        /// Form background; labels without their own BackColor inherit it as an ambient property.
        /// </summary>
        public Color AboutFormBackColor
        {
            get
            {
                return aboutForm.AboutFormBackColor;
            }
            set
            {
                aboutForm.AboutFormBackColor = value;
            }
        }

        public Color AboutFormForeColor
        {
            get
            {
                return aboutForm.AboutFormForeColor;
            }
            set
            {
                aboutForm.AboutFormForeColor = value;
            }
        }

        /// <summary>
        /// Replaces the bold 12-point product name font that the form starts with.
        /// </summary>
        public Font AboutProductNameFont
        {
            get
            {
                return aboutForm.AboutProductNameFont;
            }
            set
            {
                aboutForm.AboutProductNameFont = value;
            }
        }

        public Color AboutProductNameForeColor
        {
            get
            {
                return aboutForm.AboutProductNameForeColor;
            }
            set
            {
                aboutForm.AboutProductNameForeColor = value;
            }
        }

        public Color AboutProductNameBackColor
        {
            get
            {
                return aboutForm.AboutProductNameBackColor;
            }
            set
            {
                aboutForm.AboutProductNameBackColor = value;
            }
        }

        public Font AboutProductVersionFont
        {
            get
            {
                return aboutForm.AboutProductVersionFont;
            }
            set
            {
                aboutForm.AboutProductVersionFont = value;
            }
        }

        public Color AboutProductVersionForeColor
        {
            get
            {
                return aboutForm.AboutProductVersionForeColor;
            }
            set
            {
                aboutForm.AboutProductVersionForeColor = value;
            }
        }

        public Color AboutProductVersionBackColor
        {
            get
            {
                return aboutForm.AboutProductVersionBackColor;
            }
            set
            {
                aboutForm.AboutProductVersionBackColor = value;
            }
        }

        public Font AboutLicenseInfoFont
        {
            get
            {
                return aboutForm.AboutLicenseInfoFont;
            }
            set
            {
                aboutForm.AboutLicenseInfoFont = value;
            }
        }

        public Color AboutLicenseInfoForeColor
        {
            get
            {
                return aboutForm.AboutLicenseInfoForeColor;
            }
            set
            {
                aboutForm.AboutLicenseInfoForeColor = value;
            }
        }

        public Color AboutLicenseInfoBackColor
        {
            get
            {
                return aboutForm.AboutLicenseInfoBackColor;
            }
            set
            {
                aboutForm.AboutLicenseInfoBackColor = value;
            }
        }


        public Font AboutDisclaimerFont
        {
            get
            {
                return aboutForm.AboutDisclaimerFont;
            }
            set
            {
                aboutForm.AboutDisclaimerFont = value;
            }
        }

        public Color AboutDisclaimerForeColor
        {
            get
            {
                return aboutForm.AboutDisclaimerForeColor;
            }
            set
            {
                aboutForm.AboutDisclaimerForeColor = value;
            }
        }

        public Color AboutDisclaimerBackColor
        {
            get
            {
                return aboutForm.AboutDisclaimerBackColor;
            }
            set
            {
                aboutForm.AboutDisclaimerBackColor = value;
            }
        }

        #endregion ShowAboutDialod public -- backColor&ForeColor&Font




        #region ShowAboutForm()
        /// <summary>
        /// About Form Controls Caption Set
        /// </summary>
        /// <param name="dtLang"></param>
        /// <param name="langCode"></param>
        public void SetupAboutFormControlsCaption(DataTable dtLang, string langCode, string xmlCapFile)
        {
            // Applies captions without showing the form, so they are in place for a later
            // parameterless ShowAboutForm call.
            aboutForm.LoadFormCaption(dtLang, langCode, xmlCapFile);
        }

        /// <summary>
        /// Show About Form wiht centra windows
        /// </summary>
        /// <param name="parentForm"></param>
        public void ShowAboutForm(IWin32Window parentForm, DataTable dtLang, string langCode, string xmlCapFile)
        {
            // Captions are loaded before the dialog opens, so the form appears with them already
            // applied.
            aboutForm.LoadFormCaption(dtLang, langCode, xmlCapFile);
            ShowAboutForm(parentForm);
        }


        /// <summary>
        /// Show About Form with centra windows
        /// </summary>
        public void ShowAboutForm(DataTable dtLang, string langCode, string xmlCapFile)
        {
            // Same as the overload above, but the dialog gets no explicit owner.
            aboutForm.LoadFormCaption(dtLang, langCode, xmlCapFile);
            ShowAboutForm();
        }

        /// <summary>
        /// Show About Form with centra windows
        /// </summary>
        /// <param name="parentForm"></param>
        public void ShowAboutForm(IWin32Window parentForm)
        {
            try
            {
                // TopMost is set again before each show.
                aboutForm.TopMost = true;
                // Blocks until the form closes, and with CenterParent the form centres over this
                // owner. A form shown with ShowDialog is hidden on close, not disposed, so this
                // instance can be shown again.
                aboutForm.ShowDialog(parentForm);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Show About Form with centra windows
        /// </summary>
        public void ShowAboutForm()
        {
            // Any exception is dropped and the method just returns, including the one a call after
            // Dispose raises because the form reference has been cleared.
            try
            {
                aboutForm.TopMost = true;
                // Without an explicit owner, ShowDialog uses the currently active window as the
                // owner.
                aboutForm.ShowDialog();
            }
            catch (Exception ex)
            {

            }
        }
        #endregion ShowAboutForm()



        #region IDisposable Support

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // The only way the form gets released; this class has no finalizer, and the private
            // overload is only ever called with true.
            Dispose(true);
        }

        /// <summary>
        /// Dispose Resources
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            try
            {
                // The flag makes repeated Dispose calls do nothing.
                if (!this.disposedValue)
                {
                    if (disposing)
                    {
                        if (aboutForm != null)
                        {
                            // Releases the form's window, controls and component container. The
                            // cleared reference means any property read or write on the wrapper
                            // afterwards throws NullReferenceException.
                            aboutForm.Dispose();
                            aboutForm = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {                
            }
            finally
            {
                // Set in finally, so the wrapper counts as disposed even if the form's Dispose
                // threw.
                this.disposedValue = true;
            }
        }

        #endregion IDisposable Support
    }
}
