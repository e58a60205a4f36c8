/*
 * Serializable summary of one account view: a string id, a name and an account count, named
 * viewId, name and accountCount in the contract.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.ViewModels
{
    [DataContract(Name = "accountViewListModel")]
    public class AccountViewListModel
    {
        [DataMember(Name = "viewId")]
        public string ViewId { get; set; }
        
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "accountCount")]
        public int AccountCount { get; set; }
    }
}
