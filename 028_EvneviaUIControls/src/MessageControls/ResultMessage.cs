/*
 * Holds one validation result: the object it concerns, a source label and a description, each
 * readable and writable through a property with no checks.
 */
namespace Evnevia.UI.Controls.MessageControls
{
	/// <summary>
	/// Summary description for ResultMessage.
	/// </summary>
	public class ResultMessage
	{
		/// <summary>
		/// The parameterless constructor leaves these defaults: a null object and empty source and
		/// description strings.
		/// </summary>
		private object resultObject = null;
		private string resultSource = string.Empty;
		private string resultDescription = string.Empty;

		public ResultMessage()
		{
		}

        /// <summary>
        /// Stores the arguments as given, with no null checks.
        /// </summary>
        public ResultMessage(object resultObject, string resultSource, string resultDescription)
        {
            this.resultObject = resultObject;
            this.resultSource = resultSource;
            this.resultDescription = resultDescription;
        }
    
        public object ResultObject
        {
            get { return this.resultObject; }
            set { this.resultObject = value; }
        }

        public string ResultSource
        {
            get { return this.resultSource; }
            set { this.resultSource = value; }
        }

        public string ResultDescription
        {
            get { return this.resultDescription; }
            set { this.resultDescription = value; }
        }

    }
}
