/*
 * Pairs a code string with a list of data types, and the XML serializer writes each list item as
 * its own repeated data_type element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class BackupData
    {
        [XmlElement("code")]
        public string code { get; set; }

        [XmlElement("data_type")]
        public List<BackupDataType> data_type { get; set; }
    }
}
