/*
 * Splits an e-mail address at '@' into its local part and domain. Both static methods return empty
 * strings for null or empty input, or when parsing throws, and log any exception instead of
 * rethrowing it.
 */
using System;
using System.Reflection;

using log4net;
using Common.LoggerHelper;
using Common.ExceptionHelper;
using Common.StringHelper;

namespace Evnevia.FolderMonitorManager.Helper
{
    public class EmailHelperUtils
    {
        #region Constructors and Destructor

        /// <summary>
        /// The private constructor keeps callers from creating an instance, so the class is used
        /// only through its static methods.
        /// </summary>
        private EmailHelperUtils()
        {
        }

        #endregion

        #region Public Methods and Operators

        public static void GetEmailIDAndDomain(string email, out string emailID, out string emailDomain)
        {
            try
            {
                // Both out parameters are set before any parsing so that every path ends with them
                // assigned. Input without '@' leaves them empty.
                emailID = string.Empty;
                emailDomain = string.Empty;

                if (!CheckNullEmptyString.IsNullEmptyString(email))
                {
                    string tmp = email;
                    // Split keeps every '@'-separated piece, but only the first two are used. For
                    // example, "a@b@c" gives emailID "a" and emailDomain "b".
                    string[] ss = tmp.Split(char.Parse("@"));
                    if (ss != null && ss.Length >= 2)
                    {
                        // Both parts are trimmed, so " joe @ host " yields "joe" and "host".
                        emailID = ss[0].Trim();
                        emailDomain = ss[1].Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                emailID = string.Empty;
                emailDomain = string.Empty;
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Unlike GetEmailIDAndDomain, this returns everything after the first '@', untrimmed. For
        /// example, "a@b@c" gives "b@c", and input with no '@' gives an empty string.
        /// </summary>
        public static string EmailDomainName(string email)
        {
            string emailDomainName = string.Empty;
            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(email))
                {
                    int pos = email.IndexOf("@");
                    if (pos >= 0)
                        emailDomainName = email.Substring(pos + 1);
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
                emailDomainName = string.Empty;
            }

            return emailDomainName;
        }

        #region Private Field

        /// <summary>
        /// Shared static logger, named after the declaring type, used by both methods' exception
        /// logging.
        /// </summary>
        private static ILog iLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #endregion

        #endregion
    }
}
