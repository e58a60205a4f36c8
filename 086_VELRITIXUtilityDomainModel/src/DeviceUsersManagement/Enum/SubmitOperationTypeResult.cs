using System;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum
{
    /// <summary>
    /// Each member is a single bit, as the binary comments show, so results can be combined. For
    /// example, Users | NetworkGroups = 5.
    /// </summary>
    [Flags]
    public enum SubmitOperationTypeResult
    {
        /// <summary>
        /// Equivalent of <see cref="VELRITIX.Utility.DomainModel.DeviceSettings.SubmitOperationType.None"/>
        /// </summary>
        None                     = 0,

        /// <summary>
        /// Equivalent of <see cref="VELRITIX.Utility.DomainModel.DeviceSettings.SubmitOperationType.Users"/>
        /// </summary>
        Users                    = 1, // 01

        /// <summary>
        /// Equivalent of <see cref="VELRITIX.Utility.DomainModel.DeviceSettings.SubmitOperationType.SimpleKeys"/>
        /// </summary>
        SimpleKeys               = 2, // 10

        /// <summary>
        /// Equivalent of <see cref="VELRITIX.Utility.DomainModel.DeviceSettings.SubmitOperationType.NetworkGroups"/>
        /// </summary>
        NetworkGroups            = 4, // 100

        /// <summary>
        /// Equivalent of <see cref="VELRITIX.Utility.DomainModel.DeviceSettings.SubmitOperationType.AuthenticationSettings"/>
        /// </summary>
        AuthenticationSettings   = 8,
        // Members the callers use.
        Authentication = 16,
        Error = 32,
        Fail = 64,
        Group = 128,
        SimpleLoginKeys = 256,
        SubmitStarted = 512,
        SubmitSucceeded = 1024,
        Success = 2048 // 1000
    }
}
