/*
 * Drag-drop payload: a DataObject that also carries an arbitrary source object and a string naming
 * the sender's type, in addition to the standard formats.
 */
using System.Windows.Forms;

namespace Evnevia.UI.Controls.DragDropControl
{
    public class DragDropData : DataObject
    {
        private object oPassObject;
        private string strSenderType;
        public DragDropData()
        { }

        #region 公開屬性

        /// <summary>
        /// 控制之來源傳送物件
        /// </summary>
        public object PassObject
        {
            get { return oPassObject; }
            set { oPassObject = value; }
        }

        /// <summary>
        /// 來源的類別
        /// </summary>
        public string SenderType
        {
            get { return strSenderType; }
            set { strSenderType = value; }
        }
        #endregion
    }
}
