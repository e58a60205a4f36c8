using VELRITIX.Utility.DomainModel.Gateway;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway
{
    /// <summary>
    /// Access token response
    /// </summary>
    [XmlRoot("response")]
    public class AccessTokenResponse
    {
        /// <summary>
        /// Gets or sets the access token.
        /// </summary>
        /// <value>
        /// The access token.
        /// </value>
        [XmlElement("access-token")]
        public string AccessToken { get; set; }

        /// <summary>
        /// Gets or sets the access token expiry.
        /// </summary>
        /// <value>
        /// The access token expiry.
        /// </value>
        [XmlElement("access-token-expiry")]
        public int AccessTokenExpiry { get; set; }

        /// <summary>
        /// Gets or sets the refresh token.
        /// </summary>
        /// <value>
        /// The refresh token.
        /// </value>
        [XmlElement("refresh-token")]
        public string RefreshToken { get; set; }

        /// <summary>
        /// Gets or sets the information code.
        /// </summary>
        /// <value>
        /// The information code.
        /// </value>
        [XmlElement("info-code")]
        public TokenInfoCode InfoCode { get; set; }

        /// <summary>
        /// Gets or sets the information detail.
        /// </summary>
        /// <value>
        /// The information detail.
        /// </value>
        [XmlElement("info-detail")]
        public string InfoDetail { get; set; }
    }
}
