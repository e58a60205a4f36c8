namespace VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

public enum CertificateStatusType
{
    /// <summary>
    /// InactiveCreatedCsr is a separate value from Inactive, so code that tests only for Inactive
    /// does not match it.
    /// </summary>
    Inactive = 0,
    Active = 1,
    InactiveCreatedCsr = 2,
    // Members the callers use.
    DISABLED = 3,
    InService = 4,
    NOT_AVAILABLE = 5,
    INACTIVE = Inactive,
    // Members the first-commit tests name.
    Assigned = Active
}
