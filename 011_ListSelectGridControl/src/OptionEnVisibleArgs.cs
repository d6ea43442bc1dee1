/*
 * Carries event data made of one OptionEnvisible object, which holds per-option enabled and
 * visible flags, plus a boolean that starts false. The constructor fills both through InitialVar.
 */
#region "Namespace Reference"
using System;
#endregion

namespace ListSelectGridControl
{
    #region "OptionEnVisibleArgs Class"
    /// <summary>
    /// Summary description for OptionEnVisibleArgs.
    /// </summary>
    public class OptionEnVisibleArgs : EventArgs
    {
        #region "Variable Declaration"
        private bool m_blnControlDefaultEnVisible;
        private OptionEnvisible m_objOptEnvisible;
        #endregion

        #region "Constructor & Destructor"
        public OptionEnVisibleArgs()
        {
            InitialVar();
        }
        #endregion

        #region "Property Declaration"
        public bool UseDefaultAfterSearchEnVisible
        {
            get
            {
                return m_blnControlDefaultEnVisible;
            }
            set
            {
                m_blnControlDefaultEnVisible = value;
            }
        }

        public OptionEnvisible OptionEnvisibleObject
        {
            get
            {
                return m_objOptEnvisible;
            }
            set
            {
                // Null assignments are ignored, so once the base InitialVar has created the
                // default object, the getter never returns null.
                if (value != null)
                {
                    m_objOptEnvisible = value;
                }
            }
        }
        #endregion

        #region "Method Declaration"

        /// <summary>
        /// The constructor calls this virtual method before any derived constructor body runs, so
        /// an override cannot rely on fields that the subclass initialises.
        /// </summary>
        protected virtual void InitialVar()
        {
            m_blnControlDefaultEnVisible = false;
            m_objOptEnvisible = new OptionEnvisible();
        }

        #endregion
    }//End of Class
    #endregion
}
