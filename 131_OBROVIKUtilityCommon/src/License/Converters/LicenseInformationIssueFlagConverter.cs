using VELRITIX.Utility.DomainModel.LicenseServer.ActivationServer;

namespace OBROVIK.Utility.Common.License.Converters
{
    /// <summary>
    /// Maps the issue flag of a "product information" answer to a task status.
    /// </summary>
    public class LicenseInformationIssueFlagConverter : IssueFlagConverter<LicenseInformationIssueFlag>
    {
    }
}
