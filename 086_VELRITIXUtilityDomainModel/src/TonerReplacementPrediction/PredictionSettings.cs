/*
 * Holds an optional uint TonerLow under the key tonerLow, in a contract named
 * tonerPredictionSettings rather than after its class, and is embedded in IncrementalInput.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System.Runtime.Serialization;

    [DataContract(Name = "tonerPredictionSettings")]
    public class PredictionSettings
    {
        private uint? tonerLow;

        [DataMember(Name = "tonerLow")]
        public uint? TonerLow
        {
            get
            {
                return this.tonerLow;
            }

            set
            {
                this.tonerLow = value;
            }
        }
    }
}
