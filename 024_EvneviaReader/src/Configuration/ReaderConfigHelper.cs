/*
 * Reads and writes the reader settings as values under HKEY_LOCAL_MACHINE at
 * ReaderUtil.ConfigRegistry. GetAppConfiguration creates the key with defaults on first use,
 * SetAppConfiguration overwrites all three values, and GetSchemaRootDirectory returns only the
 * folder.
 */
using System.Xml.Serialization;

namespace Evnevia.Reader.Configuration {
    public class ReaderConfigHelper {
        public ReaderConfigHelper() {
        }

        //Get SchemaRootDirectory
        public static string GetSchemaRootDirectory() {
            RAppConfiguration appConfiguration;
            appConfiguration = GetAppConfiguration();

            return appConfiguration.RSchemaRootFolder;
        }

        public static RAppConfiguration GetAppConfiguration() {
            RAppConfiguration appConfiguration = new RAppConfiguration();

            Microsoft.Win32.RegistryKey rkConfigKey;
            rkConfigKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ReaderUtil.ConfigRegistry, false);

            // First run: the defaults are the root of the application's drive and country HK with
            // an empty agent code; they are written to a new key, which is then reopened for the
            // reads below.
            if (rkConfigKey == null) {
                appConfiguration.RSchemaRootFolder = System.IO.Directory.GetDirectoryRoot(ReaderUtil.AppicationDirectory);
                appConfiguration.RCountryCode = "HK";

                //Save
                rkConfigKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ReaderUtil.ConfigRegistryRoot, true);
                rkConfigKey.CreateSubKey(ReaderUtil.ConfigRegistryChild);
                SetAppConfiguration(appConfiguration);

                rkConfigKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ReaderUtil.ConfigRegistry, true);
            }

            // The values come from the registry even right after the defaults were saved; a value
            // missing from the key reads back as null.
            appConfiguration.RSchemaRootFolder = (string)rkConfigKey.GetValue(ReaderUtil.SchemaRootFolderRegistryName);
            appConfiguration.RAgentCode = (string)rkConfigKey.GetValue(ReaderUtil.AgentCodeRegistryName);
            appConfiguration.RCountryCode = (string)rkConfigKey.GetValue(ReaderUtil.CountryCodeRegistryName);

            return appConfiguration;
        }

        public static void SetAppConfiguration(RAppConfiguration config) {
            Microsoft.Win32.RegistryKey rkConfigKey;
            // Needs write access to HKEY_LOCAL_MACHINE and an existing key; Flush writes the three
            // values out before returning.
            rkConfigKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ReaderUtil.ConfigRegistry, true);

            rkConfigKey.SetValue(ReaderUtil.SchemaRootFolderRegistryName, config.RSchemaRootFolder);
            rkConfigKey.SetValue(ReaderUtil.AgentCodeRegistryName, config.RAgentCode);
            rkConfigKey.SetValue(ReaderUtil.CountryCodeRegistryName, config.RCountryCode);
            rkConfigKey.Flush();
        }
    }
}
