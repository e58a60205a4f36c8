using VELRITIX.Utility.DomainModel.HyPASApplications;

namespace VELRITIX.Worker.HyPASManagement.Helpers
{
    /// <summary>
    /// Thin comparisons on the license type, one per value.
    /// </summary>
    public sealed class HyPASLicenseTypeUtil
    {
        public static bool IsNotUsed(HyPASLicenseType type)
        {
            return type == HyPASLicenseType.NotUsed;
        }
        public static bool IsTrial(HyPASLicenseType type)
        {
            return type == HyPASLicenseType.Trial;
        }
        public static bool IsOfficial(HyPASLicenseType type)
        {
            return type == HyPASLicenseType.Official;
        }
    }
}
