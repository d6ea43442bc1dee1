using System;
using System.Text;
using Common.StringHelper;

namespace Common.ExceptionHelper 
{
	/// <summary>
	/// Summary description for ExceptionMessageHelper.
	/// </summary>
	/// 
	[Serializable]
	public static class ExceptionMessageHelper
	{

		/// <summary>
		/// Produces the message, each inner message on its own tab-indented line, with the "Inner
		/// Exception:" header only before the first, then the outer stack trace. Inner stack traces
		/// are not included. Null gives an empty string.
		/// </summary>
		public static string PrepareTracingExceptionMessage (this Exception ex)
		{
			StringBuilder theSBuilder =  new StringBuilder(255);
			
			try
			{
				if( ex != null)
				{
					theSBuilder.Append( ex.Message ) ;

					Exception myInnerException = ex.InnerException;

					bool result = true;

					while (myInnerException != null)
					{
						theSBuilder.AppendFormat( "\r\n{0}\t{1}"
							,(result==true ? "Inner Exception: \r\n":string.Empty)
							,myInnerException.Message) ;
						
						if( result)
							result = false;

						// get the next inner exception below
						myInnerException = myInnerException.InnerException;
					}

					if( CheckNullEmptyString.IsNullEmptyString(ex.StackTrace) == false)
					{
						theSBuilder.AppendFormat("\r\nStack Trace: \r\n{0}\r\n", 
							ex.StackTrace) ;
					}
				}

			}
			catch
			{
			}

			return theSBuilder.ToString();
		}

		/// <summary>
		/// Produces the message of a NullReferenceException raised when the named instance is null
		/// inside the named procedure.
		/// </summary>
		public static string PrepareExceptionMessageNullReferenceExceptionInstance(string instanceName, string procName)
		{
			return String.Format("{0} - {1} is a null reference instance.", procName, instanceName);
		}

	}
}
