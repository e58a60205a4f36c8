/*
 * Pairs a list of rejected readings, as InvalidMetric entries, with a history of readings as
 * BaseMetrics. Both lists are null until set and are stored without copying.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "preprocessingOutput")]
    public class PreprocessingOutput
    {
        /// <summary>
        /// The key invalidTonerEntries is also used by PredictionOutputWithDebugInfo with tuple
        /// elements, so the two payloads cannot be read interchangeably under that key.
        /// </summary>
        private List<InvalidMetric> invalidTonerEntries;
        /// <summary>
        /// BaseMetrics elements, so each has a nullable counter and no capacity or coverage.
        /// </summary>
        private List<BaseMetrics> preprocessedMetricsHistory;

        [DataMember(Name = "invalidTonerEntries")]
        public List<InvalidMetric> InvalidTonerEntries
        {
            get
            {
                return this.invalidTonerEntries;
            }

            set
            {
                this.invalidTonerEntries = value;
            }
        }

        [DataMember(Name = "preprocessedMetricsHistory")]
        public List<BaseMetrics> PreprocessedMetricsHistory
        {
            get
            {
                return this.preprocessedMetricsHistory;
            }

            set
            {
                this.preprocessedMetricsHistory = value;
            }
        }
    }
}
