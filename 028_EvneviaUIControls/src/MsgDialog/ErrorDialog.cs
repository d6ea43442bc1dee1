/*
 * Shows an error message with only an OK button through MessageBoxComponent.MsgBox. Every overload
 * ends in one of the two three-argument Show methods. The exception overloads first turn the
 * exception into text with ExceptionMessageHelper.PrepareTracingExceptionMessage, and a header for
 * which IsNullEmptyString holds is replaced by 'Error'. The owner overloads show the box over the
 * given window and fall back to the ownerless form when the owner is null.
 */
using System;
using System.Windows.Forms;

using Common.StringHelper;
using Common.ExceptionHelper;

namespace Evnevia.UI.Controls.MsgDialog
{
    /// <summary>
    /// ErrorDialog ¡C
    /// </summary>
    public class ErrorDialog
    {
        private const string ErrorMessageHeader = "Error";

        public static void Show(string message, string dialogHeader)
        {
            // The shorter overloads pass string.Empty here and rely on this step to supply the
            // header 'Error'.
            if (CheckNullEmptyString.IsNullEmptyString(dialogHeader))
                dialogHeader = ErrorMessageHeader;

            MessageBoxComponent.MsgBox.Show(message, MessageBoxComponent.DialogType.Warning, dialogHeader, false, MessageBoxButtons.OK);
        }

        public static void Show(string message)
        {
            Show(message, string.Empty);
        }

        public static void Show(Exception ex)
        {
            Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), string.Empty);
        }

        public static void Show(Exception ex, string dialogHeader)
        {
            Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), dialogHeader);
        }

        public static void Show(IWin32Window owner, string message, string dialogHeader)
        {
            // A null owner is not passed on. The ownerless overload shows the box and applies the
            // same default header.
            if (owner != null)
            {
                if (CheckNullEmptyString.IsNullEmptyString(dialogHeader))
                    dialogHeader = ErrorMessageHeader;

                MessageBoxComponent.MsgBox.Show(owner, message, MessageBoxComponent.DialogType.Warning, dialogHeader, false, MessageBoxButtons.OK);
            }
            else
                Show(message, dialogHeader);
        }

        public static void Show(IWin32Window owner, string message)
        {
            Show(owner, message, string.Empty);
        }

        public static void Show(IWin32Window owner, Exception ex)
        {
            Show(owner, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), string.Empty);
        }

        public static void Show(IWin32Window owner, Exception ex, string dialogHeader)
        {
            Show(owner, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), dialogHeader);
        }
    }
}
