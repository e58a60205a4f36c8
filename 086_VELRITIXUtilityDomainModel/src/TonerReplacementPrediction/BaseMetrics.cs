/*
 * Holds one toner and device reading as a data contract, so a serializer reads and writes it under
 * the lowercase keys given in the DataMember attributes. Each property is a plain get and set over
 * its backing field with no checks, so any value that fits the type is stored exactly as given.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The contract name partialMetrics differs from the class name, and the serializer uses the
    /// attribute's name.
    /// </summary>
    [DataContract(Name = "partialMetrics")]
    public class BaseMetrics
    {
        private DateTime timestamp;
        private ushort tonerLevel;
        /// <summary>
        /// Nullable, unlike DeviceMetrics.DeviceCounter, so a reading may carry no counter at all
        /// and null stays distinct from a counter of zero.
        /// </summary>
        private uint? deviceCounter;
        private string tonerName;
        private string tonerSerialNumber;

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

        [DataMember(Name = "tonerLevel")]
        public ushort TonerLevel
        {
            get
            {
                return this.tonerLevel;
            }

            set
            {
                this.tonerLevel = value;
            }
        }

        [DataMember(Name = "deviceCounter")]
        public uint? DeviceCounter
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

        [DataMember(Name = "tonerName")]
        public string TonerName
        {
            get
            {
                return this.tonerName;
            }

            set
            {
                this.tonerName = value;
            }
        }

        [DataMember(Name = "tonerSerialNumber")]
        public string TonerSerialNumber
        {
            get
            {
                return this.tonerSerialNumber;
            }

            set
            {
                this.tonerSerialNumber = value;
            }
        }
    }
}
