/*
 * Event arguments that carry the selected DataRow array and, separately, the row indexes of that
 * selection. Both can be replaced through their properties.
 */
using System;
using System.Data;

namespace ListSelectGridControl
{
    #region Comment
    /// <summary>
    /// Handle data within the grid seleciton
    /// </summary>
    #endregion
    [Serializable]
    public class DataManipulateArgs : EventArgs
    {
        public DataManipulateArgs()
        {
            InitialVar();
        }

        #region Comment
        /// <summary>
        /// Initialize variable
        /// </summary>
        /// <param name="SelectedRows">The DataRow array which has selected</param>
        #endregion
        public DataManipulateArgs(DataRow[] SelectedRows) : this()
        {
            // Stores the caller's array reference as given.
            m_drSelected = SelectedRows;
        }

        #region Variable
        private DataRow[] m_drSelected;
        /// <summary>
        /// Neither constructor sets this, so it stays null until SelectedRowIndex is assigned.
        /// </summary>
        private int[] m_intSelectedRow;
        #endregion

        #region Property
        public DataRow[] SelectedDataRow
        {
            get { return m_drSelected; }
            set { m_drSelected = value; }
        }

        public int[] SelectedRowIndex
        {
            get { return m_intSelectedRow; }
            set { m_intSelectedRow = value; }
        }
        #endregion


        /// <summary>
        /// Clears only the row array; the index array keeps its default null.
        /// </summary>
        private void InitialVar()
        {
            m_drSelected = null;
        }
    }
}
