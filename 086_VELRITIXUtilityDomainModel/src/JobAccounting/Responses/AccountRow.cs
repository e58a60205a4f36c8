/*
 * Holds one account row for serialization: a required account id and a map from column type to
 * that column's id-and-value cell.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Responses
{
    [DataContract(Name = "row")]
    public class AccountRow
    {
        [Required]
        [DataMember(Name = "accountId")]
        public string AccountId { get; set; }

        /// <summary>
        /// Because the map is keyed by column type, a row holds at most one value per column.
        /// </summary>
        [DataMember(Name = "properties")]
        public Dictionary<AccountColumnsTypes, AccountPropertyValue> Properties {get; set; }
    }
}
