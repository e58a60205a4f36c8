namespace VELRITIX.Utility.DomainModel.CertificateManagement.Enum;

public enum UploadCertificateErrorType
{
    /// <summary>
    /// None is 1, not 0, so an unset field (0) is not taken as success.
    /// </summary>
    None = 1,
    CertificateFileNotFound,
    InvalidCertificateFileType,
    FailedToUploadCertificate,
    PasswordIsAbsent
}
