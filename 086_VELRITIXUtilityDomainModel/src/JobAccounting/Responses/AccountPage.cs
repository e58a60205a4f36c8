/*
 * Carries one page of account rows in a data-contract response, plus a separate total count
 * serialized as totalNumber.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Responses
{
    [DataContract(Name = "accountPage")]
    public class AccountPage
    {
        [DataMember(Name = "rows")]
        public IEnumerable<AccountRow> Rows { get; set; }

        /// <summary>
        /// TotalNumber is set apart from Rows, and nothing here ties it to the number of rows in
        /// this page.
        /// </summary>
        [DataMember(Name = "totalNumber")]
        public int TotalNumber { get; set; }
    }
}
