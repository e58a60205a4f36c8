/*
 * Carries one user account: id, login, password text, role, contact details, organization, lock
 * flag, password change reason and optional password expiry.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Users.Enums;

namespace OBROVIK.Utility.DomainModel.Users
{
    /// <summary>
    /// User.
    /// </summary>
    [DataContract(Name = "user")]
    public class User
    {
        [DataMember(Name = "userId")]
        public int UserId { get; set; }

        [DataMember(Name = "login")]
        public string Login { get; set; }

        /// <summary>
        /// Serialized under "pass" with the rest, so any written copy of a User carries this value.
        /// </summary>
        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "role")]
        public UserRoles Role { get; set; }

        [DataMember(Name = "emailAddress")]
        public string EmailAddress { get; set; }

        [DataMember(Name = "firstName")]
        public string FirstName { get; set; }

        [DataMember(Name = "phoneNumber")]
        public string PhoneNumber { get; set; }

        [DataMember(Name = "mobileNumber")]
        public string MobileNumber { get; set; }

        [DataMember(Name = "organizationName")]
        public string OrganizationName { get; set; }

        /// <summary>
        /// False by default, so an account reads as unlocked unless set.
        /// </summary>
        [DataMember(Name = "isUserLocked")]
        public bool IsUserLocked { get; set; }

        [DataMember(Name = "passwordChangeReason")]
        public PasswordChangeReason PasswordChangeReason { get; set; }

        /// <summary>
        /// Nullable; null means no expiry date is set.
        /// </summary>
        [DataMember(Name = "passwordExpiration")]
        public DateTime? PasswordExpiration { get; set; }
    }
}
