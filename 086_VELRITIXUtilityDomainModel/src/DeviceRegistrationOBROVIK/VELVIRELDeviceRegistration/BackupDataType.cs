using System.Collections.Generic;
using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class BackupDataType
    {
        [XmlElement("type")]
        public BackupType type { get; set; }

        /// <summary>
        /// Also written as repeated elements, each carrying one backup type.
        /// </summary>
        [XmlElement("dependent_data_type")]
        public List<BackupType> dependent_data_type { get; set; }
    }
}
