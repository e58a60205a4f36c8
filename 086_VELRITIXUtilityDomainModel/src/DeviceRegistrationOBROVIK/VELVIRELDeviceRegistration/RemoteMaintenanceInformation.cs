using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// Features are written as repeated supported_feature elements with no wrapper. A null
    /// BackupData is left out.
    /// </summary>
    public class RemoteMaintenanceInformation
    {
        // No file names the values of this type, and the XML serializer writes an enum by name
        // only: it is not written (a type without names would fail the whole request).
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.XmlElement("supported_feature")]
        public List<RemoteMaintenanceFeatureType> SupportedFeature { get; set; }

        [System.Xml.Serialization.XmlElement("backup_data")]
        public BackupData BackupData { get; set; }
    }
}
