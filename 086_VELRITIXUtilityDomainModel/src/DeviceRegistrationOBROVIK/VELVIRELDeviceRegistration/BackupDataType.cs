using System.Collections.Generic;
using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class BackupDataType
    {
        // No file names the values of this type, and the XML serializer writes an enum by name
        // only: it is not written (a type without names would fail the whole request).
        [System.Xml.Serialization.XmlIgnore]
        [XmlElement("type")]
        public BackupType type { get; set; }

        /// <summary>
        /// Also written as repeated elements, each carrying one backup type.
        /// </summary>
        // No file names the values of this type, and the XML serializer writes an enum by name
        // only: it is not written (a type without names would fail the whole request).
        [System.Xml.Serialization.XmlIgnore]
        [XmlElement("dependent_data_type")]
        public List<BackupType> dependent_data_type { get; set; }
    }
}
