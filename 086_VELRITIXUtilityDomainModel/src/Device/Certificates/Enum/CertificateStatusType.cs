namespace VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

public enum CertificateStatusType
{
    /// <summary>
    /// InactiveCreatedCsr is a separate value from Inactive, so code that tests only for Inactive
    /// does not match it.
    /// </summary>
    Inactive = 0,
    Active = 1,
    InactiveCreatedCsr = 2
}
