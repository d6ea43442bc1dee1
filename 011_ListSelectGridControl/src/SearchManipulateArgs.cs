/*
 * Carries search-event data made of three parts: the search column queries, the grid column styles
 * and a result DataTable. All three start as null. The two collection setters store null instead
 * of an empty collection. The two-argument constructor assigns the fields directly, so it does not
 * apply that rule.
 */
#region "Namespace Reference"
using System;
using System.Data;
using Common.CustomDataTypes;
#endregion

namespace ListSelectGridControl
{
    #region "SearchManipulateArgs Class"
    /// <summary>
    /// Summary description for SearchManipulateArgs.
    /// </summary>
    [Serializable()]
    public class SearchManipulateArgs : System.EventArgs
    {
        #region "Variable Declaration"

        private SearchColumnQueryCollection m_srhQryCollection;
        private DataTable m_DataTable;
        private SearchGridColumnStyleCollection m_srhColStyleCollection;
        #endregion

        #region "Constructor & Destructor"
        public SearchManipulateArgs()
        {
            InitialVar();
        }

        /// <summary>
        /// Chains to this() so that InitialVar runs first, then assigns the fields directly.
        /// Because the setters are bypassed, an empty collection passed here is kept instead of
        /// becoming null.
        /// </summary>
        public SearchManipulateArgs(SearchColumnQueryCollection SearchQueryCollection,
            SearchGridColumnStyleCollection SearchGridStyleCollection):this()
        {
            m_srhQryCollection=SearchQueryCollection;
            m_srhColStyleCollection=SearchGridStyleCollection;
        }

        #endregion

        #region "Property Declaration Area"

        /// <summary>
        /// Both branches return the field as it is, so the getter is a plain read.
        /// </summary>
        public SearchColumnQueryCollection SearchColumnQueries
        {
            get
            {
                if (m_srhQryCollection!=null)
                {
                    return m_srhQryCollection;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A collection with Count 0 is stored as null, so code that sets values through
                // this property only needs to test for null. For example, assigning an empty
                // collection makes the getter return null.
                if (value!=null)
                {
                    if (value.Count>0)
                    {
                        m_srhQryCollection=value;
                    }
                    else
                    {
                        m_srhQryCollection=null;
                    }
                }
                else
                {
                    m_srhQryCollection=null;
                }
            }
        }


        /// <summary>
        /// Both branches return the field as it is.
        /// </summary>
        public SearchGridColumnStyleCollection SearchGridColumnStyles
        {
            get
            {
                if (m_srhColStyleCollection!=null)
                {
                    return m_srhColStyleCollection;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Follows the same rule as SearchColumnQueries: a null or empty collection is
                // stored as null.
                if (value!=null)
                {
                    if (value.Count>0)
                    {
                        m_srhColStyleCollection=value;
                    }
                    else
                    {
                        m_srhColStyleCollection=null;
                    }
                }
                else
                {
                    m_srhColStyleCollection=null;
                }

            }
        }

        /// <summary>
        /// The table is stored without checks and stays null until it is assigned.
        /// </summary>
        public DataTable ResultDataTable
        {
            get
            {
                return m_DataTable;
            }
            set
            {
                m_DataTable=value;
            }
        }
        #endregion

        #region "Private Function"
        /// <summary>
        /// Clears all three fields to null. The parameterised constructor relies on this running
        /// before it assigns the collections.
        /// </summary>
        private void InitialVar()
        {
            m_srhQryCollection=null;
            m_DataTable=null;
            m_srhColStyleCollection=null;
        }
        #endregion

    }//End of class
    #endregion
}
