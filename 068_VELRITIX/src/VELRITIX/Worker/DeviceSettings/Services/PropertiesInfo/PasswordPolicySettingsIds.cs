/*
 * Holds the numeric setting ids for the password policy and for account lockout. They are grouped
 * into two sets that other code can test membership against.
 */
using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo
{
    public static class PasswordPolicySettingsIds
    {
        /// <summary>
        /// The single ids of the sets above (fixed by the ids the password policy manager reads
        /// and writes).
        /// </summary>
        public const int UsePasswordPolicy = 30100;
        public const int MaximumPasswordAge = 30101;
        public const int MinimumPasswordLength = 30102;
        public const int NoMoreTwoIdenticalCharaters = 30103;
        public const int AtLeastOneUppercase = 30104;
        public const int AtLeastOneLowercase = 30105;
        public const int AtLeastOneNumber = 30106;
        public const int AtLeastOneSymbol = 30107;
        /// <summary>
        /// Sits outside the 30100 to 30107 run of the other policy ids but still belongs to the
        /// password policy set below.
        /// </summary>
        public const int RejectCommonPasswords = 60371;

        public static readonly HashSet<int> PasswordPolicProperties = new HashSet<int>
        {
            UsePasswordPolicy,
            MaximumPasswordAge,
            MinimumPasswordLength,
            NoMoreTwoIdenticalCharaters,
            RejectCommonPasswords,
            AtLeastOneUppercase,
            AtLeastOneLowercase,
            AtLeastOneNumber,
            AtLeastOneSymbol
        };

        /// <summary>
        /// The four lockout ids, 30200 to 30203, are written as literals with no named constants of
        /// their own.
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
