/*
 * Returns a one-element array of sample applications, holding a single trial-licensed application
 * that is uninstalled and belongs to two categories.
 */
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.Device;

public sealed class HyPASCollectionExample : IProvideExamples
{
    public object GetExamples()
    {
        return new HyPASApplication[]
        {
            new HyPASApplication
            {
                // LicenseDate takes the current UTC time, so the sample's date changes each time
                // GetExamples runs.
                Name = "Browser",
                LicenseType = HyPASLicenseType.Trial,
                Status = HyPASStatus.Uninstalled,
                LicenseDate = DateTime.UtcNow,
                Category = new List<HyPASCategory> { HyPASCategory.BusinessTool, HyPASCategory.Scan },
            },
        };
    }
}
