/*
 * A bordered panel that accepts drops and acts as a drag-drop container. Its constructor creates
 * its own adapter, event controller and function controller, each given the panel itself. The
 * panel also sends arrow keys to its KeyDown handlers.
 */
using System;
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters;

namespace Evnevia.UI.Controls.DragDropControl
{
    public class DragDropControlPage : Panel, IDragDropControl
    {
        /// <summary>
        /// A new Guid is created for each instance. The setter can replace it, for example to match
        /// an existing Id.
        /// </summary>
        private Guid guidId = Guid.NewGuid();
        private bool bFocus =false;
        private DragDropControlAdapter adapter = null;
        private DragDropFunctionController functionController = null;
        private DragDropEventController eventController = null;
        
        public DragDropControlPage()
        {
            // The event controller subscribes to this panel's events as soon as it is constructed.
            adapter = new DragDropControlAdapter(this);
            eventController = new DragDropEventController(this);
            functionController = new DragDropFunctionController(this);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.AllowDrop = true;
        }
        
        /// <summary>
        /// 唯一的識別號碼
        /// </summary>
        public Guid Id
        {
            get { return guidId; }
            set { guidId = value; }
        }

        /// <summary>
        /// 取得或設定目前控制之Focus
        /// </summary>
        public bool IsFocus
        {
            get { return bFocus; }
            set { bFocus = value; }
        }

        /// <summary>
        /// 控制的使用功能介面
        /// </summary>
        public DragDropControlAdapter Adapter
        {
            get { return adapter; }
            set { adapter = value; }
        }


        public DragDropFunctionController FunctionController
        {
            get { return functionController; }
            set { functionController = value; }
        }


        public DragDropEventController EventController
        {
            get { return eventController; }
            set { eventController = value; }
        }



        /// <summary>
        /// The page does no cleanup of its own when it is deleted.
        /// </summary>
        public void OnDelete(object sender)
        { }

        #region virtual Protected Method
        /// <summary>
        /// Arrow keys normally go to dialog navigation, which moves focus between controls, and
        /// never reach KeyDown. This override raises OnKeyDown for them and returns true to mark
        /// them handled, so KeyDown subscribers can act on the focused control. Every other key
        /// follows the default handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    OnKeyDown(new KeyEventArgs(keyData));
                    return true;
            }
            return base.ProcessDialogKey(keyData);
        }
        #endregion
    }
}
