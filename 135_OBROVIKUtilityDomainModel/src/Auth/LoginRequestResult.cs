using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Auth.Enums;

namespace OBROVIK.Utility.DomainModel.Auth
{
    /// <summary>
    /// The answer to a login.
    /// </summary>
    [DataContract(Name = "loginRequestResult")]
    public class LoginRequestResult
    {
        [DataMember(Name = "login")]
        public string Login { get; set; }

        [DataMember(Name = "result")]
        public UILoginResult Result { get; set; }

        /// <summary>
        /// No user was stored before this login.
        /// </summary>
        [DataMember(Name = "isFirstLogin")]
        public bool IsFirstLogin { get; set; }

        /// <summary>
        /// Why a new password is required, if it is.
        /// </summary>
        [DataMember(Name = "passwordChangeReason")]
        public PasswordChangeReason PasswordChangeReason { get; set; }
    }
}
