/*
 * Wraps one string under the key data; the contract has no Name, so its contract name falls back
 * to the class name.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DeviceHistoryCsv
    {
        private string data;

        [DataMember(Name = "data")]
        public string Data
        {
            get
            {
                return this.data;
            }

            set
            {
                this.data = value;
            }
        }
    }
}
