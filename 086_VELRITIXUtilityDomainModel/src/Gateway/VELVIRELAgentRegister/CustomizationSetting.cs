/*
 * Holds branding values for XML exchange: an application name, a logo URL, a logo update time and
 * two color strings. Each property passes straight through to its field.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    using System.Xml.Serialization;

    public class CustomizationSetting
    {
        private string applicationName;
        private string companyLogoURL;
        /// <summary>
        /// A long with no unit or epoch stated here. A missing element reads back as 0, which
        /// cannot be told apart from a real 0.
        /// </summary>
        private long logoUpdateTime;
        /// <summary>
        /// Colors are free-form strings, and no format is parsed or checked.
        /// </summary>
        private string characterColor;
        private string backgroundColor;

        [XmlElement("application_name")]
        public string ApplicationName { get => this.applicationName; set => this.applicationName = value; }

        [XmlElement("company_logo_url")]
        public string CompanyLogoURL { get => this.companyLogoURL; set => this.companyLogoURL = value; }

        [XmlElement("logo_update_time")]
        public long LogoUpdateTime { get => this.logoUpdateTime; set => this.logoUpdateTime = value; }

        [XmlElement("character_color")]
        public string CharacterColor { get => this.characterColor; set => this.characterColor = value; }

        [XmlElement("background_color")]
        public string BackgroundColor { get => this.backgroundColor; set => this.backgroundColor = value; }
    }
}
