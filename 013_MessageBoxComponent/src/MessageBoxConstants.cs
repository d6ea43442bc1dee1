/*
 * Declares the dialog kinds and timer-button choices that MsgBox passes to the message box form,
 * plus default button captions.
 */
namespace MessageBoxComponent
{
    public enum DialogType
    {
        Nil = 0,
        Question = 1,
        Warning = 2,
        Error = 3,
        Information = 4
    }

    public enum TimerButton
    {
        Nil = 0,
        Yes = 1,
        No = 2,
        OK = 3,
        Cancel = 4,
        Abort = 5,
        Retry = 6,
    }

    public sealed class MsgBoxConstants
    {
        /// <summary>
        /// The ampersand before each caption makes the following letter the button's Alt-key
        /// mnemonic when the string is used as a WinForms control's Text.
        /// </summary>
        public const string OkButtonCaption = "&Ok";
        public const string CancelButtonCaption = "&Cancel";
        public const string YesButtonCaption = "&Yes";
        public const string NoButtonCaption = "&No";
        public const string AbortButtonCaption = "&Abort";
        public const string RetryButtonCaption = "&Retry";
        public const string IgnoreButtonCaption = "&Ignore";

        private MsgBoxConstants()
        { }
    }
}
