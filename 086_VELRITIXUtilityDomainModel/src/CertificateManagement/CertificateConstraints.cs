/*
 * Holds a single flag, IsFIPS1403Enabled, with no data contract attributes.
 */
namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    public class CertificateConstraints
    {
        public bool IsFIPS1403Enabled { get; set; }
    }
}
