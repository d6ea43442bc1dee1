/*
 * Asks a yes-or-no question through MessageBoxComponent.MsgBox and returns the DialogResult for
 * the caller to compare with Yes or No. The overloads follow the same pattern as the other dialog
 * helpers. An exception becomes text through
 * ExceptionMessageHelper.PrepareTracingExceptionMessage, a header that IsNullEmptyString accepts
 * is set to 'Question', and an owner window is used only when one is given.
 */
using System;
using System.Windows.Forms;

using Common.StringHelper;
using Common.ExceptionHelper;

namespace Evnevia.UI.Controls.MsgDialog
{
    /// <summary>
    /// QuestionYesNoDialog ¡C
    /// </summary>
    public class QuestionYesNoDialog
    {
        private const string MessageHeader = "Question";

        /// <summary>
        /// The value returned comes straight from the message box; no answer is mapped or defaulted
        /// here.
        /// </summary>
        public static DialogResult Show(string message, string dialogHeader)
        {
            if (CheckNullEmptyString.IsNullEmptyString(dialogHeader))
                dialogHeader = MessageHeader;

            return MessageBoxComponent.MsgBox.Show(message, MessageBoxComponent.DialogType.Question, dialogHeader, false, MessageBoxButtons.YesNo);
        }

        public static DialogResult Show(string message)
        {
            return Show(message, string.Empty);
        }

        public static DialogResult Show(Exception ex)
        {
            return Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), string.Empty);
        }

        public static DialogResult Show(Exception ex, string dialogHeader)
        {
            return Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), dialogHeader);
        }

        public static DialogResult Show(IWin32Window owner, string message, string dialogHeader)
        {
            // A null owner drops to the ownerless overload, and that overload's result is returned
            // unchanged.
            if (owner != null)
            {
                if (CheckNullEmptyString.IsNullEmptyString(dialogHeader))
                    dialogHeader = MessageHeader;

                return MessageBoxComponent.MsgBox.Show(owner, message, MessageBoxComponent.DialogType.Question, dialogHeader, false, MessageBoxButtons.YesNo);
            }
            else
                return Show(message, dialogHeader);
        }

        public static DialogResult Show(IWin32Window owner, string message)
        {
            return Show(owner, message, string.Empty);
        }

        public static DialogResult Show(IWin32Window owner, Exception ex)
        {
            return Show(owner, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), string.Empty);
        }

        public static DialogResult Show(IWin32Window owner, Exception ex, string dialogHeader)
        {
            return Show(owner, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), dialogHeader);
        }
    }
}
