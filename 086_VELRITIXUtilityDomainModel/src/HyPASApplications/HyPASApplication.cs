/*
 * Serializable snapshot of one HyPAS application as reported for a device: identity, status,
 * categories, license, trial data, state and manufacturer. The nullable members can tell "not
 * reported" apart from a real value. Enum and int members cannot, and fall back to their default
 * of 0 when absent from the payload. ToString gives a one-line summary of a subset of these
 * members for logging.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.HyPASApplications;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// The HyPAS applications entity.
    /// </summary>
    [DataContract(Name = "hyPAS")]
    public class HyPASApplication
    {
        #region Fields

        private string deviceId;
        private string id;
        private string name;
        private HyPASStatus status;
        /// <summary>
        /// The setter stores the list reference it is given. Later changes to that list show
        /// through Category, and the list can be null when never set.
        /// </summary>
        private System.Collections.Generic.IList<HyPASCategory> category;
        private HyPASLicenseType licenseType;
        private DateTime? licenseDate;
        private HyPASProgramType type;
        private string version;
        /// <summary>
        /// A plain int, so an absent value reads as 0, the same as zero trials remaining.
        /// </summary>
        private int remainingTrialCounts;
        private DateTime? trialExpirationDate;
        private HyPASStateType stateType;
        private string manufacturer;

        /// <summary>
        /// Null means the value was not reported. It is not the same as false.
        /// </summary>
        private bool? isActivationKeyRequired;
        private bool? trialLicenseCanBeEnabled;
        #endregion

        #region Properties

        [DataMember(Name = "deviceId")]
        public string DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }

        [DataMember(Name = "id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Name is the only member here marked [Required]; Id and DeviceId are not.
        /// </summary>
        [DataMember(Name = "name")]
        [Required]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember(Name = "status")]
        public HyPASStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        [DataMember(Name = "category")]
        public System.Collections.Generic.IList<HyPASCategory> Category
        {
            get { return category; }
            set { category = value; }
        }

        /// <summary>
        /// The wire name is "license", not "licenseType", so payloads must use that key.
        /// </summary>
        [DataMember(Name = "license")]
        public HyPASLicenseType LicenseType
        {
            get { return licenseType; }
            set { licenseType = value; }
        }
        [DataMember(Name = "licenseDate")]
        public DateTime? LicenseDate
        {
            get { return licenseDate; }
            set { licenseDate = value; }
        }

        [DataMember(Name = "type")]
        public HyPASProgramType Type
        {
            get { return type; }
            set { type = value; }
        }
        [DataMember(Name = "version")]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        [DataMember(Name = "remainingTrialCounts")]
        public int RemainingTrialCounts
        {
            get { return remainingTrialCounts; }
            set { remainingTrialCounts = value; }
        }
        [DataMember(Name = "trialExpirationDate")]
        public DateTime? TrialExpirationDate
        {
            get { return trialExpirationDate; }
            set { trialExpirationDate = value; }
        }
        [DataMember(Name = "stateType")]
        public HyPASStateType StateType
        {
            get { return stateType; }
            set { stateType = value; }
        }

        [DataMember(Name = "manufacturer")]
        public string Manufacturer
        {
            get { return manufacturer; }
            set { manufacturer = value; }
        }

        [DataMember(Name = "isActivationKeyRequired")]
        public bool? IsActivationKeyRequired
        {
            get { return isActivationKeyRequired; }
            set { isActivationKeyRequired = value; }
        }

        [DataMember(Name = "trialLicenseCanBeEnabled")]
        public bool? TrialLicenseCanBeEnabled
        {
            get { return trialLicenseCanBeEnabled; }
            set { trialLicenseCanBeEnabled = value; }
        }

        #endregion

        #region Methods.Overrided

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Builds e.g. { Id="a1", Name="Scan", Version="1.0", Status="...", LicenseType="...",
            // LicenseDate="", Type="..."}. Null strings and a null LicenseDate print as empty
            // quotes. A date is formatted with the current culture. DeviceId, Category, trial,
            // state and manufacturer data are left out.
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.AppendFormat(" Id=\"{0}\",", Id);
            builder.AppendFormat(" Name=\"{0}\",", Name);
            builder.AppendFormat(" Version=\"{0}\",", Version);
            builder.AppendFormat(" Status=\"{0}\",", Status);            
            builder.AppendFormat(" LicenseType=\"{0}\",", LicenseType);
            builder.AppendFormat(" LicenseDate=\"{0}\",", LicenseDate);
            // The last entry has no trailing comma, so the closing brace follows it directly.
            builder.AppendFormat(" Type=\"{0}\"", Type);
            builder.Append("}");

            return builder.ToString();
        }

        #endregion
    }
}
