/*
 * Gives a certificate operation outcome: 0 for success, 1 for failed and 2 for cancelled.
 */
namespace VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

public enum Result
{
	Success = 0,
	Failed = 1,
	Cancelled = 2
}
