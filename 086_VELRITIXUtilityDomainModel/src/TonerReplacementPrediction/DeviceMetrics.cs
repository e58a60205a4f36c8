/*
 * Pairs a timestamp with a device counter, serialized as timestamp and deviceCounter.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "deviceMetrics")]
    public class DeviceMetrics
    {
        private DateTime timestamp;
        /// <summary>
        /// Not nullable here, so a counter missing from the input deserializes as 0 and cannot be
        /// told apart from a real zero.
        /// </summary>
        private uint deviceCounter;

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

        [DataMember(Name = "deviceCounter")]
        public uint DeviceCounter
        {
            get
            {
                return this.deviceCounter;
            }

            set
            {
                this.deviceCounter = value;
            }
        }
    }
}
