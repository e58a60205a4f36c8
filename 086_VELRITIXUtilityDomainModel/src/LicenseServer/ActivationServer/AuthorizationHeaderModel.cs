using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.LicenseServer.ActivationServer
{
    /// <summary>
    /// Authorization header model.
    /// </summary>
    [DataContract(Name = "authorizationHeaderModel")]
    public sealed class AuthorizationHeaderModel
    {
        /// <summary>
        /// Gets or sets System code (username of your account used to log on the Web interface of the NET LM server)
        /// </summary>
        [DataMember(Name = "SysName")]
        public string SysName { get; set; }

        /// <summary>
        /// Gets or sets the authentication password (password of your account used to log on the Web interface of the NET LM server)
        /// </summary>
        [DataMember(Name = "Password")]
        public string Password { get; set; }
    }
}
