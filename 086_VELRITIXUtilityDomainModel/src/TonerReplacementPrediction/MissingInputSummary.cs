/*
 * Pairs a count of consecutive missing days with an occurrence count, both unsigned, as one entry
 * of InputSummary.MissingDataPointSummary.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System.Runtime.Serialization;

    [DataContract(Name = "missingInputSummary")]
    public class MissingInputSummary
    {
        /// <summary>
        /// uint, so neither count can be negative, and the setters accept zero.
        /// </summary>
        private uint consecutiveDaysMissing;
        private uint occurrenceCount;

        [DataMember(Name = "consecutiveDaysMissing")]
        public uint ConsecutiveDaysMissing
        {
            get
            {
                return this.consecutiveDaysMissing;
            }

            set
            {
                this.consecutiveDaysMissing = value;
            }
        }

        [DataMember(Name = "occurrenceCount")]
        public uint OccurrenceCount
        {
            get
            {
                return this.occurrenceCount;
            }

            set
            {
                this.occurrenceCount = value;
            }
        }
    }
}
