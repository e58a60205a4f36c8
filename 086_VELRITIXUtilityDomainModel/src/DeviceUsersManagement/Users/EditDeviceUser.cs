/*
 * Extends DeviceUser with the fields an edit needs: a password-changed flag, a new login kept
 * alongside the existing UserLogin, and an optional authority level. It reuses the base contract
 * name editUser.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users
{
    using Microsoft.AspNetCore.Mvc;
    using System.Runtime.Serialization;

    [DataContract(Name = "editUser")]
    public class EditDeviceUser:DeviceUser
    {
        /// <summary>
        /// The wire and form key is isPasswordChanged, though the property is named
        /// IsChangePassword. The flag is false when the field is absent.
        /// </summary>
        [DataMember(Name = "isPasswordChanged")]
        [FromForm(Name = "isPasswordChanged")]
        public bool IsChangePassword { get; set; }

        /// <summary>
        /// This is kept separate from the inherited UserLogin, so one request can carry both the
        /// current and the new login.
        /// </summary>
        [DataMember(Name = "userNewLogin")]
        [FromForm(Name = "userNewLogin")]
        public string UserNewLogin { get; set; }

        /// <summary>
        /// 1 for an administrator, 0 for a plain user; null when not given.
        /// </summary>
        [DataMember(Name = "userAuthority")]
        [FromForm(Name = "userAuthority")]
        public int? UserAuthority { get; set; }
    }
}
