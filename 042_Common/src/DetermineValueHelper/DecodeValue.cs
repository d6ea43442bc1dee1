using System;
using Common.NumericHelper;
using Common.LoggerHelper;
using log4net;
using log4net.Config;
using System.Reflection;
using System.Globalization;

namespace Common.DetermineValueHelper
{
	/// <summary>
	/// Summary description for DecodeValue.
	/// </summary>
	[Serializable]
	public class DecodeValue
 	{
		private static ILog iLog = LogManager.GetLogger (MethodBase.GetCurrentMethod().DeclaringType);
		private DecodeValue()
		{
		}
		#region Compare function / procedure
        
		/// <summary>
		/// Compare two values and returns final value
		/// </summary>
		/// <param name="args">An array of Objects param arguments</param>
		/// <returns>Return an object</returns>
		/// <remarks>
		/// Example that found in MSDN library for decode value:
		/// In sample for integer test (Note ,2 variable arguments
		/// have same value therefore ''Three'' will not be return) , and , for string ascii char compare 'a' and "A" the result will be "SMALL case 'a'" . It is case sensitive.
		/// 
		/// string strOut;
 		/// int i=2;
 		/// if (i==0)
 		/// {
 		/// 	strOut=DecodeValue("Zero","One",0,"Zero", 2,"Two",2,"Three",4,"Four",5,"Five","Value Other"  );
 		/// }
 		/// 
 		/// if (i==0)
 		/// {
 		/// 	strOut=DecodeValue("SMALL CAPS a","a","A","Z"  );
 		/// }
 		/// 
 		/// </remarks>
		public static object Decode(params object[] args)
		{
			try
			{
				// An empty array fails here, but a null params array fails earlier on args.Length;
				// both are logged and rethrown.
				if (args.Length == 0)
					throw new NullReferenceException("Empty Parameter Arguments Value !");
				else
				{
					int intVal=0;
					int intRemainder=0;
					object theVal = null;

					if (args.Length >1)
					{
						// Prepare Compare Result

						for (int i=1; i <= args.Length-1; i=i+2)
						{
							if( args[i] != null && args[0] != null && args[i].GetType().Equals(args[0].GetType()) &&
								(System.Object.Equals(args[0],args[i]) == true) )
							{
								// When a match is the last argument it has no paired result, so
								// the matched value itself is returned.
								if ( i+1 < args.Length)		// Return function array value will not out of bound
									theVal = args[i+1];
								else
									theVal = args[i];		// else return current argument value
								
								break;
							}
						}

						if (theVal == null)
							// Prepare Return Result
						{
							// With no match, an even count means the last argument is a default.
							// For (key,m1,r1,default), 4 / 2 leaves remainder 0 and gives default;
							// for (key,m1,r1), 3 leaves remainder 1 and gives null.
							intVal = System.Math.DivRem(args.Length,2,out intRemainder);
							if (intRemainder == 0)
							{
								// A matched pair whose result is null also lands here, so it is
								// replaced by the trailing default.
								if (theVal == null)
									theVal = args[args.Length-1];
							}
							else
								theVal = null;
						}
					}
					else
						theVal = args[0];

					return theVal;
				}
			}
			catch (Exception ex)
			{
				if (iLog != null)
					iLog.Error( ex.Message ) ;

				throw;
			}
		}

		/// <summary>
		/// A null decode result gives an empty string rather than null.
		/// </summary>
		public static string DecodeString(params object[] args)
		{
			string strDecodeValue = string.Empty;
			object objArgs = null;

			try
			{
				objArgs = Decode(args);

				if (objArgs != null)
					strDecodeValue = objArgs.ToString();

				return strDecodeValue;
			}
			catch( Exception )
			{
				throw;
			}

		}

		public static int DecodeInteger(params object[] args)
		{
			int intDecodeValue = 0;
			object objArgs = null;

			try
			{
				objArgs = Decode(args);

				if (objArgs != null)
				{
					// Non-numeric results give 0 rather than an exception; exceptions from Decode
					// still pass through.
					if (CheckNumeric.IsNumeric(objArgs))
						intDecodeValue = Convert.ToInt32(objArgs);
				}

				return intDecodeValue;
			}
			catch
			{
				throw;
			}

		}

		public static double DecodeDouble(params object[] args)
		{
			double dblDecodeValue = 0;
			object objArgs = null;

			try
			{
				objArgs = Decode(args);

				if (objArgs != null)
				{
					if (CheckNumeric.IsNumeric(objArgs))
						dblDecodeValue = Convert.ToDouble(objArgs);
				}


				return dblDecodeValue;
			}
			catch
			{
				throw;
			}

		}

		public static float DecodeFloat(params object[] args)
		{
			float fltDecodeValue = 0f;
			object objArgs = null;

			try
			{
				objArgs = Decode(args);

				if (objArgs != null)
				{	
					// Parses the text in the current culture with currency, thousands separators
					// and parentheses allowed, so "(1,5)" means -1.5 in a comma-decimal culture.
					if (CheckNumeric.IsNumeric(objArgs))
						fltDecodeValue = float.Parse (objArgs.ToString(),NumberStyles.Float | NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol | NumberStyles.AllowParentheses);
				}


				return fltDecodeValue ;
			}
			catch
			{
				throw;
			}

		}

		public static DateTime DecodeDateTime(params object[] args)
		{
			DateTime dteDecodeValue = DateTime.MinValue;
			object objArgs = null;

			try
			{
				objArgs = Decode(args);

				if (objArgs != null)
				{
					// Only an actual DateTime is accepted; date strings give MinValue. The value
					// is round-tripped through text in the current culture, which drops sub-second
					// precision.
					if (objArgs is DateTime)
						dteDecodeValue = DateTime.Parse(objArgs.ToString(),CultureInfo.CurrentCulture,DateTimeStyles.NoCurrentDateDefault);
				}

				return dteDecodeValue ;
			}
			catch
			{
				throw;
			}

		}
		
		public static decimal DecodeDecimal(params object[] args)
		{
			decimal decDecodeValue = 0;
			object objArgs = null;

			try
			{
				objArgs = Decode(args);

				if (objArgs != null)
				{	
					if (objArgs is System.Decimal || CheckNumeric.IsNumeric(objArgs))
						decDecodeValue = Convert.ToDecimal(objArgs) ;
				}


				return decDecodeValue ;
			}
			catch
			{
				throw;
			}

		}

		/// <summary>
		/// Only a real Boolean counts; strings such as "true" give false.
		/// </summary>
		public static bool DecodeBoolean(params object[] Args)
		{
			bool blnDecodeValue = false;
			object objArgs;

			try
			{
				objArgs = Decode(Args);

				if (objArgs != null)
				{	
					if (objArgs is System.Boolean)
						blnDecodeValue = System.Convert.ToBoolean(objArgs);
				}

				return blnDecodeValue ;
			}
			catch(Exception )
			{
				throw;
			}
		}

		#endregion
		#region Destructors
		~DecodeValue()
		{
			try
			{
				try
				{
					if(iLog!= null)
						iLog = null;
				}
				catch
				{}
			}
			finally
			{}
		}
		#endregion
	}
}
