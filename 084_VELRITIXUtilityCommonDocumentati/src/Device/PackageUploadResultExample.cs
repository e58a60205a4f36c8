/*
 * Builds a successful package upload result whose package list holds one package description. That
 * description gives the package and application ids, the name and version, and the
 * activation-required and KMC flags.
 */
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Device;

public sealed class PackageUploadResultExample : IProvideExamples
{
    public object GetExamples()
    {
        var packageInfo = new PackageInformation
        {
            PackageId = "dcb6c1de-edc7-44de-9850-ad98e40a28c5",
            ApplicationId = "EE175U",
            ApplicationName = "Browser",
            Version = "1.0.0.0",
            IsActivationRequired = true,
            KMC = true,
        };

        // Packages receives a list even though there is only one package.
        var packages = new List<PackageInformation> { packageInfo };

        return new PackageUploadResult
        {
            IsSuccess = true,
            Packages = packages,
        };
    }
}
