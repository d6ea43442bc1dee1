/*
 * Builds and splits hierarchical value-object keys whose segments are joined with '~'.
 * ConstructVOKeyValue joins a parent key and a child key, DisassembleVOKey splits a key into all
 * its segments, and DisassembleVOParentAndChildKey takes the last segment as the child and rejoins
 * the rest as the parent.
 */
using System;
using System.Text;
using System.Reflection;

using Common.StringHelper;
using Common.FileHelper;


using log4net;


namespace DisseminateValidationManager.ValueObjects
{
    public sealed class ValidationValueObjectHelper
    {
        private static ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private ValidationValueObjectHelper()
        {
            
        }

        /// <summary>
        /// Empty parts are dropped along with their separator: (A, B) gives A~B, (A, empty) gives
        /// A, (empty, B) gives B, and two empty parts give an empty string.
        /// </summary>
        public static string ConstructVOKeyValue(string parentKey, string currentItemKey)
        {
            StringBuilder sb = new StringBuilder(255);

            if (!CheckNullEmptyString.IsNullEmptyString(parentKey)) sb.Append(parentKey);
            if (!CheckNullEmptyString.IsNullEmptyString(currentItemKey))
            {
                if (sb.Length > 0) sb.Append("~");
                sb.Append(currentItemKey);
            }


            return sb.ToString();

        }


        /// <summary>
        /// Returns null rather than an empty array for a null or empty key.
        /// </summary>
        public static string[] DisassembleVOKey(string keyValue)
        {
            string[] subKeyList = null;
            if (!CheckNullEmptyString.IsNullEmptyString(keyValue)) subKeyList = keyValue.Split('~');

            return subKeyList;
        }

        /// <summary>
        /// For A~B~C the child is C and the parent is A~B; a single segment C gives an empty parent
        /// and child C; an empty key leaves both outputs empty.
        /// </summary>
        public static void DisassembleVOParentAndChildKey(string keyValue, out string parentKey, out string childKey)
        {
            string[] subKeyList = DisassembleVOKey(keyValue);
            parentKey = string.Empty;
            childKey = string.Empty;

            if (subKeyList != null && subKeyList.Length > 0)
            {
                childKey = subKeyList[subKeyList.Length - 1];
                StringBuilder sb = new StringBuilder(255);

                for (int i = 0; i < subKeyList.Length - 1; i++)
                {
                    if (sb.Length > 0) sb.Append('~');
                    sb.Append(subKeyList[i]);
                }

                parentKey = sb.ToString();
                sb.Length = 0;
                sb = null;
            }
        }
        
    }
}
