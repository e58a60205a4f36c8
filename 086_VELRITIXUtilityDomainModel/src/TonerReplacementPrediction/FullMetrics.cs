/*
 * Holds one full cartridge reading: when it was taken, which toner, its level, capacity and
 * coverage, and the device counter. FullInput carries a list of these and IncrementalInput carries
 * one, so both input shapes share this contract. It has every member of BaseMetrics plus
 * TonerCapacity and TonerCoverage, but does not inherit from it, so the two types are not
 * assignable to each other.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "fullMetrics")]
    public class FullMetrics
    {
        private DateTime timestamp;
        private string tonerName;
        private string tonerSerialNumber;
        /// <summary>
        /// ushort, so the level fits 0 to 65535, and no setter bounds it any further.
        /// </summary>
        private ushort tonerLevel;
        /// <summary>
        /// Unsigned 32-bit, so a negative capacity cannot be represented, and a capacity absent
        /// from the input stays 0.
        /// </summary>
        private uint tonerCapacity;
        /// <summary>
        /// double, so it can hold fractional values as well as NaN or infinity, and nothing here
        /// checks for them.
        /// </summary>
        private double tonerCoverage;
        /// <summary>
        /// Nullable, so a reading without a counter is null rather than 0.
        /// </summary>
        private uint? deviceCounter;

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
    }
}
