using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// Each enum value becomes its own supported_function element, with no wrapper element.
    /// </summary>
    public class PolicyManagerInformation
    {
        [System.Xml.Serialization.XmlElement("supported_function")]
        public List<PolicyManagerFunctionType> PolicyManagerInformationType { get; set; }
    }
}
