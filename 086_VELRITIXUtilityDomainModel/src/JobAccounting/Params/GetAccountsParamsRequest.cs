/*
 * Request contract for one page of accounts: the columns to return, page number and size, sort
 * column and direction, and an optional search expression over search columns. With no input it
 * asks for page 1 of 15 rows in ascending order.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using OBROVIK.Utility.DomainModel.Search;
using AccountSearchExpressions = OBROVIK.Utility.DomainModel.Search.SearchExpression<VELRITIX.Utility.DomainModel.JobAccounting.Enums.AccountSearchColumnTypes>;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Params
{
    [DataContract(Name = "getAccountsParamsRequest")]
    public class GetAccountsParamsRequest
    {
        [DataMember(Name = "columns")]
        public List<AccountColumnsTypes> Columns { get; set; } = new List<AccountColumnsTypes>();

        [DataMember(Name = "pageNumber")]
        public int PageNumber { get; set; } = 1;

        [DataMember(Name = "itemsPerPage")]
        public int ItemsPerPage { get; set; } = 15;

        /// <summary>
        /// With no initializer this defaults to the enum member whose value is 0.
        /// </summary>
        [DataMember(Name = "sortColumn")]
        public AccountColumnsTypes SortColumn { get; set; }

        /// <summary>
        /// Order is free text; IsValid does not check it against "ASC" or any other value.
        /// </summary>
        [DataMember(Name = "order")]
        public string Order { get; set; } = "ASC";

        [DataMember(Name = "searchExpression")]
        public AccountSearchExpressions SearchExpression { get; set; }

        /// <summary>
        /// Only paging is checked: PageNumber 0 or ItemsPerPage 0 fails, while an empty Columns
        /// list or a null SearchExpression still passes. Being virtual, subclasses can add checks.
        /// </summary>
        public virtual bool IsValid()
        {
            return PageNumber > 0 && ItemsPerPage > 0;
        }
    }
}
