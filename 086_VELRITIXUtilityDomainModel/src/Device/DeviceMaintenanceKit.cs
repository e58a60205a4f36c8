namespace VELRITIX.Utility.DomainModel.Device
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a DeviceMaintenanceKit entity.
    /// </summary>
    [DataContract(Name = "deviceMaintenanceKit")]
    public class DeviceMaintenanceKit
    {
        #region Private Fields

        /// <summary>
        /// Device m-kit name.
        /// </summary>
        private string mKitName;

        /// <summary>
        /// Device m-kit type.
        /// </summary>
        private int mKitType;

        /// <summary>
        /// Device m-kit utilization.
        /// </summary>
        private int mKitUtilization;

        /// <summary>
        /// Current counter of device m-kit in current month.
        /// </summary>
        private int mKitCurrentCounter;

        /// <summary>
        /// The counter value of device m-kit replacing estimate lining.
        /// </summary>
        private int mKitPresetCounter;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the field 'MKitName'.
        /// </summary>
        [DataMember(Name = "mKitName")]
        public string MKitName { get => mKitName; set => mKitName = value; }

        /// <summary>
        /// Gets or sets the field 'MKitType'.
        /// </summary>
        [DataMember(Name = "mKitType")]
        public int MKitType { get => mKitType; set => mKitType = value; }

        /// <summary>
        /// Gets or sets the field 'MKitUtilization'.
        /// </summary>
        [DataMember(Name = "mKitUtilization")]
        public int MKitUtilization { get => mKitUtilization; set => mKitUtilization = value; }

        /// <summary>
        /// Gets or sets the field 'MKitCurrentCounter'.
        /// </summary>
        [DataMember(Name = "mKitCurrentCounter")]
        public int MKitCurrentCounter { get => mKitCurrentCounter; set => mKitCurrentCounter = value; }

        /// <summary>
        /// Gets or sets the field 'MKitPresetCounter'.
        /// </summary>
        [DataMember(Name = "mKitPresetCounter")]
        public int MKitPresetCounter { get => mKitPresetCounter; set => mKitPresetCounter = value; }

        #endregion
    }
}
