/*
 * Pairs two BaseMetrics snapshots taken around one toner replacement, one before it and one at it,
 * serialized as metricsBeforeReplacement and metricsAtReplacement.
 */
using System.Runtime.Serialization;
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "tonerReplacementMetrics")]
    public class TonerReplacementMetrics
    {
        private BaseMetrics metricsBeforeReplacement;
        /// <summary>
        /// Nothing requires both snapshots to be set, so either reference may be null, and
        /// comparing the two needs a null check on each.
        /// </summary>
        private BaseMetrics metricsAtReplacement;

        [DataMember(Name = "metricsBeforeReplacement")]
        public BaseMetrics MetricsBeforeReplacement
        {
            get
            {
                return this.metricsBeforeReplacement;
            }
            set
            {
                this.metricsBeforeReplacement = value;
            }
        }

        [DataMember(Name = "metricsAtReplacement")]
        public BaseMetrics MetricsAtReplacement
        {
            get
            {
                return this.metricsAtReplacement;
            }
            set
            {
                this.metricsAtReplacement = value;
            }
        }
    }
}
