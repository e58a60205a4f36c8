/*
 * Carries a device model string under the key model, and is the DeviceDetails member of
 * IncrementalInput.
 */
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    using System.Runtime.Serialization;

    [DataContract(Name = "deviceDetails")]
    public class DeviceDetails
    {
        private string model;

        [DataMember(Name = "model")]
        public string Model
        {
            get
            {
                return this.model;
            }

            set
            {
                this.model = value;
            }
        }
    }
}
