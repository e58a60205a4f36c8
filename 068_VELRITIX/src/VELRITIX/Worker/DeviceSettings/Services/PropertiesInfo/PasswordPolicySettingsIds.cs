using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo
{
    public static class PasswordPolicySettingsIds
    {
        /// <summary>
        /// Ids of the password-policy settings; as a HashSet, order has no meaning and a repeated
        /// id would collapse into one entry.
        /// </summary>
        public static readonly HashSet<int> PasswordPolicProperties = new HashSet<int>
        {
            30100,
            30101,
            30102,
            30103,
            60371,
            30104,
            30105,
            30106,
            30107
        };

        /// <summary>
        /// Ids of the account lockout settings, kept apart from the password-policy ids.
        /// </summary>
        public static readonly HashSet<int> AccountLockoutProperties = new HashSet<int>
        {
            30200,
            30201,
            30202,
            30203
        };
    }
}
