namespace Evnevia.Composer.Configuration {
    /// <summary>
    /// The Composer's settings kept under HKLM\SOFTWARE\EVNEVIAComposer (see ComposerConfigHelper).
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("CConfiguration")]
    public class CAppConfiguration : Evnevia.Designer.Configuration.DAppConfiguration {
        [System.Xml.Serialization.XmlElement("CSchemaRootFolder")]
        public string CSchemaRootFolder = string.Empty;

        [System.Xml.Serialization.XmlElement("CAgentCode")]
        public string CAgentCode = string.Empty;

        [System.Xml.Serialization.XmlElement("CCountryCode")]
        public string CCountryCode = string.Empty;

        /// <summary>
        /// True asks for confirmation (CSaveMessageBox) before a compliant data file is saved.
        /// </summary>
        [System.Xml.Serialization.XmlElement("CShowMessage")]
        public bool CShowMessage = false;

        public CAppConfiguration() {
        }
    }
}
