/*
 * Data contract tonerDetails holding a single toner serial number string, which is null until set
 * and serialized as serialNumber.
 */
using System.Runtime.Serialization;
namespace VELRITIX.Utility.DomainModel.TonerReplacementPrediction
{
    [DataContract(Name = "tonerDetails")]
    public class TonerDetails
    {
        private string serialNumber;

        [DataMember(Name = "serialNumber")]
        public string SerialNumber
        {
            get
            {
                return this.serialNumber;
            }
            set
            {
                this.serialNumber = value;
            }
        }
    }
}
