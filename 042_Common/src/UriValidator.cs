using System;

namespace Common
{
	namespace StringHelper
	{
		/// <summary>
		/// provides some function to check whether it is Uri or not.
		/// </summary>
		public class UriValidator
		{
			private UriValidator()
			{
			}

			#region interface
			/// <summary>
			/// check whether it is Uri or not
			/// </summary>
			/// <param name="val">value to validated</param>
			/// <returns>true or false</returns>
			public static bool IsValidUri(string val)
			{
				Uri Addr = null;
				return(IsValidUri(val, out Addr));
			}


			/// <summary>
			/// check whether it is Uri or not
			/// </summary>
			/// <param name="val">value to be validated</param>
			/// <param name="uri">Uri format value</param>
			/// <returns>true or false</returns>
			public static bool IsValidUri(string val, out Uri uri)
			{
				try
				{
					// Only a relative or malformed string gives false. A null val raises
					// ArgumentNullException, which is rethrown.
					uri = new Uri(val);
					return true;
				}
					//which thrown when a string being parsed contains an incorrectly formatted URI
				catch(UriFormatException)
				{
					uri = null;
					return false;
				}
				catch(Exception)
				{
					throw;
				}
			}
			#endregion //interface
		}
	}
}
