using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    /// <summary>
    /// Account lockout settings of a device: whether it is on, after how many failed logins, for how long,
    /// and which logins it applies to. Null means not read or not changed.
    /// </summary>
    [DataContract(Name = "accountLockoutSettings")]
    public class AccountLockoutSettings
    {
        [DataMember(Name = "enable")]
        public bool? Enable { get; set; }

        [DataMember(Name = "retries")]
        public int? Retries { get; set; }

        /// <summary>
        /// Lockout duration, in the unit the device uses (minutes).
        /// </summary>
        [DataMember(Name = "duration")]
        public int? Duration { get; set; }

        [DataMember(Name = "target")]
        public LockoutTarget? Target { get; set; }
    }
}
