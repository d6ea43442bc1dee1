/*
 * Static helpers that show question prompts through MessageBoxComponent.MsgBox. The delete and
 * remove prompts build their text around the target name and turn the answer into a bool. The
 * other three return the DialogResult for the caller to test.
 */
using System.Windows.Forms;

namespace Evnevia.UI.Controls.MsgDialog
{
	/// <summary>
	/// ConfirmDialog 的摘要描述。
	/// </summary>
	public class ConfirmDialog
	{
		/// <summary>
		/// Returns true only for OK; Cancel or any other result gives false. With strTarget
		/// 'Report1' the text reads: Do you want to delete 'Report1'?
		/// </summary>
		public static bool ShowDelete(string strTarget)
		{
			string strMessage="Do you want to delete '"+strTarget+"'?";
			DialogResult r=MessageBoxComponent.MsgBox.Show(strMessage,MessageBoxComponent.DialogType.Question,"Delete",false,MessageBoxButtons.OKCancel);

			if (r==DialogResult.OK)
				return true;
			else
				return false;
		}

		public static bool ShowRemove(string strTarget)
		{
			string strMessage="Do you want to remove '"+strTarget+"'?";
			DialogResult r=MessageBoxComponent.MsgBox.Show(strMessage,MessageBoxComponent.DialogType.Question,"Remove",false,MessageBoxButtons.OKCancel);

			if (r==DialogResult.OK)
				return true;
			else
				return false;
		}

        /// <summary>
        /// Returns Yes, No or Cancel exactly as the message box reports it, and leaves each case to
        /// the caller.
        /// </summary>
        public static DialogResult ShowYesNoCancel(string strHeader, string strMessage)
        {
            DialogResult result = MessageBoxComponent.MsgBox.Show(strMessage, MessageBoxComponent.DialogType.Question, strHeader, false, MessageBoxButtons.YesNoCancel);

            return result;
        }

		public static DialogResult ShowOKCancel(string strHeader,string strMessage)
		{
			DialogResult result=MessageBoxComponent.MsgBox.Show(strMessage,MessageBoxComponent.DialogType.Question,strHeader,false,MessageBoxButtons.OKCancel);

			return result;
		}

		public static DialogResult ShowYesNo(string strHeader,string strMessage)
		{
			DialogResult result=MessageBoxComponent.MsgBox.Show(strMessage,MessageBoxComponent.DialogType.Question,strHeader,false,MessageBoxButtons.YesNo);

			return result;
		}
	}
}
