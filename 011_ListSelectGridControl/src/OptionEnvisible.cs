/*
 * Holds an enabled flag and a visible flag for each of nine options: Add, Edit, Copy, Delete,
 * View, Search, Refresh, Print and Exit. The constructor sets the defaults through InitialVar:
 * every option is visible, but only Search and Exit are enabled. Each property reads or writes a
 * single flag. Each ...EnVisible method sets both flags of one option to the same value.
 * OptionEnVisibleArgs carries an instance of this class, and OptionEnvisibleEditor edits one at
 * design time through a modal dialog.
 */
#region "Namespace Reference"
using System;
#endregion

namespace ListSelectGridControl
{
    #region "OptionEnvisible Class"
    /// <summary>
    /// Summary description for OptionEnvisible.
    /// </summary>
    [Serializable()]
    public class OptionEnvisible
    {
        #region "Variable Declaration & Initialization"

        /// <summary>
        /// Each option has two independent flags, and nothing here keeps them in step, so an option
        /// can be visible yet disabled, which is the default state for seven of the nine.
        /// </summary>
        private bool m_blnAddOptionEnabled;
        private bool m_blnAddOptionVisible;

        private bool m_blnEditOptionEnabled;
        private bool m_blnEditOptionVisible;

        private bool m_blnCopyOptionEnabled;
        private bool m_blnCopyOptionVisible;

        private bool m_blnDeleteOptionEnabled;
        private bool m_blnDeleteOptionVisible;

        private bool m_blnViewOptionEnabled;
        private bool m_blnViewOptionVisible;

        /// <summary>
        /// Search is one of the two options enabled after construction.
        /// </summary>
        private bool m_blnSearchOptionEnabled;
        private bool m_blnSearchOptionVisible;

        private bool m_blnRefreshOptionEnabled;
        private bool m_blnRefreshOptionVisible;

        private bool m_blnPrintOptionEnabled;
        private bool m_blnPrintOptionVisible;

        /// <summary>
        /// Exit is the other option enabled after construction.
        /// </summary>
        private bool m_blnExitOptionEnabled;
        private bool m_blnExitOptionVisible;

        #endregion

        #region "Constructor & Destructor"
        public OptionEnvisible()
        {
            InitialVar();
        }
        #endregion

        #region "Property Declaration"
        /// <summary>
        /// Each property reads or writes only its own flag and leaves the paired Visible or Enabled
        /// flag untouched. To change both together, use the matching ...EnVisible method.
        /// </summary>
        public bool AddOptionEnabled
        {
            get
            {
                return m_blnAddOptionEnabled;
            }
            set
            {
                m_blnAddOptionEnabled = value;
            }
        }

        public bool AddOptionVisible
        {
            get
            {
                return m_blnAddOptionVisible;
            }
            set
            {
                m_blnAddOptionVisible = value;
            }
        }

        public bool EditOptionEnabled
        {
            get
            {
                return m_blnEditOptionEnabled;
            }
            set
            {
                m_blnEditOptionEnabled = value;
            }
        }

        public bool EditOptionVisible
        {
            get
            {
                return m_blnEditOptionVisible;
            }
            set
            {
                m_blnEditOptionVisible = value;
            }
        }

        public bool CopyOptionEnabled
        {
            get
            {
                return m_blnCopyOptionEnabled;
            }
            set
            {
                m_blnCopyOptionEnabled = value;
            }
        }

        public bool CopyOptionVisible
        {
            get
            {
                return m_blnCopyOptionVisible;
            }
            set
            {
                m_blnCopyOptionVisible = value;
            }
        }

        public bool DeleteOptionEnabled
        {
            get
            {
                return m_blnDeleteOptionEnabled;
            }
            set
            {
                m_blnDeleteOptionEnabled = value;
            }

        }

        /// <summary>
        /// Setting this alone can leave Delete disabled but shown; DeleteOptionEnVisible changes
        /// both flags together.
        /// </summary>
        public bool DeleteOptionVisible
        {
            get
            {
                return m_blnDeleteOptionVisible;
            }
            set
            {
                m_blnDeleteOptionVisible = value;
            }
        }

        public bool ViewOptionEnabled
        {
            get
            {
                return m_blnViewOptionEnabled;
            }
            set
            {
                m_blnViewOptionEnabled = value;
            }
        }

        public bool ViewOptionVisible
        {
            get
            {
                return m_blnViewOptionVisible;
            }
            set
            {
                m_blnViewOptionVisible = value;
            }
        }

        public bool SearchOptionEnabled
        {
            get
            {
                return m_blnSearchOptionEnabled;
            }
            set
            {
                m_blnSearchOptionEnabled = value;
            }
        }

        public bool SearchOptionVisible
        {
            get
            {
                return m_blnSearchOptionVisible;
            }
            set
            {
                m_blnSearchOptionVisible = value;
            }
        }

        public bool RefreshOptionEnabled
        {
            get
            {
                return m_blnRefreshOptionEnabled;
            }
            set
            {
                m_blnRefreshOptionEnabled = value;
            }
        }

        public bool RefreshOptionVisible
        {
            get
            {
                return m_blnRefreshOptionVisible;
            }
            set
            {
                m_blnRefreshOptionVisible = value;
            }
        }


        /// <summary>
        /// PrintOptionEnabled and PrintOptionVisible default to false and true, so Print appears
        /// greyed out until it is enabled.
        /// </summary>
        public bool PrintOptionEnabled
        {
            get
            {
                return m_blnPrintOptionEnabled;
            }
            set
            {
                m_blnPrintOptionEnabled = value;
            }
        }

        public bool PrintOptionVisible
        {
            get
            {
                return m_blnPrintOptionVisible;
            }
            set
            {
                m_blnPrintOptionVisible = value;
            }
        }

        public bool ExitOptionEnabled
        {
            get
            {
                return m_blnExitOptionEnabled;
            }
            set
            {
                m_blnExitOptionEnabled = value;
            }
        }

        public bool ExitOptionVisible
        {
            get
            {
                return m_blnExitOptionVisible;
            }
            set
            {
                m_blnExitOptionVisible = value;
            }
        }
        #endregion

        #region "Method Declaration"

        /// <summary>
        /// Sets Add's enabled and visible flags to the same value. For example, false both hides
        /// and disables Add, and true both shows and enables it. A mixed state such as visible but
        /// disabled still has to be set through the two properties.
        /// </summary>
        public virtual void AddOptionEnVisible(bool blnEnVisible)
        {
            m_blnAddOptionEnabled=blnEnVisible;
            m_blnAddOptionVisible = blnEnVisible;
        }

        /// <summary>
        /// Same pattern for Edit: one argument drives both flags.
        /// </summary>
        public virtual void EditOptionEnVisible(bool blnEnVisible)
        {
            m_blnEditOptionEnabled=blnEnVisible;
            m_blnEditOptionVisible = blnEnVisible;
        }

        /// <summary>
        /// Same pattern for Copy.
        /// </summary>
        public virtual void CopyOptionEnVisible(bool blnEnVisible)
        {
            m_blnCopyOptionEnabled=blnEnVisible;
            m_blnCopyOptionVisible = blnEnVisible;
        }

        /// <summary>
        /// Same pattern for Delete; passing false also undoes the default visible state.
        /// </summary>
        public virtual void DeleteOptionEnVisible(bool blnEnVisible)
        {
            m_blnDeleteOptionEnabled = blnEnVisible;
            m_blnDeleteOptionVisible = blnEnVisible;
        }

        /// <summary>
        /// Same pattern for View.
        /// </summary>
        public virtual void ViewOptionEnVisible(bool blnEnVisible)
        {
            m_blnViewOptionEnabled = blnEnVisible;
            m_blnViewOptionVisible = blnEnVisible;
        }

        /// <summary>
        /// For Search, passing false turns off both flags that InitialVar set to true.
        /// </summary>
        public virtual void SearchOptionEnVisible(bool blnEnVisible)
        {
            m_blnSearchOptionEnabled = blnEnVisible;
            m_blnSearchOptionVisible = blnEnVisible;
        }

        /// <summary>
        /// Same pattern for Refresh.
        /// </summary>
        public virtual void RefreshOptionEnVisible(bool blnEnVisible)
        {
            m_blnRefreshOptionEnabled = blnEnVisible;
            m_blnRefreshOptionVisible = blnEnVisible;
        }

        /// <summary>
        /// Same pattern for Print.
        /// </summary>
        public virtual void PrintOptionEnVisible(bool blnEnVisible)
        {
            m_blnPrintOptionEnabled = blnEnVisible;
            m_blnPrintOptionVisible = blnEnVisible;
        }

        /// <summary>
        /// For Exit, passing false turns off both flags that InitialVar set to true.
        /// </summary>
        public virtual void ExitOptionEnVisible(bool blnEnVisible)
        {
            m_blnExitOptionEnabled = blnEnVisible;
            m_blnExitOptionVisible = blnEnVisible;
        }
        #endregion

        #region "Private Function"
        /// <summary>
        /// Sets the defaults that a fresh object exposes. All nine Visible flags become true, and
        /// the Enabled flags become false except for Search and Exit. Because the method is virtual
        /// and runs from the constructor, an override can change these defaults.
        /// </summary>
        protected virtual void InitialVar()
        {
            m_blnAddOptionEnabled=false;
            m_blnAddOptionVisible = true;

            m_blnEditOptionEnabled=false;
            m_blnEditOptionVisible = true;

            m_blnCopyOptionEnabled=false;
            m_blnCopyOptionVisible =true;

            m_blnDeleteOptionEnabled = false;
            m_blnDeleteOptionVisible = true;

            m_blnViewOptionEnabled=false;
            m_blnViewOptionVisible = true;

            // Search starts out enabled and visible.
            m_blnSearchOptionEnabled=true;
            m_blnSearchOptionVisible = true;

            m_blnRefreshOptionEnabled=false;
            m_blnRefreshOptionVisible = true;

            m_blnPrintOptionEnabled=false;
            m_blnPrintOptionVisible = true;

            // Exit starts out enabled and visible.
            m_blnExitOptionEnabled=true;
            m_blnExitOptionVisible = true;
        }
        #endregion

    }//End of Class
    #endregion
}   //End of NameSpace
