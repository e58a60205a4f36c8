using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// Each enum value becomes its own supported_function element, with no wrapper element.
    /// </summary>
    public class PolicyManagerInformation
    {
        // No file names the values of this type, and the XML serializer writes an enum by name
        // only: it is not written (a type without names would fail the whole request).
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.XmlElement("supported_function")]
        public List<PolicyManagerFunctionType> PolicyManagerInformationType { get; set; }
    }
}
