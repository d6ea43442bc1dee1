/*
 * Loads and saves the composer's settings as four values under a LocalMachine registry key,
 * mapping them to and from a CAppConfiguration. When the key is missing, GetAppConfiguration
 * creates it, writes defaults into it through SetAppConfiguration and then reads every value back,
 * so defaults and stored values come out through one path. SetAppConfiguration opens the key for
 * writing and needs it to exist already.
 */
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;


namespace Evnevia.Composer.Configuration
{
	/// <summary>
	/// Summary description for ComposerConfigHelper.
	/// </summary>
	public class ComposerConfigHelper
	{
		public ComposerConfigHelper() 
		{
		}

		public static string GetSchemaRootDirectory()
		{
			// Each call reads the registry again; nothing is cached.
			CAppConfiguration config = ComposerConfigHelper.GetAppConfiguration();
			return config.CSchemaRootFolder;
		}

		public static CAppConfiguration GetAppConfiguration()
		{
			CAppConfiguration config = new CAppConfiguration();
			
			// Opened read-only under LocalMachine, so reading settings needs no rights to write
			// that hive.
			RegistryKey evneviaConfigSubKey = Registry.LocalMachine.OpenSubKey(ComposerUtil.ConfigRegistry, false);
			if (evneviaConfigSubKey == null)
			{
				// The default schema root is the drive root of the startup folder, e.g. a startup
				// path of C:\Apps\Composer gives C:\.
				config.CSchemaRootFolder = Directory.GetDirectoryRoot(ComposerUtil.AppicationDirectory);
				config.CCountryCode = "HK";
				evneviaConfigSubKey = Registry.LocalMachine.OpenSubKey(ComposerUtil.ConfigRegistryRoot, true);
				// The subkey must exist before SetAppConfiguration runs, since that method opens
				// it for writing; the variable is reopened afterwards because it still points at
				// the parent key.
				evneviaConfigSubKey.CreateSubKey(ComposerUtil.ConfigRegistryChild);
				ComposerConfigHelper.SetAppConfiguration(config);
				evneviaConfigSubKey = Registry.LocalMachine.OpenSubKey(ComposerUtil.ConfigRegistry, true);
			}

			// A missing value becomes an empty string, or false for ShowMessage.
			config.CSchemaRootFolder = Common.DetermineValueHelper.NullVal.IfNullStringVal(evneviaConfigSubKey.GetValue(ComposerUtil.SchemaRootFolderRegistryName), string.Empty);
			config.CAgentCode = Common.DetermineValueHelper.NullVal.IfNullStringVal(evneviaConfigSubKey.GetValue(ComposerUtil.AgentCodeRegistryName), string.Empty);
			config.CCountryCode = Common.DetermineValueHelper.NullVal.IfNullStringVal(evneviaConfigSubKey.GetValue(ComposerUtil.CountryCodeRegistryName), string.Empty);
			config.CShowMessage = Common.DetermineValueHelper.NullVal.IfNullBoolVal(evneviaConfigSubKey.GetValue(ComposerUtil.ShowMessageRegistryName), false);
				
			return config;
		}

		public static void SetAppConfiguration(CAppConfiguration config)
		{
			RegistryKey evneviaConfigSubKey = Registry.LocalMachine.OpenSubKey(ComposerUtil.ConfigRegistry, true);
			evneviaConfigSubKey.SetValue(ComposerUtil.SchemaRootFolderRegistryName, config.CSchemaRootFolder);
			evneviaConfigSubKey.SetValue(ComposerUtil.AgentCodeRegistryName, config.CAgentCode);
			evneviaConfigSubKey.SetValue(ComposerUtil.CountryCodeRegistryName, config.CCountryCode);
			evneviaConfigSubKey.SetValue(ComposerUtil.ShowMessageRegistryName, config.CShowMessage);
			evneviaConfigSubKey.Flush();
		}
	}
}
