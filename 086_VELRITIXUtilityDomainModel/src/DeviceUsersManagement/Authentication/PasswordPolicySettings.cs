using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    /// <summary>
    /// Password policy of the local users of a device. Null means not read or not changed.
    /// </summary>
    [DataContract(Name = "passwordPolicySettings")]
    public class PasswordPolicySettings
    {
        [DataMember(Name = "usePasswordPolicy")]
        public bool? UsePasswordPolicy { get; set; }

        [DataMember(Name = "maximumPasswordAge")]
        public int? MaximumPasswordAge { get; set; }

        /// <summary>
        /// Whether a maximum age applies (policy on and an age other than 0).
        /// </summary>
        [DataMember(Name = "useMaximumPasswordAge")]
        public bool? UseMaximumPasswordAge { get; set; }

        [DataMember(Name = "minimumPasswordLength")]
        public int? MinimumPasswordLength { get; set; }

        /// <summary>
        /// Whether a minimum length applies (policy on and a length other than 0).
        /// </summary>
        [DataMember(Name = "useMinimumPasswordLength")]
        public bool? UseMinimumPasswordLength { get; set; }

        [DataMember(Name = "noMoreTwoIdenticalCharaters")]
        public bool? NoMoreTwoIdenticalCharaters { get; set; }

        [DataMember(Name = "rejectCommonPasswords")]
        public bool? RejectCommonPasswords { get; set; }

        [DataMember(Name = "atLeastOneUppercase")]
        public bool? AtLeastOneUppercase { get; set; }

        [DataMember(Name = "atLeastOneLowercase")]
        public bool? AtLeastOneLowercase { get; set; }

        [DataMember(Name = "atLeastOneNumber")]
        public bool? AtLeastOneNumber { get; set; }

        [DataMember(Name = "atLeastOneSymbol")]
        public bool? AtLeastOneSymbol { get; set; }
    }
}
