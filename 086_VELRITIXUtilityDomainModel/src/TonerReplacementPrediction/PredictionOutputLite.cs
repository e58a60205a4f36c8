/*
 * Gives a flatter result shape that reuses the types and wire keys of PredictionOutput's first
 * eight members, so a consumer reading only those keys can handle either payload. It does not
 * inherit from PredictionOutput, so no value is shared between the two, and a member added to one
 * class does not appear in the other.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Reduced result. It flattens NoiseRatio and DataPointDensity from InputSummary and drops the
    /// statistics.
    /// </summary>
    [DataContract(Name = "predictionOutputLite")]
    public class PredictionOutputLite
    {
        /// <summary>
        /// Same wire key as PredictionOutput.Result, and likewise a plain string with no fixed
        /// values.
        /// </summary>
        private string result;
        private string message;
        /// <summary>
        /// As in PredictionOutput, these dates are non-nullable, so an unset one serializes as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime dateOfEmpty;
        private DateTime dateOfLow;
        /// <summary>
        /// Signed int, so a negative page count can be represented.
        /// </summary>
        private int pagesToEmpty;
        /// <summary>
        /// Nested contract with int bounds Low and High, null until set.
        /// </summary>
        private ConfidenceInterval confidenceInterval;
        /// <summary>
        /// The only nullable date in this class, so it may be sent as null.
        /// </summary>
        private DateTime? lastTonerReplacementDate;
        /// <summary>
        /// The setter stores the given list itself, so later changes to that list show up here.
        /// </summary>
        private List<TonerReplacementMetrics> tonerReplacementHistory;
        /// <summary>
        /// A decimal value rather than a reference to an InputSummary, so once copied in it does
        /// not follow later changes to that summary.
        /// </summary>
        private decimal noiseRatio;
        /// <summary>
        /// Uses the key dataPointDensity, the same as in InputSummary, but here it sits at the top
        /// level of the payload.
        /// </summary>
        private decimal dataPointDensity;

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
    }
}
