namespace Evnevia.Reader.Configuration {
    /// <summary>
    /// Summary description for ReaderUtil.
    /// </summary>
    public class ReaderUtil {
        public static string AppConfigFile = "Reader.Config";
        public static string ConfigRegistryRoot = "SOFTWARE";
        public static string ConfigRegistryChild = "EVNEVIAReader";
        /// <summary>
        /// Static initializers run in textual order, so the root and child must stay declared above
        /// this. The result is SOFTWARE\EVNEVIAReader.
        /// </summary>
        public static string ConfigRegistry = ConfigRegistryRoot + @"\" + ConfigRegistryChild;
        public static string SchemaRootFolderRegistryName = "SchemaRootFolder";
        public static string AgentCodeRegistryName = "AgentCode";
        public static string CountryCodeRegistryName = "CountryCode";
        public static string CountryCodeFile = "CountryCode.xml";

        public static string AppicationDirectory = System.Windows.Forms.Application.StartupPath;
        /// <summary>
        /// Fixed once at type initialization from the startup path above.
        /// </summary>
        public static string BatchConversionFile = AppicationDirectory + @"\BatchConversion.xml";

        public ReaderUtil() {
        }
    }
}
