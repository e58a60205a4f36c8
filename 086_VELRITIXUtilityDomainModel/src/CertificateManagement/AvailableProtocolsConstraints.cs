/*
 * Holds nine boolean support flags, one per protocol; unlike the neighbouring types it has no data
 * contract attributes, so its members carry no renamed contract names.
 */
namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    public class AvailableProtocolsConstraints
    {
        public bool SupportThinprint { get; set; }

        public bool SupportDSM { get; set; }

        public bool SupportEscl { get; set; }

        public bool SupportWifi { get; set; }

        public bool SupportSyslog { get; set; }

        public bool SupportSMime { get; set; }

        public bool SupportRestOverSsl { get; set; }

        public bool SupportVncOverSsl { get; set; }

        public bool SupportEnhancedVncOverSsl { get; set; }
    }
}
