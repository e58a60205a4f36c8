/*
 * Bundles a device model, an optional threshold setting and the full list of FullMetrics readings
 * for one device into one input contract.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "fullInput")]
    public class FullInput
    {
        private string deviceModel;
        /// <summary>
        /// Null when the key is absent from the input; when present it is a ushort, from 0 to
        /// 65535.
        /// </summary>
        private ushort? tonerLowSetting;
        /// <summary>
        /// The setter stores the caller's list itself without copying, and the field is null until
        /// set.
        /// </summary>
        private List<FullMetrics> deviceHistory;

        [DataMember(Name = "deviceModel")]
        public string DeviceModel
        {
            get
            {
                return this.deviceModel;
            }

            set
            {
                this.deviceModel = value;
            }
        }

        /// <summary>
        /// The wire key is tonerLowSeting, spelled as shown, so payloads must use that exact key
        /// for this property to be filled.
        /// </summary>
        [DataMember(Name = "tonerLowSeting")]
        public ushort? TonerLowSetting
        {
            get
            {
                return this.tonerLowSetting;
            }

            set
            {
                this.tonerLowSetting = value;
            }
        }

        [DataMember(Name = "deviceHistory")]
        public List<FullMetrics> DeviceHistory
        {
            get
            {
                return this.deviceHistory;
            }

            set
            {
                this.deviceHistory = value;
            }
        }
    }
}
