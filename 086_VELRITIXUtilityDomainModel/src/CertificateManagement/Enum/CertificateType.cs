namespace VELRITIX.Utility.DomainModel.CertificateManagement.Enum;

/// <summary>
/// Device starts at 1, so a default-initialized value of 0 matches no member.
/// </summary>
public enum CertificateType
{
    Device = 1,
    Root
}
