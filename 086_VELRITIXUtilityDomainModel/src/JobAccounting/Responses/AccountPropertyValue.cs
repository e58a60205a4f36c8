/*
 * A serializable pair of an integer id and a string value, used as one cell in an account row's
 * properties.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Responses
{
    [DataContract]
    public class AccountPropertyValue
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "value")]
        public string Value { get; set; }
    }
}
