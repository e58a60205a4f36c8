/*
 * Summary figures over a set of values: count, minimum, maximum, mean, sd and median, serialized
 * under those lower-case names in the contract statistics. The class only carries results. None of
 * them are computed or checked against each other here, so a minimum above the maximum, for
 * example, would be stored without complaint.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "statistics")]
    public class Statistics
    {
        /// <summary>
        /// Every field defaults to zero, so Count is the only way to tell an unfilled instance
        /// (count 0) from real figures that happen to be 0.
        /// </summary>
        private int count;
        private decimal minimum;
        private decimal maximum;
        private decimal mean;
        /// <summary>
        /// These fields are decimal rather than double, so values are held in base ten without
        /// binary rounding.
        /// </summary>
        private decimal sd;
        private decimal median;

        [DataMember(Name = "count")]
        public int Count
        {
            get
            {
                return this.count;
            }
            set
            {
                this.count = value;
            }
        }

        [DataMember(Name = "minimum")]
        public decimal Minimum
        {
            get
            {
                return this.minimum;
            }
            set
            {
                this.minimum = value;
            }
        }

        [DataMember(Name = "maximum")]
        public decimal Maximum
        {
            get
            {
                return this.maximum;
            }
            set
            {
                this.maximum = value;
            }
        }

        [DataMember(Name = "mean")]
        public decimal Mean
        {
            get
            {
                return this.mean;
            }
            set
            {
                this.mean = value;
            }
        }

        [DataMember(Name = "sd")]
        public decimal SD
        {
            get
            {
                return this.sd;
            }
            set
            {
                this.sd = value;
            }
        }

        [DataMember(Name = "median")]
        public decimal Median
        {
            get
            {
                return this.median;
            }
            set
            {
                this.median = value;
            }
        }

    }
}
