namespace VELRITIX.AccessDevice.CertificateController.ModelHandling
{
    /// <summary>
    /// What a device model supports of certificate management: certificates managed through the
    /// device's BRAVALIA (SOAP) interface, and automatic certificate enrolment (SCEP settings).
    /// </summary>
    public class CertificateManagementModel
    {
        public string ModelName { get; set; }

        public bool SupportsBRAVALIA { get; set; }

        public bool SupportsAutoCert { get; set; }
    }
}
