/*
 * Holds ten optional extended print counters read from XML: configuration, stapled sets, linear
 * feet, three page levels and four color usage categories. Every value is a nullable uint, so a
 * missing element stays null, and a negative or non-integer number in the input makes
 * XmlSerializer's Deserialize throw instead of storing it.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition
{
    public class AccountingGeneralExtendedCounter
    {
        private uint? _accountingPrintConfiguration;
        private uint? _accountingPrintStapledSets;
        private uint? _accountingPrintLinearFeetCounter;
        private uint? _accountingPrintLevel1PagesCounter;
        private uint? _accountingPrintLevel2PagesCounter;
        private uint? _accountingPrintLevel3PagesCounter;
        private uint? _accountingPrintColorUsageProfessionalCounter;
        private uint? _accountingPrintColorUsageProfessionalAccentCounter;
        private uint? _accountingPrintColorUsageOfficeCounter;
        private uint? _accountingPrintColorUsageOfficeAccentCounter;

        /// <summary>
        /// The element string must match the incoming XML character for character, and the property
        /// name repeats that exact spelling while the backing field uses a different one; a rename
        /// has to leave the attribute string as it is, or existing data will no longer be read into
        /// this property.
        /// </summary>
        [XmlElement("accounting_print_configration_counter")]
        public uint? accounting_print_configration_counter
        {
            get { return _accountingPrintConfiguration; }
            set { _accountingPrintConfiguration = value; }
        }

        [XmlElement("accounting_print_stapled_sets_counter")]
        public uint? accounting_print_stapled_sets_counter
        {
            get { return _accountingPrintStapledSets; }
            set { _accountingPrintStapledSets = value; }
        }

        /// <summary>
        /// Linear feet is kept as a whole number; a value such as 12.5 in the XML cannot be parsed
        /// into a uint and fails the whole read.
        /// </summary>
        [XmlElement("accounting_print_linear_feet_counter")]
        public uint? accounting_print_linear_feet_counter
        {
            get { return _accountingPrintLinearFeetCounter; }
            set { _accountingPrintLinearFeetCounter = value; }
        }

        /// <summary>
        /// The three page level counters are stored independently; nothing sums them or relates
        /// them to other counters.
        /// </summary>
        [XmlElement("accounting_print_level1_pages_counter")]
        public uint? accounting_print_level1_pages_counter
        {
            get { return _accountingPrintLevel1PagesCounter; }
            set { _accountingPrintLevel1PagesCounter = value; }
        }

        [XmlElement("accounting_print_level2_pages_counter")]
        public uint? accounting_print_level2_pages_counter
        {
            get { return _accountingPrintLevel2PagesCounter; }
            set { _accountingPrintLevel2PagesCounter = value; }
        }

        [XmlElement("accounting_print_level3_pages_counter")]
        public uint? accounting_print_level3_pages_counter
        {
            get { return _accountingPrintLevel3PagesCounter; }
            set { _accountingPrintLevel3PagesCounter = value; }
        }

        /// <summary>
        /// Four color usage counters follow: professional, professional accent, office and office
        /// accent, each mapped to its own element and read on its own.
        /// </summary>
        [XmlElement("accounting_print_color_usage_professional_counter")]
        public uint? accounting_print_color_usage_professional_counter
        {
            get { return _accountingPrintColorUsageProfessionalCounter; }
            set { _accountingPrintColorUsageProfessionalCounter = value; }
        }

        [XmlElement("accounting_print_color_usage_professional_accent_counter")]
        public uint? accounting_print_color_usage_professional_accent_counter
        {
            get { return _accountingPrintColorUsageProfessionalAccentCounter; }
            set { _accountingPrintColorUsageProfessionalAccentCounter = value; }
        }

        [XmlElement("accounting_print_color_usage_office_counter")]
        public uint? accounting_print_color_usage_office_counter
        {
            get { return _accountingPrintColorUsageOfficeCounter; }
            set { _accountingPrintColorUsageOfficeCounter = value; }
        }

        [XmlElement("accounting_print_color_usage_office_accent_counter")]
        public uint? accounting_print_color_usage_office_accent_counter
        {
            get { return _accountingPrintColorUsageOfficeAccentCounter; }
            set { _accountingPrintColorUsageOfficeAccentCounter = value; }
        }
    }
}
