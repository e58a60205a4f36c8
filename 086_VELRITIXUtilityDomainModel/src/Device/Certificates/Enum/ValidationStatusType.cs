/*
 * Lists validation states counted from 0 to 10 in declaration order; Starting is the default.
 */
namespace VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

public enum ValidationStatusType
{
	Starting = 0,
	Validating,
	Canceling,
	Ok,
	Revoked,
	Expired,
	X509VerificationFailed,
	Failed,
	Canceled,
	CancellationFailed,
	Unknown
}
