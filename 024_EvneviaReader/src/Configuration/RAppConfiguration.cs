/*
 * Extends DAppConfiguration with three reader settings that XmlSerializer writes as child elements
 * of RConfiguration; the agent and country codes start empty, while the schema folder starts null.
 */
namespace Evnevia.Reader.Configuration {
    [System.Xml.Serialization.XmlRootAttribute("RConfiguration")]
    public class RAppConfiguration : Evnevia.Designer.Configuration.DAppConfiguration {
        [System.Xml.Serialization.XmlElement("RSchemaRootFolder")]
        public string RSchemaRootFolder;

        [System.Xml.Serialization.XmlElement("RAgentCode")]
        public string RAgentCode = string.Empty;

        [System.Xml.Serialization.XmlElement("RCountryCode")]
        public string RCountryCode = string.Empty;

        public RAppConfiguration() {
        }
    }
}
