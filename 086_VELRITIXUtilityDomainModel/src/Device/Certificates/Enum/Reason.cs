/*
 * Lists certificate operation failure reasons, numbered from 0 for None through 13. Cancelled here
 * is 7, unlike Result.Cancelled, which is 2.
 */
namespace VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

public enum Reason
{
	None = 0,
	FileAccessError = 1,
	AuthenticationError = 2,
	ConnectionError = 3,
	ReachedMaxCertificates = 4,
	CertificateNotFound = 5,
	UnknownError = 6,
	Cancelled = 7,
	InvalidCertificate = 8,
	InvalidPassword = 9,
	CertificateExistsError = 10,
	FailedToSendDataWithHTTPS = 11,
	DeleteDevIssuedCertificateError = 12,
	EnhancedWSDoverSSLError = 13
}
