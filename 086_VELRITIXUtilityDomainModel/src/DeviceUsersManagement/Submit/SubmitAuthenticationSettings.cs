using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;







namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit

{
    /// <summary>

    /// Submit Authentication Settings

    /// </summary>

    [DataContract(Name = "submitAuthenticationSettings")]

    public sealed class SubmitAuthenticationSettings

    {

        /// <summary>

        /// Password Policy Settings

        /// </summary>

        [DataMember(Name ="passwordPolicySettings")]

        public PasswordPolicySettings PasswordPolicySettings { get; set; }

        /// <summary>

        /// Account Lockout Settings

        /// </summary>

        [DataMember(Name ="accountLockoutSettings")]

        public AccountLockoutSettings AccountLockoutSettings { get; set; }

        /// <summary>

        /// Device Authentication Settings

        /// </summary>

        [DataMember(Name ="deviceAuthenticationSettings")]

        public DeviceAuthenticationSettings DeviceAuthenticationSettings { get; set; }

    }

}
