/*
 * Carries a full prediction result back to the caller: a result string and message, the predicted
 * dates of low and empty, a page estimate with its confidence interval, the replacement history,
 * three Statistics blocks and the InputSummary. PredictionOutputWithDebugInfo extends it with
 * diagnostic lists, and PredictionOutputLite repeats its first eight members under the same wire
 * keys. Every member is a settable property with no logic, so the code that builds a result
 * decides which members are filled.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// No DataMember sets Order, so DataContractSerializer writes these members alphabetically by
    /// wire name rather than in declaration order, and a derived type's members come after all of
    /// these.
    /// </summary>
    [DataContract(Name = "predictionOutput")]
    public class PredictionOutput
    {
        /// <summary>
        /// Plain strings with no fixed set of values defined in this code.
        /// </summary>
        private string result;
        private string message;
        /// <summary>
        /// Non-nullable DateTime, so an unset date serializes as DateTime.MinValue instead of being
        /// left out; LastTonerReplacementDate is the only date here that can be null.
        /// </summary>
        private DateTime dateOfEmpty;
        private DateTime dateOfLow;
        /// <summary>
        /// Signed int, so unlike the unsigned counters in the inputs it can hold a negative number.
        /// </summary>
        private int pagesToEmpty;
        /// <summary>
        /// Its Low and High are ints, the same type as PagesToEmpty.
        /// </summary>
        private ConfidenceInterval confidenceInterval;
        /// <summary>
        /// Nullable, so the result can carry no replacement date at all.
        /// </summary>
        private DateTime? lastTonerReplacementDate;
        /// <summary>
        /// Stored by reference without copying, so later changes to the assigned list show through
        /// this property.
        /// </summary>
        private List<TonerReplacementMetrics> tonerReplacementHistory;
        /// <summary>
        /// The three Statistics members share one type, so each needs its own instance; if one
        /// object is assigned to two of them, a change made through either is seen by both.
        /// </summary>
        private Statistics statsOfLevelBeforeReplacements;
        private Statistics statsOfDaysBetweenReplacements;
        private Statistics statsOfPagesBetweenReplacements;
        /// <summary>
        /// Nested contract; PredictionOutputLite carries only its NoiseRatio and DataPointDensity
        /// values.
        /// </summary>
        private InputSummary inputSummary;

        [DataMember(Name = "result")]
        public string Result
        {
            get
            {
                return this.result;
            }

            set
            {
                this.result = value;
            }
        }

        [DataMember(Name = "message")]
        public string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                this.message = value;
            }
        }

        [DataMember(Name = "dateOfEmpty")]
        public DateTime DateOfEmpty
        {
            get
            {
                return this.dateOfEmpty;
            }

            set
            {
                this.dateOfEmpty = value;
            }
        }

        [DataMember(Name = "dateOfLow")]
        public DateTime DateOfLow
        {
            get
            {
                return this.dateOfLow;
            }

            set
            {
                this.dateOfLow = value;
            }
        }

        [DataMember(Name = "pagesToEmpty")]
        public int PagesToEmpty
        {
            get
            {
                return this.pagesToEmpty;
            }

            set
            {
                this.pagesToEmpty = value;
            }
        }

        [DataMember(Name = "confidenceInterval")]
        public ConfidenceInterval ConfidenceInterval
        {
            get
            {
                return this.confidenceInterval;
            }

            set
            {
                this.confidenceInterval = value;
            }
        }

        [DataMember(Name = "lastTonerReplacementDate")]
        public DateTime? LastTonerReplacementDate
        {
            get
            {
                return this.lastTonerReplacementDate;
            }

            set
            {
                this.lastTonerReplacementDate = value;
            }
        }

        [DataMember(Name = "tonerReplacementHistory")]
        public List<TonerReplacementMetrics> TonerReplacementHistory
        {
            get
            {
                return this.tonerReplacementHistory;
            }

            set
            {
                this.tonerReplacementHistory = value;
            }
        }

        [DataMember(Name = "statsOfLevelBeforeReplacements")]
        public Statistics StatsOfLevelBeforeReplacements
        {
            get
            {
                return this.statsOfLevelBeforeReplacements;
            }

            set
            {
                this.statsOfLevelBeforeReplacements = value;
            }
        }

        [DataMember(Name = "statsOfDaysBetweenReplacements")]
        public Statistics StatsOfDaysBetweenReplacements
        {
            get
            {
                return this.statsOfDaysBetweenReplacements;
            }

            set
            {
                this.statsOfDaysBetweenReplacements = value;
            }
        }

        [DataMember(Name = "statsOfPagesBetweenReplacements")]
        public Statistics StatsOfPagesBetweenReplacements
        {
            get
            {
                return this.statsOfPagesBetweenReplacements;
            }

            set
            {
                this.statsOfPagesBetweenReplacements = value;
            }
        }

        [DataMember(Name = "inputSummary")]
        public InputSummary InputSummary
        {
            get
            {
                return this.inputSummary;
            }

            set
            {
                this.inputSummary = value;
            }
        }
    }
}
