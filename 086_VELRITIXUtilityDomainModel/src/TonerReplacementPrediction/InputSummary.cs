/*
 * Summarizes the input a result was computed from: the first and last readings as BaseMetrics, two
 * decimal measures and a list of MissingInputSummary entries. PredictionOutput nests it under
 * inputSummary, and PredictionOutputLite repeats its two decimal values at the top level.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = "inputSummary")]
    public class InputSummary
    {
        /// <summary>
        /// Both endpoints are BaseMetrics, whose counter is nullable, so either one may lack a
        /// counter.
        /// </summary>
        private BaseMetrics initialMetrics;
        private BaseMetrics lastMetrics;
        /// <summary>
        /// decimal, so these values are held without binary floating-point rounding; the setters
        /// enforce no range.
        /// </summary>
        private decimal noiseRatio;
        private decimal dataPointDensity;
        /// <summary>
        /// Each entry pairs a count of consecutive missing days with an occurrence count; the list
        /// is null until set and is stored without copying.
        /// </summary>
        private List<MissingInputSummary> missingDataPointSummary;

        [DataMember(Name = "initialMetrics")]
        public BaseMetrics InitialMetrics
        {
            get
            {
                return this.initialMetrics;
            }

            set
            {
                this.initialMetrics = value;
            }
        }

        [DataMember(Name = "lastMetrics")]
        public BaseMetrics LastMetrics
        {
            get
            {
                return this.lastMetrics;
            }

            set
            {
                this.lastMetrics = value;
            }
        }

        [DataMember(Name = "noiseRatio")]
        public decimal NoiseRatio
        {
            get
            {
                return this.noiseRatio;
            }

            set
            {
                this.noiseRatio = value;
            }
        }

        [DataMember(Name = "dataPointDensity")]
        public decimal DataPointDensity
        {
            get
            {
                return this.dataPointDensity;
            }

            set
            {
                this.dataPointDensity = value;
            }
        }

        [DataMember(Name = "missingDataPointSummary")]
        public List<MissingInputSummary> MissingDataPointSummary
        {
            get
            {
                return this.missingDataPointSummary;
            }

            set
            {
                this.missingDataPointSummary = value;
            }
        }
    }
}
