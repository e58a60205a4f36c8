using System.Reflection;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using VELRITIX.Utility.DomainModel.DeviceList;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Extends the device model with device related DataTable column info
    /// </summary>
    [DataContract(Name = "deviceModelExtended")]
    public class DeviceModelExtended : DeviceModel
    {
        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool BaseModelNameSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool HostNameSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool SubnetMaskSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool MACAddressSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool DescriptionSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool OemBrandNameSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool LocationSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool PrintSpeedSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool EquipmentIdSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool RegistrationStatusSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool ServerUrlSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool AuthModeSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool IsHddSsdSupportedSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool IsFaxSupportedSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool IsOptHddInstalledSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool IsScanExtActivatedSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool IsPdfSearchableSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool IsLocWritableSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool IsAssetNumWriteSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool IsWifiConnectedSpecified { get; set; }

        /// <summary>
        /// specified or not
        /// </summary>
        [IgnoreDataMember]
        public bool IsDualContainerSpecified { get; set; }
        /// <summary>
        /// Overrides ToString()
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Only this class's own public instance properties are listed, so the inherited device
            // model values never appear; every listed property is a bool Specified flag, which the
            // cast in the loop relies on.
            MemberInfo[] arrPropetyInfos = typeof(DeviceModelExtended).GetMember("*", MemberTypes.Property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            // Each flag is appended on its own indented line in the form "Name - True", so an
            // object with no declared properties yields an empty string.
            string builder = string.Empty;
            // GetMember with "*" matches every property name, and the type check below keeps only
            // PropertyInfo entries; the order follows what reflection returns and is not
            // guaranteed to be stable.
            foreach (MemberInfo memberInfo in arrPropetyInfos)
            {
                if (memberInfo is PropertyInfo propetyInfo)
                {
                    // The cast to bool holds only while every declared property is a bool; adding
                    // a property of any other type here makes ToString throw an
                    // InvalidCastException.
                    builder += $"\r\n                    {propetyInfo.Name} - {(bool)propetyInfo.GetValue(this)}";
                }
            }

            // The text starts with a line break, so callers that embed it in a log message get the
            // flags on separate lines below that message.
            return builder;
        }
    }
}
