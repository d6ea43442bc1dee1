/*
 * Wraps a frmQueryCriteria dialog and shows it modally to collect search criteria. The constructor
 * creates the dialog. Each settings property stores its value and, while a dialog exists, forwards
 * that value to it straight away. ShowSearchForm prepares the dialog, shows it over ParentForm
 * and, on OK, copies the dialog's criteria collection back to the caller. Failures are logged and
 * exposed through LastException and LastError instead of being thrown.
 */
using System;
using Common.CustomDataTypes;
using System.Windows.Forms;
using System.Drawing;
using log4net;
using Common.LoggerHelper;


namespace SearchCriteriaClass
{
    [Serializable]
    public class SearchCriteria : IDisposable
    {


        #region "Constant"

        private const String m_cstrClassName = "SearchCrieriaClass.SearchCrieria";
        private const String m_cstrTempEnv = "TEMP";
        private const String m_cstrSelfErrorLogFileName = "ErrorLog.log";
        private const String m_cstrEnCulture = "en-US";
        #endregion


        #region "Logger file for this class"

        /// <summary>
        /// Logger for this class's type, used by ClassErrorHandle.
        /// </summary>
        private ILog iLog = LogManager.GetLogger(
            System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        #endregion


        #region "Data Member"


        /// <summary>
        /// Criteria last assigned or accepted from the dialog; null until one is supplied.
        /// </summary>
        private SearchColumnQueryCollection m_SrhQueryCollection;
        /// <summary>
        /// Dialog created in InitialVar and disposed by Dispose; after disposal, setters only store
        /// their values.
        /// </summary>
        private frmQueryCriteria m_frmCriteria;
        private Boolean m_blnShowMSG;
        private Boolean m_blnWriteLog;
        private String m_strErrorLogFile;
        private Boolean m_blnWriteSelfErrorLog;
        private String m_strLangXMLFile;
        private Form m_ParentForm;
        private Font m_GridFont;
        private String m_strLangCode;     
        private Exception m_objException;
        private Int32 m_intRtn;
        private Brush m_brhFieldUnableBrush;
        private Brush m_brhInputUnableBrush;
        private bool m_blnUseClassCaptionFile;

        #endregion


        #region "Constructor"

        public SearchCriteria()
        {
            InitialVar();
        }
        #endregion


        #region "Properties"
        /// <summary>
        /// Defaults to true and is forwarded to the dialog when one exists.
        /// </summary>
        public Boolean UseClassCaptionFile
        {
            get { return m_blnUseClassCaptionFile; }
            set
            {
                m_blnUseClassCaptionFile = value;
                if (m_frmCriteria != null)
                    m_frmCriteria.UseClassCaptionFile = value;
            }
        }
        
        public Font GridFont
        {
            get
            {
                return m_GridFont;
            }
            set
            {
                m_GridFont = value;
                if (m_frmCriteria != null)
                    m_frmCriteria.GridFont = value;
            }
        }
        public Form ParentForm
        {
            set
            {
                m_ParentForm = value;
            }
        }

        /// <summary>
        /// A null assignment is ignored, so the previous collection is kept.
        /// </summary>
        public SearchColumnQueryCollection SearchQueryCriteriaCollection
        {
            get
            {
                return m_SrhQueryCollection;
            }
            set
            {
                if (value != null)
                {
                    m_SrhQueryCollection = value;
                    if (m_frmCriteria != null)
                        m_frmCriteria.SearchQueryCriteriaCollection
                             = value;
                }
            }
        }

        /// <summary>
        /// Stored here and forwarded to the dialog as its LangCaptionFile.
        /// </summary>
        public String LangCapXMLFile
        {
            set
            {
                m_strLangXMLFile = value;
                if (m_frmCriteria != null)
                    m_frmCriteria.LangCaptionFile = value;
            }
        }

        /// <summary>
        /// Defaults to 'en-us' from InitialVar; forwarded to the dialog when one exists.
        /// </summary>
        public String LanguageCode
        {
            set
            {
                m_strLangCode = value;
                if (m_frmCriteria != null)
                    m_frmCriteria.LanguageCode = m_strLangCode;
            }
        }

        /// <summary>
        /// Defaults to LightSlateGray; forwarded to the dialog when one exists.
        /// </summary>
        public Brush InputColumnUnableBrush
        {
            set
            {
                m_brhInputUnableBrush = value;
                if (m_frmCriteria != null)
                    m_frmCriteria.InputColumnUnableBrush = value;
            }
        }

        /// <summary>
        /// Defaults to LightPink; forwarded to the dialog when one exists.
        /// </summary>
        public Brush FieldColumnUnableBrush
        {
            set
            {
                m_brhFieldUnableBrush = value;
                if (m_frmCriteria != null)
                    m_frmCriteria.FieldColumnUnableBrush = value;
            }
        }

        public Exception LastException
        {
            get
            {
                return m_objException;
            }
        }

        /// <summary>
        /// Set to -1 when ShowSearchForm fails; nothing resets it to 0, so it stays -1 through
        /// later successful calls.
        /// </summary>
        public Int32 LastError
        {
            get
            {
                return m_intRtn;
            }
        }

        /// <summary>
        /// Replacing the dialog neither disposes the previous one nor copies the stored settings
        /// into the new one; assign settings after this so their setters forward them.
        /// </summary>
        public frmQueryCriteria SearchCriteriaFormObject
        {
            get
            {
                return m_frmCriteria;
            }
            set
            {
                m_frmCriteria = value;
            }
        }

        public Boolean ShowMSG
        {
            set
            {
                m_blnShowMSG = value;
            }
        }

        public Boolean WriteLog
        {
            set
            {
                m_blnWriteLog = value;
            }
        }

        public String ErrorLogFile
        {
            set
            {
                m_strErrorLogFile = value;
            }
        }

        public Boolean WriteSelfClassErrorLog
        {
            set
            {
                m_blnWriteSelfErrorLog = value;
            }
        }
        #endregion


        #region "Destructor"
        /// <summary>
        /// Disposes the dialog through Dispose(true), which also suppresses finalization and forces
        /// a collection; exceptions are swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Dispose(true);
            }
            catch { }
            finally
            {
            }
        }

        #endregion


        #region "Referenced Method"

        /// <summary>
        /// Results come back through the ref parameters: blnSelectedResult is false unless the user
        /// confirms with OK. Cancel, or a missing dialog, leaves srhQueryCollection untouched; an
        /// exception sets it to null and LastError to -1.
        /// </summary>
        public void ShowSearchForm(ref Boolean blnSelectedResult,
            ref SearchColumnQueryCollection srhQueryCollection)
        {
            String strHeader = string.Empty;

            try
            {
                blnSelectedResult = false;
                if (m_frmCriteria != null)
                {
                    //Perform Fine Tuning the Search Dialog Prof
                    m_frmCriteria.EstablishSearchCriteriaForm();

                    // Blocks until the dialog closes, with ParentForm as its owner.
                    if (m_frmCriteria.ShowDialog(m_ParentForm) == DialogResult.OK)
                    {
                        blnSelectedResult = true;
                        // The dialog's collection becomes both this object's current criteria and
                        // the caller's result.
                        m_SrhQueryCollection = m_frmCriteria.SearchQueryCriteriaCollection;
                        srhQueryCollection = m_SrhQueryCollection;
                    }
                }
            }
            catch (Exception ex)
            {
                ClassErrorHandle(ex,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name);
                m_intRtn = -1;
                srhQueryCollection = null;
            }
        }

        /// <summary>
        /// Stores the latest exception and logs it with the name of the failing method; logging
        /// errors are swallowed.
        /// </summary>
        private void ClassErrorHandle(Exception ex,
            String strProcName)
        {
            try
            {
                m_objException = ex;
                Log4NetHelper.WriteExceptionLog(iLog,
                    ex, strProcName);
            }
            catch { }
            finally
            {
                try
                {

                }
                catch { }
                finally
                { }
            }
        }
        #endregion


        #region "Private Method"

        /// <summary>
        /// Creates the dialog and sets the defaults; the constructor runs this while the dialog is
        /// still null, so the dispose branch only matters on a repeat call.
        /// </summary>
        private void InitialVar()
        {
            try
            {
                if (m_frmCriteria != null)
                {
                    m_frmCriteria.Dispose();
                    m_frmCriteria = null;
                }
                m_frmCriteria = new frmQueryCriteria();
                m_strLangXMLFile = String.Empty;
                m_strLangCode = "en-us";
                m_GridFont = null;
                m_objException = null;
                m_blnShowMSG = false;
                m_blnWriteLog = false;
                m_blnWriteSelfErrorLog = false;
                m_strErrorLogFile = String.Empty;
                m_ParentForm = null;
                m_intRtn = 0;
                // This later assignment overrides the false set above, so the flag ends up true.
                m_blnWriteSelfErrorLog = true;
                m_SrhQueryCollection = null;
                m_brhFieldUnableBrush = Brushes.LightPink;
                m_brhInputUnableBrush = Brushes.LightSlateGray;
                m_blnUseClassCaptionFile = true;
            }
            catch { }
            finally
            {
            }
        }
        #endregion


        #region "Destructor Private"


        /// <summary>
        /// Disposes the dialog on both paths; only the explicit path suppresses finalization and
        /// forces a collection.
        /// </summary>
        private void Dispose(bool blnDisposing)
        {
            try
            {
                try
                {
                    if (m_frmCriteria != null)
                    {
                        m_frmCriteria.Dispose();
                        m_frmCriteria = null;
                    }
                }
                catch { }
                finally
                {
                }
            }
            finally
            {
                try
                {
                    if (blnDisposing)
                    {
                        System.GC.SuppressFinalize(this);
                        System.GC.Collect();
                    }
                }
                catch { }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The finalizer runs Dispose(false), which still disposes the dialog if Dispose was never
        /// called.
        /// </summary>
        ~SearchCriteria()
        {
            Dispose(false);
        }
        #endregion
    }
}
