/*
 * Holds one schema validation message with the line number and position it refers to; the values
 * are stored as given, lines default to 0, and IntegrityValidator copies only Message into its own
 * list.
 */
namespace MineNor.IntegrityValidation
{
	public class SchemaValidateError
	{
		#region Private Variables

		private string strMessage = string.Empty;
		private int iLineNumber = 0;
		private int iLinePosition = 0;

		#endregion

		#region Public Methods

		public SchemaValidateError(string strMessage, int iLineNumber, int iLinePosition)
		{
			this.strMessage = strMessage;
			this.iLineNumber = iLineNumber;
			this.iLinePosition = iLinePosition;
		}

		#endregion


		#region Public Properties

		public string Message
		{
			get 
			{
				return strMessage;
			}
			set 
			{
				strMessage = value;
			}
		}

		public int LineNumber
		{
			get 
			{
				return iLineNumber;
			}
			set 
			{
				iLineNumber = value;
			}
		}

		public int LinePosition
		{
			get 
			{
				return iLinePosition;
			}
			set 
			{
				iLinePosition = value;
			}
		}

		#endregion
	}
}
