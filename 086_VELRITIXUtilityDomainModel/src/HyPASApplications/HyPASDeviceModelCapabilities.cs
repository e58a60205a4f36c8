using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// A HyPAS device model capabilities.
    /// </summary>
    [DataContract(Name = "hyPASDeviceModelCapabilities")]
    public sealed class HyPASDeviceModelCapabilities
    {
        #region Field

        /// <summary>
        /// The nullable members keep "unknown" apart from a reported false or zero.
        /// </summary>
        private string deviceId;
        private string modelName;
        private bool? isHyPASSupported;
        /// <summary>
        /// Null means no maximum was reported, which is not the same as a limit of zero.
        /// </summary>
        private int? hyPASMaximumCount;
        private bool? isBravaLiaSupportModel;

        #endregion

        #region Property

        /// <summary>
        /// The device ID.
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }
        /// <summary>
        /// The model name.
        /// </summary>
        [DataMember(Name = "modelName")]
        public string ModelName
        {
            get { return modelName; }
            set { modelName = value; }
        }
        /// <summary>
        /// Indicates whether HyPAS is supported.
        /// </summary>
        [DataMember(Name = "isHyPASSupported")]
        public bool? IsHyPASSupported
        {
            get { return isHyPASSupported; }
            set { isHyPASSupported = value; }
        }
        /// <summary>
        /// The maximum HyPAS application count.
        /// </summary>
        [DataMember(Name = "hyPASMaximumCount")]
        public int? HyPASMaximumCount
        {
            get { return hyPASMaximumCount; }
            set { hyPASMaximumCount = value; }
        }

        /// <summary>
        /// Indicates whether KODs were introduced and they rely on the BravaLiaService.
        /// </summary>
        [DataMember(Name = "isBravaLiaSupportModel")]
        public bool? IsBravaLiaSupportModel
        {
            // Null means the model did not report this, which is not the same as false.
            get { return isBravaLiaSupportModel; }
            set { isBravaLiaSupportModel = value; }
        }
        #endregion

    }
}
