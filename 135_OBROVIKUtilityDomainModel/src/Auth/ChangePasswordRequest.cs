/*
 * Carries a login with its old and new password, serialized under the camel-case member names
 * given in the DataMember attributes.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Auth
{
    /// <summary>
    /// A change of a user's password.
    /// </summary>
    [DataContract(Name = "changePasswordRequest")]
    public class ChangePasswordRequest
    {
        [DataMember(Name = "login")]
        public string Login { get; set; }

        [DataMember(Name = "oldPassword")]
        public string OldPassword { get; set; }

        [DataMember(Name = "newPassword")]
        public string NewPassword { get; set; }
    }
}
