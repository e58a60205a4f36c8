/*
 * Records one rejected reading: its timestamp, the raw value as a string and a reason string.
 * PreprocessingOutput collects these in its invalidTonerEntries list.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "invalidMetric")]
    public class InvalidMetric
    {
        private DateTime timestamp;
        /// <summary>
        /// A string rather than a number, so it can hold text that is not a valid number as well as
        /// a numeric value.
        /// </summary>
        private string value;
        private string reason;

        [DataMember(Name = "timestamp")]
        public DateTime Timestamp
        {
            get
            {
                return this.timestamp;
            }

            set
            {
                this.timestamp = value;
            }
        }

        [DataMember(Name = "value")]
        public string Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;
            }
        }

        [DataMember(Name = "reason")]
        public string Reason
        {
            get
            {
                return this.reason;
            }

            set
            {
                this.reason = value;
            }
        }
    }
}
