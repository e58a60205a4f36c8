using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators
{
    /// <summary>
    /// <see cref="BasicHelper"/>'s collection helpers in the extension form their callers use.
    /// </summary>
    public static class BasicHelperExtensions
    {
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable) => BasicHelper.IsNullOrEmpty(enumerable);

        public static string GetString<T>(this IEnumerable<T> enumerable) => BasicHelper.GetString(enumerable);
    }
}
