using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.JobAccounting.Data;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Params
{
    /// <summary>
    /// Input for exporting a list of account properties to a file.
    /// </summary>
    public class ExportAccountsPropertiesParams
    {
        /// <summary>
        /// The list of accounts
        /// </summary>
        public List<Account> Accounts { get; set; }

        /// <summary>
        /// File extension.
        /// </summary>
        public string FileType { get; set; }
    }
}
