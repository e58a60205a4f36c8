/*
 * Groups the inputs for a single new reading: device details, toner details, prediction settings
 * and one FullMetrics under the key metrics. Each member is a nested contract that stays null when
 * its key is missing from the input, so each must be checked before its properties are read.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System.Runtime.Serialization;

    [DataContract(Name = "incrementalInput")]
    public class IncrementalInput
    {
        private DeviceDetails deviceDetails;
        private TonerDetails tonerDetails;
        /// <summary>
        /// PredictionSettings.TonerLow is uint?, while FullInput.TonerLowSetting is ushort?, so a
        /// value above 65535 fits here but not in FullInput.
        /// </summary>
        private PredictionSettings predictionSettings;
        /// <summary>
        /// A single reading, unlike the list held in FullInput.DeviceHistory.
        /// </summary>
        private FullMetrics metrics;

        [DataMember(Name = "deviceDetails")]
        public DeviceDetails DeviceDetails
        {
            get
            {
                return this.deviceDetails;
            }

            set
            {
                this.deviceDetails = value;
            }
        }

        [DataMember(Name = "tonerDetails")]
        public TonerDetails TonerDetails
        {
            get
            {
                return this.tonerDetails;
            }

            set
            {
                this.tonerDetails = value;
            }
        }

        [DataMember(Name = "predictionSettings")]
        public PredictionSettings PredictionSettings
        {
            get
            {
                return this.predictionSettings;
            }

            set
            {
                this.predictionSettings = value;
            }
        }

        [DataMember(Name = "metrics")]
        public FullMetrics Metrics
        {
            get
            {
                return this.metrics;
            }

            set
            {
                this.metrics = value;
            }
        }
    }
}
