using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Auth
{
    /// <summary>
    /// A login; <see cref="NewPassword"/> is given when the login asked for a password change.
    /// </summary>
    [DataContract(Name = "loginRequest")]
    public class LoginRequest
    {
        [DataMember(Name = "login")]
        public string Login { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "newPassword")]
        public string NewPassword { get; set; }
    }
}
