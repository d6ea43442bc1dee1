/*
 * Wraps a WinForms ListViewItem, shown with the text given to its constructor, so that
 * ResultMessageList can pass a double-clicked message's source text and its ResultObject to
 * ResultDoubleClicked handlers.
 */
using System.Windows.Forms;

namespace Evnevia.UI.Controls.MessageControls
{
    /// <summary>
    /// Summary description for ResultMessageListViewItem.
    /// </summary>
    public class ResultMessageListViewItem : System.Windows.Forms.ListViewItem
    {
        private object resultObject = null;

        public ResultMessageListViewItem(string strText)
            : base(strText)
        {
        }

        public object ResultObject
        {
            get
            {
                return (this.resultObject);
            }

            set
            {
                this.resultObject = value;
            }
        }
    }
}
