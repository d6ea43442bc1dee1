/*
 * Null and emptiness tests for objects and strings that also treat DBNull.Value as null. Some are
 * written as extension methods, and ref overloads can trim the string in place.
 */
using System;

namespace Common.StringHelper
{
	/// <summary>
	/// Summary description for CheckNullEmptyString.
	/// </summary>
	[Serializable]
	public static class CheckNullEmptyString
	{

        /// <summary>
        /// Extension on object; a call on an expression typed as string binds to the string
        /// overload below instead.
        /// </summary>
        public static bool IsNullEmptyString(this object arg)
        {
            try
            {
                // For objects the ToString() text decides emptiness, so 0 gives "0" and is not
                // empty, while DBNull.Value counts as empty.
                if (System.DBNull.Value.Equals(arg) || arg == null || String.Equals(arg.ToString(), String.Empty))
                    return true;

                if (arg.ToString().Length <= 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike IsNullEmptyString, an empty string is not null here.
        /// </summary>
        public static bool IsNullString(object arg)
        {
            try
            {
                if (System.DBNull.Value.Equals(arg) || arg == null)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                throw;
            }
        }


		public static bool IsNullEmptyString(this string arg)
		{
			try
			{
				if (arg == null || System.DBNull.Value.Equals(arg))
					return true;

				if (arg.Length <= 0)
					return true;

				return false;
			}
			catch (Exception ex)
			{
				throw;
			}
		}

        public static bool IsNullString(string arg)
        {
            try
            {
                if (arg == null || System.DBNull.Value.Equals(arg))
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Trims only non-empty input and only after the test, so "  " returns false and comes back
        /// as "".
        /// </summary>
        public static bool IsNullEmptyString(ref string arg, bool trimArg)
        {
            try
            {
                if (!IsNullEmptyString(arg))
                {
                    if (trimArg)
                        arg = arg.Trim();

                    return false;
                }
                else
                    return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Here "" is not null, so it returns false and stays "" after trimming.
        /// </summary>
        public static bool IsNullString(ref string arg, bool trimArg)
        {
            try
            {
                if (!IsNullString(arg))
                {
                    if (trimArg)
                        arg = arg.Trim();

                    return false;
                }
                else
                    return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
	}
}
