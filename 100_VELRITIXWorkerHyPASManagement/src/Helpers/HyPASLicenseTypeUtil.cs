/*
 * Tests a HyPASLicenseType against a single value each.
 */
using VELRITIX.Utility.DomainModel.HyPASApplications;

namespace VELRITIX.Worker.HyPASManagement.Helpers
{
    public static class HyPASLicenseTypeUtil
    {
        public static bool IsNotUsed(HyPASLicenseType type)
        {
            return type == HyPASLicenseType.NotUsed;
        }
        public static bool IsTrial(HyPASLicenseType type)
        {
            return type == HyPASLicenseType.Trial;
        }
        /// <summary>
        /// Only this method is an extension, so it can be written as type.IsOfficial().
        /// </summary>
        public static bool IsOfficial(this HyPASLicenseType type)
        {
            return type == HyPASLicenseType.Official;
        }
    }
}
