/*
 * Groups what a device reports about its functions, such as option kits, HYPAS applications,
 * emulations and option serial numbers, for the XML serializer. A null reference property writes
 * no element. The two nullable HYPAS counts have no ShouldSerialize method, so a null one is
 * written as an xsi:nil element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// Contains information about all functionalities available on a device.
    /// </summary>
    public class FunctionalityInformation
    {
        /// <summary>
        /// A list marked with XmlElement gets no wrapper element: each kit is written as its own
        /// option_kit_information element, and repeated elements are read back into this list.
        /// </summary>
        [XmlElement("option_kit_information")]
        public List<OptionKitInformation> OptionKitInformation { get; set; }

        [XmlElement("hypas_application_information")]
        public List<HYPASApplicationInformation> HYPASApplicationInformation { get; set; }

        /// <summary>
        /// This is a single object, not a list, so at most one fiery_option_information element is
        /// written.
        /// </summary>
        [XmlElement("fiery_option_information")]
        public FieryOptionInformation FieryOptionInformation { get; set; }

        [XmlElement("policy_manager_information")]
        public PolicyManagerInformation PolicyManagerInformation { get; set; }

        [XmlElement("emulation_information")]
        public List<EmulationInformation> EmulationInformation { get; set; }

        /// <summary>
        /// HYPAS embedded API version number.
        /// </summary>
        [XmlElement("hypas_embedded_api_version")]
        public string HyPASEmbededAPIVersion { get; set; }

        /// <summary>
        /// Maximum HyPAS application count installed.
        /// </summary>
        [XmlElement("max_hypas_appl_num")]
        public int? MAXHyPASApplicationNumber { get; set; }

        #region Remote Diagnosis Tool For Customer Engineer

        [XmlElement("option_serial_number_information")]
        public List<OptionSerialNumberInformation> OptionSerialNumberInformation { get; set; }

        #endregion

        #region Google Prjint - changes for ios

        [XmlElement("remote_maintenance_information")]
        public RemoteMaintenanceInformation RemoteMaintenanceInformation { get; set; }

        #endregion

        #region TMMSC Phase 3.1

        /// <summary>
        /// Number of maximum HYPAS application installed on mobile.
        /// </summary>
        [XmlElement("max_hypas_appl_num_for_mobile")]
        public int? MaxHYPASAppNumberMobile { get; set; }

        #endregion
    }
}
