using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Helper
{
    /// <summary>
    /// Collection helpers used by the device users services.
    /// </summary>
    internal static class CollectionExtensions
    {
        /// <summary>
        /// True for a null or empty collection.
        /// </summary>
        internal static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return BasicHelper.IsNullOrEmpty(source);
        }
    }
}
