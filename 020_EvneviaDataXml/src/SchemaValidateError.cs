/*
 * Holds one schema validation message together with its line number and line position.
 * ValidateData in SchemaStructure exposes a list of validation errors.
 */
namespace Evnevia.Data.Xml
{
	public class SchemaValidateError
	{
		#region Class Members

		private string	strMessage		= string.Empty;
		private int		iLineNumber		= 0;
		private int		iLinePosition	= 0;

		#endregion

		#region Class Construction

		/// <summary>
		/// All three values are set here, but the properties below can still change them later.
		/// </summary>
		public SchemaValidateError(string strMessage, int iLineNumber, int iLinePosition)
		{
			this.strMessage		= strMessage;
			this.iLineNumber	= iLineNumber;
			this.iLinePosition	= iLinePosition;
		}

		#endregion

		public string Message
		{
			get { return strMessage; }
			set	{ strMessage = value; }
		}

		public int LineNumber
		{
			get { return iLineNumber; }
			set	{ iLineNumber = value; }
		}

		public int LinePosition
		{
			get { return iLinePosition; }
			set	{ iLinePosition = value; }
		}
	}
}
