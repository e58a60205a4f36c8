namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users
{
    using System.Runtime.Serialization;

    /// <summary>
    ///  constraints defined by the PrintAndCopyUsersManagement for Simple Login Keys (SLK).
    /// </summary>
    [DataContract(Name = "deviceSipleLoginKeyConstraints")]
    public class DeviceSipleLoginKeyConstraints
    {
        /// <summary>
        /// Gets or sets Max SLK
        /// </summary>
        [DataMember(Name = "maxKeys")]
        public int MaxKeys { get; set; }

        /// <summary>
        /// Gets or sets nameMaxLength
        /// </summary>
        [DataMember(Name = "nameMaxLength")]
        public int NameMaxLength { get; set; }

        /// <summary>
        /// Gets or sets userNameMaxLength
        /// </summary>
        [DataMember(Name = "userNameMaxLength")]
        public int UserNameMaxLength { get; set; }

        /// <summary>
        /// Gets or sets passwordMaxLength
        /// </summary>
        [DataMember(Name = "passwordMaxLength")]
        public int PasswordMaxLength { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether SupportIconSet2 is enable
        /// </summary>
        [DataMember(Name = "supportIconSet2")]
        public bool SupportIconSet2 { get; set; }
    }
}
