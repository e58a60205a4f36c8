namespace VELRITIX.Utility.DomainModel.Device
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a DeviceHomePage entity.
    /// </summary>
    [DataContract(Name = "deviceHomePage")]
    public class DeviceHomePage
    {
        #region Private Fields

        /// <summary>
        /// Device is SSL supported or not.
        /// </summary>
        private bool isSupportSsl;

        /// <summary>
        /// Device IP address.
        /// </summary>
        private string ipAddress;

        /// <summary>
        /// Device HTTP/HTTPS link.
        /// </summary>
        private string link;

        /// <summary>
        /// Device error code.
        /// </summary>
        private DeviceHomePageError error;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the field 'IsSupportSsl'.
        /// </summary>
        [DataMember(Name = "isSupportSsl")]
        public bool IsSupportSsl { get => isSupportSsl; set => isSupportSsl = value; }

        /// <summary>
        /// Gets or sets the field 'IpAddress'.
        /// </summary>
        [DataMember(Name = "ipAddress")]
        public string IpAddress { get => ipAddress; set => ipAddress = value; }

        /// <summary>
        /// Gets or sets the field 'Link'.
        /// </summary>
        [DataMember(Name = "link")]
        public string Link { get => link; set => link = value; }

        /// <summary>
        /// Gets or sets the field 'Error'.
        /// </summary>
        [DataMember(Name = "error")]
        public DeviceHomePageError Error { get => error; set => error = value; }

        #endregion
    }
}
