#region NameSpace
using System.Text;
using Common.LoggerHelper;
#endregion //NameSpace

namespace Common
{
	namespace StringHelper
	{
		/// <summary>
		/// Replicates the given string a given number of times.
		/// </summary>
		public sealed class StringReplicator
		{
			#region Construction & destruction
			/// <summary>
			/// constructor
			/// </summary>
			private StringReplicator()
			{
			}
			#endregion

			#region Logger module
			private static log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
			#endregion

			#region static method
			/// <summary>
			/// Returns a string built by repeating the given replication string the number 
			/// of times specified by <paramref>replicateTimes</paramref>.
			/// </summary>
			/// <param name="val">The string to repeat.</param>
			/// <param name="replicateTimes">The number of times to repeat the string.</param>
			/// <returns>
			/// A string consisting of the given replication string repeated the specified 
			/// number of times.
			/// </returns>
			public static string Replicate(string val, int replicateTimes)
			{
				// Appends val replicateTimes times. A null val or a count of zero or less returns
				// an empty string. A large count can exhaust memory.
				StringBuilder sbText = new StringBuilder(255);
				try
				{
					if (!StringHelper.CheckNullEmptyString.IsNullString(val) && replicateTimes>0)
					{
						for (int i=0;i<replicateTimes;i++)
							sbText.Append(val);
					}
					return sbText.ToString();
				}
				catch
				{
					throw;
				}
			}
			#endregion //static method
		}
	}
}
