using VELRITIX.Utility.DomainModel.Gateway;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway
{
    /// <summary>
    /// Access token request
    /// </summary>
    [XmlRoot("request")]
    public class AccessTokenRequest
    {
        /// <summary>
        /// Backing field for the user name as it was set, before any code is appended by the
        /// getter.
        /// </summary>
        private string _UserName;

        /// <summary>
        /// Client application or service ID
        /// </summary>
        [XmlElement("client-id")]
        public string ClientId { get; set; }

        /// <summary>
        /// Client application reference ID for the current session
        /// </summary>
        [XmlElement("client-ref")]
        public string ClientRef { get; set; }

        /// <summary>
        /// Authentication grant type for the token generation
        /// </summary>
        [XmlElement("grant-type")]
        public TokenGrantType GrantType { get; set; }

        /// <summary>
        /// User name
        /// </summary>
        [XmlElement("username")]
        public string UserName
        {
            get
            {
                // For the code grant, the serialized user name becomes the user name and the code
                // joined by a colon. For example, "alice" with code "123" is sent as "alice:123".
                if (GrantType == TokenGrantType.code)
                {
                    // A null user name or code concatenates as empty text, so a missing code still
                    // yields a trailing colon.
                    return _UserName + ":" + Code;
                }
                return _UserName;
            }
            set
            {
                // The setter keeps the raw value, so reading the property back after setting it
                // can give a different string when the grant type is code.
                _UserName = value;
            }
        }

        /// <summary>
        /// Password for user authentication
        /// </summary>
        [XmlElement("password")]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        [XmlElement("code")]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the refresh token.
        /// </summary>
        /// <value>
        /// The refresh token.
        /// </value>
        [XmlElement("refresh-token")]
        public string RefreshToken { get; set; }
    }
}
