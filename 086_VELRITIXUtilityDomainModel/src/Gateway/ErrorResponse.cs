using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway
{
    /// <summary>
    /// Container representing an erro response 
    /// </summary>
    [XmlRoot("error")]
    public class ErrorResponse
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        [XmlElement("code")]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        [XmlElement("message")]
        public string Message { get; set; }
    }
}
