/*
 * Extends a device capability model with one boolean "Specified" flag per capability and renders
 * those flags as text. Every flag is marked IgnoreDataMember, so none of them is written to the
 * data-contract payload and each lives only on the in-memory object. ToString finds the flags by
 * reflection instead of naming them, so a flag added to this class shows up in its output without
 * further edits.
 */
using System.Reflection;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    [DataContract(Name = "deviceCapabilityExtended")]
    public class DeviceCapabilityExtended : DeviceCapability
    {   
        /// <summary>
        /// Nothing in this class sets these flags, so each stays false until a caller assigns it.
        /// </summary>
        [IgnoreDataMember]
        public bool IsColorSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSupportDuplexSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSupportHddSsdSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSupportScannerSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSupportFaxSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsOptionalHddInstalledSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSupportStapleSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSupportPunchSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSupportCardReaderSpecified { get; set; }

        [IgnoreDataMember]
        public bool AllowlistingValueSpecified { get; set; }

        [IgnoreDataMember]
        public bool SecureBootValueSpecified { get; set; }

        [IgnoreDataMember]
        public bool SecureBootFWValueSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSupportAddressBookSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSupportDocumentBoxSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSupportUserListSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSupportJobLogSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSslSupportedSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSupportMaintenanceKitSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSupportCloudAccessSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsSslEnabledSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsScanExtensionActivatedSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsPdfSearchableSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsWifiConnectedSpecified { get; set; }

        [IgnoreDataMember]
        public bool IsMFPSupportedSpecified { get; set; }

        public override string ToString()
        {
            string returnValue = string.Empty;

            // Using DeclaredOnly with typeof(DeviceCapabilityExtended) limits the scan to public
            // instance properties declared in this class, so inherited DeviceCapability members
            // are never listed. The "*" pattern matches every name.
            MemberInfo[] infoes = typeof(DeviceCapabilityExtended).GetMember("*", MemberTypes.Property,
                                                     BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            foreach (var member in infoes)
            {
                PropertyInfo propInfo = member as PropertyInfo;
                if (propInfo != null)
                {
                    // The unboxing cast requires every property declared here to be bool; a
                    // property of any other type makes this line throw InvalidCastException. Each
                    // entry starts with the line break and indentation held in the verbatim
                    // string, for example "IsColorSpecified - False".
                    returnValue += $@"
                    {propInfo.Name} - {(bool)propInfo.GetValue(this)}";
                }
            }

            // With no declared properties this would be the empty string.
            return returnValue;
        }
    }
}
