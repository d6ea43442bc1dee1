/*
 * Pairs one message with its ValidationType, which stays Nil until a caller sets it.
 */
namespace MineNor.IntegrityValidation
{
	public class ValidationItem
	{
		private string mMsg = string.Empty;
		private ValidationType mVType = ValidationType.Nil;

		public ValidationItem()
		{
		}

		public string Message
		{
			get { return mMsg;}
			set { mMsg = value; }
		}

		public ValidationType ValidationType
		{
			get { return mVType; }
			set { mVType = value; }
		}

	}
}
