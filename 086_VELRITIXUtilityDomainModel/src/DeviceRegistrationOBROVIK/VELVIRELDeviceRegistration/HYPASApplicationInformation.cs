using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// HYPAS application installed on the device.
    /// </summary>
    public class HYPASApplicationInformation
    {
        /// <summary>
        /// Name of application installed on the device.
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Application number. This is unique for the applications on MFP.
        /// </summary>
        [XmlElement("application_number")]
        public string ApplicationNumber { get; set; }

        /// <summary>
        /// Status of the application installed on the device.
        /// </summary>
        [XmlElement("status")]
        public Enum.ApplicationStatusType Status { get; set; }

        /// <summary>
        /// Version of application installed on the device.
        /// </summary>
        [XmlElement("version")]
        public string Version { get; set; }

        /// <summary>
        /// Type of application either IMAGE, TEXT, JPDIRECTPRINT etc.
        /// </summary>
        [XmlElement("program_type")]
        public Enum.ProgramType? ProgramType { get; set; }

        /// <summary>
        /// Nullable enum with no ShouldSerialize method, so a null one is written as an xsi:nil
        /// element. An element that is absent when reading leaves it null.
        /// </summary>
        [XmlElement("license_type")]
        public Enum.LicenseType? LicenseType { get; set; }

        /// <summary>
        /// Activation key required to authorised the application is enabled or not (ON/OFF).
        /// </summary>
        [XmlElement("activation_key_required")]
        public Enum.ActivationKeyRequiredType? ActivationKeyRequired { get; set; }

        /// <summary>
        /// This value is only set for trial application. This value is reported as ‘OFF’ if trial has been enabled and ‘ON’ otherwise.
        /// </summary>
        [XmlElement("trial_license_can_be_enabled")]
        public Enum.TrialLicenseEnabledType? TrialLicenseEnabled { get; set; }

        /// <summary>
        /// Application licensed date.
        /// </summary>
        [XmlElement("licensed_date")]
        public DateTimeInfo LicensedDate { get; set; }

        /// <summary>
        /// Number of times trail is remaining to be used.
        /// </summary>
        [XmlElement("remaining_trial_counts")]
        public int RemainingTrialCounts { get; set; }

        /// <summary>
        /// Expiration date of trial.
        /// </summary>
        [XmlElement("expiration_date_of_trial")]
        public DateTimeInfo ExpirationDateTrial { get; set; }

        /// <summary>
        /// Application state.
        /// </summary>
        [XmlElement("application_state")]
        public Enum.ApplicationStateType? ApplicationState { get; set; }

        /// <summary>
        /// Application developer name.
        /// </summary>
        [XmlElement("manufacturer")]
        public string Manufacturer { get; set; }

        /// <summary>
        /// Application categories.
        /// </summary>
        [XmlElement("application_category")]
        public List<Enum.ApplicationCategoryType> ApplicationCategory { get; set; }
    }
}
