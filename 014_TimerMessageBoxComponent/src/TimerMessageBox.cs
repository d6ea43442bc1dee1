namespace TimerMessageBoxComponent
{
    using System.Windows.Forms;

    using log4net;

    /// <summary>
    /// This class provides a simple static interface for displaying a Timer form message box.
    /// this class can not be subclassed
    /// </summary>
    /// <remarks>
    /// The form is defined by a user when clicking on a popup window within a specified time period(waitInterval), 
    /// then it will use the configured output rule as default option. 
    /// </remarks>
    ///      
    public class TimerMessageBox
    {
        /// <summary>
        /// The private constructor keeps callers from creating instances, so all use goes through
        /// the static Show overloads.
        /// </summary>
        private TimerMessageBox()
        {
        }

        /// <summary>
        /// Displays a message box (TimerMessageBoxForm) and shows the dialog box
        /// </summary>
        /// <param name="message">The message the present</param>
        /// <returns>DialogResult showing which button was selected in the dialog box</returns>
        public static DialogResult Show(string message)
        {
            // Uses the form defaults: a 30 second wait, the "Message" title and "&Ok"/"&Cancel"
            // captions. ShowDialog blocks until the form closes, either by a button or by the
            // countdown.
            TimerMessageBoxForm messageForm = new TimerMessageBoxForm(message);
            return messageForm.ShowDialog();
        }

        /// <summary>
        /// Displays a message box (TimerMessageBoxForm) and shows the dialog box
        /// </summary>
        /// <param name="message">The message the present</param>
        /// <param name="messageboxCaption">Specifies the text to display in the title bar of the message form box</param>
        /// <param name="messageTitleCaption">Specifies the text to be display as title of the message content</param>
        /// <returns>DialogResult showing which button was selected in the dialog box</returns>
        public static DialogResult Show(string message, string messageboxCaption, string messageTitleCaption)
        {
            TimerMessageBoxForm messageForm = new TimerMessageBoxForm(message, messageboxCaption, messageTitleCaption);
            return messageForm.ShowDialog();
        }

        /// <summary>
        /// Displays a message box (TimerMessageBoxForm) and shows the dialog box
        /// </summary>
        /// <param name="message">The message the present</param>
        /// <param name="messageboxCaption">Specifies the text to display in the title bar of the message form box</param>
        /// <param name="messageTitleCaption">Specifies the text to be display as title of the message content</param>
        /// <param name="waitInterval">Specifies the time quage(sec) which it will close the message box automatically</param>
        /// <returns>DialogResult showing which button was selected in the dialog box</returns>
        public static DialogResult Show(string message, string messageboxCaption, string messageTitleCaption, int waitInterval)
        {
            // A waitInterval of zero or less is ignored and the 30 second default stays.
            TimerMessageBoxForm messageForm = new TimerMessageBoxForm(message, messageboxCaption, messageTitleCaption, waitInterval);
            return messageForm.ShowDialog();
        }

        /// <summary>
        /// Null or empty button captions keep the designer texts. The result is OK when the user
        /// presses OK or when the wait time runs out, and Cancel only when Cancel is pressed.
        /// </summary>
        public static DialogResult Show(string message, string messageboxCaption, string messageTitleCaption, int waitInterval, string okButtonCaption, string cancelButtonCaption)
        {
            TimerMessageBoxForm messageForm = new TimerMessageBoxForm(message, messageboxCaption, messageTitleCaption, waitInterval, okButtonCaption, cancelButtonCaption);
            return messageForm.ShowDialog();
        }

        /// <summary>
        /// log4net class
        /// </summary>
        private static readonly ILog iLog = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    
    }
}
