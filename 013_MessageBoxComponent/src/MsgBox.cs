/*
 * Builds a MessageBoxForm from the caller's arguments, shows it modally and returns the
 * DialogResult the form closes with. Every Show overload calls the MessageBoxForm constructor
 * whose parameters match its own and hands the new form to ShowMessageForm, which does the actual
 * display. The first group of overloads passes a null owner. The second group forwards the
 * caller's IWin32Window, so the dialog is owned by that window. Timing is given either as a bool
 * enableTimer or an int waitInterval, and both reach the form unchanged. The class keeps only a
 * static logger and no per-call state, so calls need no particular order.
 */
using log4net;
using System.Reflection;
using System.Windows.Forms;

namespace MessageBoxComponent
{
    public class MsgBox
    {
        #region Private Data member(s)

        /// <summary>
        /// The logger is keyed on the declaring type found through reflection, so it is named after
        /// MsgBox without the type being written out.
        /// </summary>
        private static ILog iLog = LogManager.GetLogger(
            MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// Instances cannot be created; every use goes through the static Show methods.
        /// </summary>
        private MsgBox()
        {
            // Non Visible
        }

        #region Constructors

        /// <summary>
        /// Only the message is given; every other setting comes from the single-argument
        /// MessageBoxForm constructor, and the dialog has no owner.
        /// </summary>
        public static DialogResult Show(string message)
        {
            // The form is built before ShowMessageForm runs its null check, so an exception from
            // the constructor reaches the caller instead of producing DialogResult.None.
            MessageBoxForm tmf = new MessageBoxForm(message);
            return ShowMessageForm(null, tmf);
        }

        public static DialogResult Show(string message, DialogType dtype)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype);
            return ShowMessageForm(null, tmf);
        }

        public static DialogResult Show(string message,
            DialogType dtype, string messageboxCaption)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption);
            return ShowMessageForm(null, tmf);
        }

        /// <summary>
        /// The enableTimer and waitInterval overloads differ only in which MessageBoxForm
        /// constructor receives the value. C# overload resolution picks by argument type: Show(m,
        /// t, c, 10) binds to the int overload and Show(m, t, c, true) to the bool one.
        /// </summary>
        public static DialogResult Show(string message, DialogType dtype,
            string messageboxCaption, bool enableTimer)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, enableTimer);
            return ShowMessageForm(null, tmf);
        }

        public static DialogResult Show(string message, DialogType dtype,
            string messageboxCaption, int waitInterval)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, waitInterval);
            return ShowMessageForm(null, tmf);
        }

        public static DialogResult Show(string message, DialogType dtype,
            string messageboxCaption, bool enableTimer, 
            MessageBoxButtons btns)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, enableTimer, btns);
            return ShowMessageForm(null, tmf);
        }

        public static DialogResult Show(string message, DialogType dtype, 
            string messageboxCaption, int waitInterval, 
            MessageBoxButtons btns)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, waitInterval, btns);
            return ShowMessageForm(null, tmf);
        }

        /// <summary>
        /// tmrButton is forwarded as given. TimerButton.Nil is the enum's zero value, so
        /// default(TimerButton) arrives as Nil.
        /// </summary>
        public static DialogResult Show(string message, DialogType dtype,
            string messageboxCaption, int waitInterval, MessageBoxButtons btns,
            TimerButton tmrButton)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, waitInterval, btns, tmrButton);
            return ShowMessageForm(null, tmf);
        }

        public static DialogResult Show(string message, DialogType dtype,
            string messageboxCaption, bool enableTimer, MessageBoxButtons btns,
            TimerButton tmrButton)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, enableTimer, btns, tmrButton);
            return ShowMessageForm(null, tmf);
        }

        /// <summary>
        /// buttonsCaption is forwarded without any check of its null state or of its length against
        /// btns.
        /// </summary>
        public static DialogResult Show(string message, DialogType dtype,
            string messageboxCaption, int waitInterval, MessageBoxButtons btns,
            TimerButton tmrButton, string[] buttonsCaption)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, waitInterval, btns, tmrButton,
                buttonsCaption);
            return ShowMessageForm(null, tmf);
        }

        public static DialogResult Show(string message, DialogType dtype,
            string messageboxCaption, bool enableTimer, MessageBoxButtons btns,
            TimerButton tmrButton, string[] buttonsCaption)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, enableTimer, btns, tmrButton,
                buttonsCaption);
            return ShowMessageForm(null, tmf);
        }

        #endregion

        #region Owner Windows constructors

        /// <summary>
        /// Each owner overload mirrors an ownerless one above and differs only in forwarding owner.
        /// Passing a null owner gives the same result as the ownerless overload, because
        /// ShowMessageForm then calls ShowDialog() with no argument.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string message)
        {
            MessageBoxForm tmf = new MessageBoxForm(message);
            return ShowMessageForm(owner, tmf);
        }

        public static DialogResult Show(IWin32Window owner, string message,
            DialogType dtype)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype);
            return ShowMessageForm(owner, tmf);
        }

        public static DialogResult Show(IWin32Window owner, string message,
            DialogType dtype, string messageboxCaption)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption);
            return ShowMessageForm(owner, tmf);
        }

        public static DialogResult Show(IWin32Window owner, string message,
            DialogType dtype, string messageboxCaption, bool enableTimer)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, enableTimer);
            return ShowMessageForm(owner, tmf);
        }

        public static DialogResult Show(IWin32Window owner, string message,
            DialogType dtype, string messageboxCaption, int waitInterval)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, waitInterval);
            return ShowMessageForm(owner, tmf);
        }

        public static DialogResult Show(IWin32Window owner, string message,
            DialogType dtype, string messageboxCaption, bool enableTimer,
            MessageBoxButtons btns)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, enableTimer, btns);
            return ShowMessageForm(owner, tmf);
        }

        public static DialogResult Show(IWin32Window owner, string message,
            DialogType dtype, string messageboxCaption, int waitInterval,
            MessageBoxButtons btns)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, waitInterval, btns);
            return ShowMessageForm(owner, tmf);
        }

        public static DialogResult Show(IWin32Window owner, string message,
            DialogType dtype, string messageboxCaption, int waitInterval,
            MessageBoxButtons btns, TimerButton tmrButton)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, waitInterval, btns, tmrButton);
            return ShowMessageForm(owner, tmf);
        }

        public static DialogResult Show(IWin32Window owner, string message,
            DialogType dtype, string messageboxCaption, bool enableTimer, 
            MessageBoxButtons btns, TimerButton tmrButton)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, enableTimer, btns, tmrButton);
            return ShowMessageForm(owner, tmf);
        }

        public static DialogResult Show(IWin32Window owner, string message,
            DialogType dtype, string messageboxCaption, int waitInterval,
            MessageBoxButtons btns, TimerButton tmrButton, 
            string[] buttonsCaption)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, waitInterval, btns, tmrButton,
                buttonsCaption);
            return ShowMessageForm(owner, tmf);
        }

        public static DialogResult Show(IWin32Window owner, string message,
            DialogType dtype, string messageboxCaption, bool enableTimer,
            MessageBoxButtons btns, TimerButton tmrButton, 
            string[] buttonsCaption)
        {
            MessageBoxForm tmf = new MessageBoxForm(message, dtype,
                messageboxCaption, enableTimer, btns, tmrButton, 
                buttonsCaption);
            return ShowMessageForm(owner, tmf);
        }

        #endregion

        /// <summary>
        /// Shows the form modally and returns its result; ShowDialog blocks until the form closes.
        /// The nested ifs have no braces, so the else binds to the inner if. A null form skips both
        /// calls and returns None; a non-null form with a null owner uses the parameterless
        /// ShowDialog.
        /// </summary>
        protected static DialogResult ShowMessageForm(IWin32Window owner,
            MessageBoxForm tmf)
        {
            DialogResult dr = DialogResult.None;

            if (tmf != null)
                if (owner != null)
                    dr = tmf.ShowDialog(owner);
                else
                    dr = tmf.ShowDialog();

            return dr;
        }
    }
}
