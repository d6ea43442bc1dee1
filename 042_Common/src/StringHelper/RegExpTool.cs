namespace Common.StringHelper
{
	/// <summary>
	/// A tool to validate URL and Email.
	/// </summary>
	public sealed class RegExpTool
	{
		#region "Constructors/Destructors" 

		/// <summary>
		/// Denote default constructor.
		/// </summary>
		private RegExpTool()
		{
		}
		
		#endregion//"Constructors/Destructors" 

		#region "Public Methods" 

		/// <summary>
		/// Validate URL.
		/// </summary>
		/// <param name="val">input value to be validated.</param>
		/// <returns>true if input value is valid, otherwise false.</returns>
		public static bool IsValidURL(string val)
		{
			System.Text.RegularExpressions.RegexOptions options;
			System.Text.RegularExpressions.Regex regex = null;

			try
			{
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(val))
				{
					options = System.Text.RegularExpressions.RegexOptions.None;
					// The pattern is anchored, so the whole text must be such an address,
					// and only http, https and ftp schemes are accepted.
					regex = new System.Text.RegularExpressions.Regex(@"\A(http|ftp|https):\/\/[\w\-_]+(\.[\w\-_]+)+([\w\-\.,@?^=%&amp;:/~\+#]*[\w\-\@?^=%&amp;/~\+#])?\z",options);
					return regex.IsMatch(val);
				}
				else return false;
			}//EndOfTry
			catch
			{
				throw;
			}//EndOfCatch
			finally
			{
				try
				{
					if (regex!=null)
					{
						regex = null;
					}//EndOfIf
				}//EndOfTry
				catch {}
			}//EndOfFinally
		}//EndOfProcedure - IsValidURL

		/// <summary>
		/// Validate EMail.
		/// </summary>
		/// <param name="val">input value to be validated.</param>
		/// <returns>true if input value is valid, otherwise false.</returns>
		public static bool IsValidEmail(string val)
		{
			System.Text.RegularExpressions.RegexOptions options;
			System.Text.RegularExpressions.Regex regex = null;

			try
			{
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(val))
				{
						options = System.Text.RegularExpressions.RegexOptions.None;
						// The pattern requires the whole text to be an e-mail, and accepts
						// top-level names of two or more letters.
						regex = new System.Text.RegularExpressions.Regex("\\A[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\\.[a-zA-Z]{2,}\\z",options);
						return regex.IsMatch(val);
				}//EndOfIf
				else 
					return false;
			}//EndOfTry
			catch
			{
				throw;
			}//EndOfCatch
			finally
			{
				try
				{
					if (regex!=null)
					{
						regex = null;
					}//EndOfIf
				}//EndOfTry
				catch {}
			}//EndOfFinally
		}//EndOfProcedure - IsValidEmail

		#endregion//"Public Methods" 
	}//End Of Class - RegExpTool
}
