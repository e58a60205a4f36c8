/*
 * Lists SCEP enrollment states numbered implicitly from 0 to 4, with None as the default.
 */
namespace VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

public enum ScepEnrollmentStatusType
{
    None,
    Enrolled,
    Failed,
    Running,
    Cancelling
}
