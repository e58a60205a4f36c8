/*
 * Extends PredictionOutput with diagnostic data: lists of invalid, duplicate and removed toner and
 * counter entries, a visualization string and two more Statistics blocks. Toner entries pair a
 * DateTime with a ushort level, and counter entries pair one with a uint counter, the same value
 * types the input readings use. The removed lists add a string to each tuple. Because it derives
 * from PredictionOutput, an instance can be returned wherever a PredictionOutput is expected.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Must carry DataContract because its base type does, since DataContractSerializer rejects an
    /// unmarked type derived from a data contract. No Name is given, so the contract name is the
    /// class name, and where the declared type is PredictionOutput this type must be registered as
    /// a known type for the serializer to write it.
    /// </summary>
    [DataContract]
    public class PredictionOutputWithDebugInfo : PredictionOutput
    {
        /// <summary>
        /// Shares the key invalidTonerEntries with PreprocessingOutput, whose elements are
        /// InvalidMetric objects, so the two payloads differ under that key. Tuple is immutable, so
        /// an entry is replaced in the list rather than edited.
        /// </summary>
        private List<Tuple<DateTime, ushort>> invalidTonerEntries;
        /// <summary>
        /// uint values, the non-null form of the inputs' uint? DeviceCounter.
        /// </summary>
        private List<Tuple<DateTime, uint>> invalidCounterEntries;
        private List<Tuple<DateTime, ushort>> duplicateTonerEntries;
        private List<Tuple<DateTime, uint>> duplicateCounterEntries;
        /// <summary>
        /// Three-item tuples whose third item is a string kept alongside each removed entry's
        /// timestamp and value.
        /// </summary>
        private List<Tuple<DateTime, ushort, string>> removedTonerEntries;
        private List<Tuple<DateTime, uint, string>> removedCounterEntries;
        /// <summary>
        /// Plain string; this class neither parses nor checks its content.
        /// </summary>
        private string visualization;
        /// <summary>
        /// Two Statistics members in addition to the three inherited ones; they serialize after all
        /// base members.
        /// </summary>
        private Statistics statsOfDailyTonerLevelChange;
        private Statistics statsOfDailyCounterChange;

        [DataMember(Name = "invalidTonerEntries")]
        public List<Tuple<DateTime, ushort>> InvalidTonerEntries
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

        [DataMember(Name = "invalidCounterEntries")]
        public List<Tuple<DateTime, uint>> InvalidCounterEntries
        {
            get
            {
                return this.invalidCounterEntries;
            }
            set
            {
                this.invalidCounterEntries = value;
            }
        }

        [DataMember(Name = "duplicateTonerEntries")]
        public List<Tuple<DateTime, ushort>> DuplicateTonerEntries
        {
            get
            {
                return this.duplicateTonerEntries;
            }
            set
            {
                this.duplicateTonerEntries = value;
            }
        }

        [DataMember(Name = "duplicateCounterEntries")]
        public List<Tuple<DateTime, uint>> DuplicateCounterEntries
        {
            get
            {
                return this.duplicateCounterEntries;
            }
            set
            {
                this.duplicateCounterEntries = value;
            }
        }

        [DataMember(Name = "removedTonerEntries")]
        public List<Tuple<DateTime, ushort, string>> RemovedTonerEntries
        {
            get
            {
                return this.removedTonerEntries;
            }
            set
            {
                this.removedTonerEntries = value;
            }
        }

        [DataMember(Name = "removedCounterEntries")]
        public List<Tuple<DateTime, uint, string>> RemovedCounterEntries
        {
            get
            {
                return this.removedCounterEntries;
            }
            set
            {
                this.removedCounterEntries = value;
            }
        }

        [DataMember(Name = "visualization")]
        public string Visualization
        {
            get
            {
                return this.visualization;
            }
            set
            {
                this.visualization = value;
            }
        }

        [DataMember(Name = "statsOfDailyTonerLevelChange")]
        public Statistics StatsOfDailyTonerLevelChange
        {
            get
            {
                return this.statsOfDailyTonerLevelChange;
            }
            set
            {
                this.statsOfDailyTonerLevelChange = value;
            }
        }

        [DataMember(Name = "statsOfDailyCounterChange")]
        public Statistics StatsOfDailyCounterChange
        {
            get
            {
                return this.statsOfDailyCounterChange;
            }
            set
            {
                this.statsOfDailyCounterChange = value;
            }
        }
    }
}
