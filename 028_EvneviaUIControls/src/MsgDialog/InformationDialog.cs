/*
 * Shows an informational message with an OK button through MessageBoxComponent.MsgBox and returns
 * nothing. The exception overloads convert the exception with
 * ExceptionMessageHelper.PrepareTracingExceptionMessage. Every path ends in one of the two
 * three-argument Show methods, where a header that IsNullEmptyString accepts becomes
 * 'Information'. The owner overloads show the box over the given window and use the ownerless form
 * when the owner is null.
 */
using System;
using System.Windows.Forms;

using Common.StringHelper;
using Common.ExceptionHelper;

namespace Evnevia.UI.Controls.MsgDialog
{
    /// <summary>
    /// InformationDialog ¡C
    /// </summary>
    public class InformationDialog
    {
        private const string MessageHeader = "Information";

        public static void Show(string message, string dialogHeader)
        {
            // The shorter overloads pass string.Empty, which leaves the header to this default.
            if (CheckNullEmptyString.IsNullEmptyString(dialogHeader))
                dialogHeader = MessageHeader;

            MessageBoxComponent.MsgBox.Show(message, MessageBoxComponent.DialogType.Question, dialogHeader, false, MessageBoxButtons.OK);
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
            // The owner is tested for null before the header default is applied. A null owner goes
            // to the ownerless overload, which applies the default itself.
            if (owner != null)
            {
                if (CheckNullEmptyString.IsNullEmptyString(dialogHeader))
                    dialogHeader = MessageHeader;

                MessageBoxComponent.MsgBox.Show(owner, message, MessageBoxComponent.DialogType.Question, dialogHeader, false, MessageBoxButtons.OK);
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
