/*
 * Fetches message text from resources embedded in the executing assembly, either from the fixed
 * messages resource or from a named one, and can fill placeholders with arguments. Each lookup
 * builds a new ResourceManager, and any lookup exception yields an empty string.
 */
using System;
using System.Reflection;
using System.Resources;
using Common.StringHelper;

namespace MineNor
{
	/// <summary>
	/// Classe utilizada para fazer a interface com os resources das mensagens.
	/// </summary>
	public class ResourcesHelper
	{
        private const string LocalResourcesName = "MineNor.Resources.Messages";

		/// <summary>
		/// Construtor padrão
		/// </summary>
		private ResourcesHelper() {}

		public static string GetMessage(string msgid)
		{
			string msg = string.Empty;

			// A null or empty id skips the lookup and returns an empty string.
			if (!CheckNullEmptyString.IsNullEmptyString(msgid))
			{
				try
				{
                    ResourceManager rm = new ResourceManager(LocalResourcesName, Assembly.GetExecutingAssembly());
					// ResourceManager returns null for an unknown key, so null can be returned
					// here.
					msg = rm.GetString(msgid);
				}
				catch
				{
					msg = string.Empty;
				}
			}
			return msg;
			
		}
		
		public static string GetString(string resource_name, string msgid)
		{
			string msg = string.Empty;

			if (!CheckNullEmptyString.IsNullEmptyString(resource_name) && 
				!CheckNullEmptyString.IsNullEmptyString(msgid))
			{
				try
				{
                    ResourceManager rm = new ResourceManager(resource_name, Assembly.GetExecutingAssembly());
					msg = rm.GetString(msgid);
				}
				catch
				{
					msg = string.Empty;
				}
			}
			return msg;
			
		}
		
        public static string GetFormattedMessage(string msgid, params object[] list)
        {
            // A null message becomes an empty format, so an unknown id gives an empty result.
            return String.Format(GetMessage(msgid) ?? string.Empty, list);
        }

        public static string GetFormattedString(string resource_name, string msgid, params object[] list)
        {
            return String.Format(GetString(resource_name, msgid) ?? string.Empty, list);
        }
	}
}
