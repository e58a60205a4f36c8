/*
 * One timestamped reading for a toner: its name and serial number, current level, capacity and
 * coverage, serialized under the contract tonerMetrics. Fields are stored exactly as given.
 * Nothing converts the level against the capacity or checks that the two agree.
 */
using System.Runtime.Serialization;
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "tonerMetrics")]
    public class TonerMetrics
    {
        /// <summary>
        /// A DateTime whose Kind is whatever the caller supplies, and an unset reading holds
        /// DateTime.MinValue.
        /// </summary>
        private DateTime timestamp;
        private string tonerName;
        private string tonerSerialNumber;
        /// <summary>
        /// As a ushort, the level is limited to 0 through 65535. An int above that range must be
        /// cast in, and an unchecked cast wraps, so 65536 becomes 0.
        /// </summary>
        private ushort tonerLevel;
        /// <summary>
        /// As a uint, the capacity runs from 0 up to 4,294,967,295 and can never be negative.
        /// </summary>
        private uint tonerCapacity;
        /// <summary>
        /// A double, unlike the integer level and capacity, so fractional coverage is kept.
        /// </summary>
        private double tonerCoverage;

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

        [DataMember(Name = "tonerCapacity")]
        public uint TonerCapacity
        {
            get
            {
                return this.tonerCapacity;
            }
            set
            {
                this.tonerCapacity = value;
            }
        }

        [DataMember(Name = "tonerCoverage")]
        public double TonerCoverage
        {
            get
            {
                return this.tonerCoverage;
            }
            set
            {
                this.tonerCoverage = value;
            }
        }
    }
}
