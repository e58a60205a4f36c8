/*
 * Holds a pair of signed int bounds, serialized under the keys low and high.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System.Runtime.Serialization;

    [DataContract(Name = "confidenceInterval")]
    public class ConfidenceInterval
    {
        /// <summary>
        /// No setter compares the two bounds, so a Low above High is stored as given, and either
        /// bound may be negative.
        /// </summary>
        private int low;
        private int high;

        [DataMember(Name = "low")]
        public int Low
        {
            get
            {
                return this.low;
            }

            set
            {
                this.low = value;
            }
        }

        [DataMember(Name = "high")]
        public int High
        {
            get
            {
                return this.high;
            }

            set
            {
                this.high = value;
            }
        }
    }
}
