using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// New credentials (or access code) for the gateway registration.
    /// </summary>
    [DataContract(Name = "resetPasswordRequest")]
    public class ResetPasswordRequest
    {
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "accessCode")]
        public string AccessCode { get; set; }
    }
}
