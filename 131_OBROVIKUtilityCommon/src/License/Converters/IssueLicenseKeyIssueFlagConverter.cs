using VELRITIX.Utility.DomainModel.LicenseServer.ActivationServer;

namespace OBROVIK.Utility.Common.License.Converters
{
    /// <summary>
    /// Maps the issue flag of an "issue licence key" answer to a task status.
    /// </summary>
    public class IssueLicenseKeyIssueFlagConverter : IssueFlagConverter<IssueFlag>
    {
    }
}
