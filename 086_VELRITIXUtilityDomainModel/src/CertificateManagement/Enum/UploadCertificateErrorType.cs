/*
 * Lists certificate upload outcomes counted from None at 1, so the default value 0 has no name.
 * Members run from 1 to 10 without gaps.
 */
namespace VELRITIX.Utility.DomainModel.CertificateManagement.Enum;

public enum UploadCertificateErrorType
{
    None = 1,
    CertificateFileNotFound,
    InvalidCertificateFileType,
    FailedToUploadCertificate,
    PasswordIsAbsent,
    // Members the callers use.
    CannotUploadCertificate = 6,
    FileFormat = 7,
    MissingFileName = 8,
    MissingPassword = 9,
    SerialNumberDoesNotMatch = 10
}
