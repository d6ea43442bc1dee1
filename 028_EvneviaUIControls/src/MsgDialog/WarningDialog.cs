/*
 * Shows a warning with a single OK button through MessageBoxComponent.MsgBox and returns nothing.
 * A message comes in either as text or as an exception turned into text by
 * ExceptionMessageHelper.PrepareTracingExceptionMessage. Both reach one of the two three-argument
 * Show methods. There, a header that IsNullEmptyString accepts becomes 'Warning', and a non-null
 * owner window parents the box.
 */
using System;
using System.Windows.Forms;

using Common.StringHelper;
using Common.ExceptionHelper;

namespace Evnevia.UI.Controls.MsgDialog
{
    /// <summary>
    /// WarningDialog ¡C
    /// </summary>
    public class WarningDialog
    {
        private const string MessageHeader = "Warning";

        public static void Show(string message, string dialogHeader)
        {
            // Callers that leave out the header pass string.Empty and get 'Warning' from this
            // step.
            if (CheckNullEmptyString.IsNullEmptyString(dialogHeader))
                dialogHeader = MessageHeader;

            MessageBoxComponent.MsgBox.Show(message, MessageBoxComponent.DialogType.Error, dialogHeader, false, MessageBoxButtons.OK);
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
            // With a null owner, the call is handed to the ownerless overload, which repeats the
            // header default.
            if (owner != null)
            {
                if (CheckNullEmptyString.IsNullEmptyString(dialogHeader))
                    dialogHeader = MessageHeader;

                MessageBoxComponent.MsgBox.Show(owner, message, MessageBoxComponent.DialogType.Error, dialogHeader, false, MessageBoxButtons.OK);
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
