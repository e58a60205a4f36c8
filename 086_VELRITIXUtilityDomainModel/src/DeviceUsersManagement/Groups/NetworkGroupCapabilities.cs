/*
 * Data contract describing a device model's support for network groups. It holds the model name,
 * type, protocol, maximum group count, colour capability and one support flag per job type. The
 * support flags match, nearly name for name, the permissions in JobAuthorizationSettings, such as
 * IsFaxTxSupported for IsFaxTxPermitted and IsCopyDuplexSupported for DuplexRestriction. No member
 * carries a FromForm name, unlike the group classes. It holds no logic.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "networkGroupCapabilities")]
    public sealed class NetworkGroupCapabilities
    {
        #region Properties

        /// <summary>
        /// Every Boolean here defaults to false, so a capabilities object that is only partly
        /// filled in reports features as unsupported.
        /// </summary>
        [DataMember(Name = "isNetworkGroupFeatureSupported")]
        public Boolean IsNetworkGroupFeatureSupported
        {
            get;
            set;
        }

        [DataMember(Name = "modelName")]
        public String ModelName
        {
            get;
            set;
        }

        [DataMember(Name = "modelType")]
        public String ModelType
        {
            get;
            set;
        }

        /// <summary>
        /// The property name and the serialized name differ: MaxGroups travels as "maximumGroups",
        /// so payloads and searches must use that key.
        /// </summary>
        [DataMember(Name = "maximumGroups")]
        public Int32 MaxGroups
        {
            get;
            set;
        }

        [DataMember(Name = "isColor")]
        public Boolean IsColor
        {
            get;
            set;
        }

        /// <summary>
        /// Serialized as "checkBRAVALIAVersion", matching the property name exactly. The flag is
        /// only carried here and nothing in this class reads it.
        /// </summary>
        [DataMember(Name = "checkBRAVALIAVersion")]
        public Boolean CheckBRAVALIAVersion
        {
            get;
            set;
        }

        [DataMember(Name = "protocol")]
        public String Protocol
        {
            get;
            set;
        }

        /// <summary>
        /// Print support has only black-and-white and full-colour flags, while copy support below
        /// also has a single-colour flag. This matches the single-colour copy permission in
        /// JobAuthorizationSettings.
        /// </summary>
        [DataMember(Name = "isPrintBlackAndWhiteSupported")]
        public Boolean IsPrintBlackAndWhiteSupported
        {
            get;
            set;
        }

        [DataMember(Name = "isPrintFullColorSupported")]
        public Boolean IsPrintFullColorSupported
        {
            get;
            set;
        }

        [DataMember(Name = "isCopyBlackAndWhiteSupported")]
        public Boolean IsCopyBlackAndWhiteSupported
        {
            get;
            set;
        }

        [DataMember(Name = "isCopySingleColorSupported")]
        public Boolean IsCopySingleColorSupported
        {
            get;
            set;
        }

        [DataMember(Name = "isCopyFullColorSupported")]
        public Boolean IsCopyFullColorSupported
        {
            get;
            set;
        }

        [DataMember(Name = "isFaxTxSupported")]
        public Boolean IsFaxTxSupported
        {
            get;
            set;
        }

        [DataMember(Name = "isSendSupported")]
        public Boolean IsSendSupported
        {
            get;
            set;
        }

        [DataMember(Name = "isStoreInBoxSupported")]
        public Boolean IsStoreInBoxSupported
        {
            get;
            set;
        }

        [DataMember(Name = "isStoringInMemorySupported")]
        public Boolean IsStoringInMemorySupported
        {
            get;
            set;
        }

        /// <summary>
        /// The last three copy flags line up with the three restriction enums of
        /// JobAuthorizationSettings rather than with its yes/no permissions.
        /// </summary>
        [DataMember(Name = "isCopyDuplexSupported")]
        public Boolean IsCopyDuplexSupported
        {
            get;
            set;
        }

        [DataMember(Name = "isCopyCombinationSupported")]
        public Boolean IsCopyCombinationSupported
        {
            get;
            set;
        }

        [DataMember(Name = "isCopyEcoPrintSupported")]
        public Boolean IsCopyEcoPrintSupported
        {
            get;
            set;
        }
        #endregion
    }
}
