/*
 * Plain parameters for an export, holding an accounting device's data plus file type and language
 * as strings.
 */
using VELRITIX.Utility.DomainModel.JobAccounting.Data;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Params
{
    public class ExportAccountsParams
    {
        public AccountingDevice Data { get; set; }
        public string FileType { get; set; }
        public string Language { get; set; }
    }
}
