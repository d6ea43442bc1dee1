using System;
using System.Reflection;

using Common.StringHelper;
using Common.LoggerHelper;

namespace Common.NetworkHelper
{
	#region ValidateUri
	/// <summary>
	/// uri address Validate class.
	/// </summary>
	[Serializable()]
	public sealed class ValidateUri
	{
		/// <summary>
		/// LoggerHelper for Catch(e.g. exception)
		/// </summary>
		private static log4net.ILog iLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private ValidateUri()
		{
		}

		/// <summary>
		/// IsValidUri
		/// Returns a boolean indicator denoting whether a URI string represents a valid URL.
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static bool IsValidUri(string val)
		{
			Uri uri = null;

			return IsValidUri(val, ref uri);
		}
		
		/// <summary>
		/// IsValidUri
		/// Returns a boolean indicator denoting whether a URI string represents a valid URL. 
		/// The ref parameter is returned to the user as a Uri type.
		/// </summary>
		/// <param name="val"></param>
		/// <param name="uri"></param>
		/// <returns></returns>
		public static bool IsValidUri(string val, ref Uri uri)
		{
			try
			{
				uri = new System.Uri(val);

				return true;
			}
			catch(UriFormatException)
			{                
				uri = null;
				
				return false;
			}
			catch(Exception ex)
			{
				// Errors other than a format error, such as a null string, are logged and
				// rethrown.
				Log4NetHelper.WriteExceptionLog(iLog, ex.Message, MethodBase.GetCurrentMethod().Name);

				throw;
			}
		}

		#region Destructor
		/// <summary>
		/// Destructor for the ValidateUri class
		/// </summary>
		~ValidateUri()
		{
			try
			{
				// Also clears the static logger shared by all instances, so static calls after any
				// finaliser runs log nothing.
				if (iLog != null)       
						iLog = null;
			}
			catch
			{
				/* do nothing, since this is a destructor */
			}
			finally 
			{
			}
		}
		#endregion
	}
	#endregion ValidateUri
}
