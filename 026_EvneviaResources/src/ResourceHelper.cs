/*
 * Looks up strings by key in embedded resources of the executing assembly, either from one fixed
 * message resource or from a resource named by the caller, and can format them with arguments.
 * Lookups return an empty string instead of throwing, and the formatting methods pass their result
 * to String.Format.
 */
using Common.StringHelper;
using System;

namespace Evnevia.Resources
{
    /// <summary>
    /// Klasa pomocnicza dla plików zasobów
    /// </summary>
    public class ResourceHelper
    {
        #region public static methods

        public static string GetMessage(string msgid)
        {
            string msg_resource = string.Empty;

            // A null or empty key skips the lookup and returns the empty string.
            if (!CheckNullEmptyString.IsNullEmptyString(msgid))
            {
                try
                {
                    // A new ResourceManager is built on every call, and a missing key makes
                    // GetString return null, not empty.
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("Evnevia.Resources.Resources.Messages", System.Reflection.Assembly.GetExecutingAssembly());

                    //dostęp do informacji
                    msg_resource = manager.GetString(msgid);

                }
                catch
                {
                    msg_resource = string.Empty;
                }
            }

            return msg_resource;
        }

        public static string GetString(string resource_name, string msgid)
        {
            string msg_resource = string.Empty;

            if (!CheckNullEmptyString.IsNullEmptyString(resource_name)
                && !CheckNullEmptyString.IsNullEmptyString(msgid))
            {
                try
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager(resource_name, System.Reflection.Assembly.GetExecutingAssembly());

                    //dostęp do informacji
                    msg_resource = manager.GetString(msgid);
                }
                catch
                {
                    msg_resource = string.Empty;
                }
            }

            return msg_resource;
        }

        public static string GetFormattedMessage(string msgid, params object[] list)
        {          
            // The coalescing covers a missing key, but String.Format errors, such as a placeholder
            // index beyond the arguments, are not caught here.
            return String.Format(GetMessage(msgid) ?? string.Empty, list);
        }

        public static string GetFormattedString(string resource_name, string msgid, params object[] list)
        {
           return String.Format(GetString(resource_name,msgid) ?? string.Empty, list);
        }

        #endregion
    }
}
