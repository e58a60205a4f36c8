/*
 * Turns account status searches into SQL on the status id column given to the base, and leaves the
 * clause to the inherited enum rule unless the value parses to 1.
 */
using AddressBookSql;
using VELRITIX.DataAccess.Data.JobAccounting.QueryBuilders;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using OBROVIK.Utility.DomainModel.Search;

namespace AccountQueries
{
    internal sealed class AccountStatusRule : EnumLikeRule<AccountStatuses>
    {
        public AccountStatusRule() :
            base(AccountColumnsTypes.AccountAccountStatusId)
        {
        }

        /// <summary>
        /// A parsed 1 widens the match to every id at or below 1 in place of the base clause, so 1
        /// and 0 match while 2 does not.
        /// </summary>
        protected override string BuildLike(QueryBuilderContext queryBuilder, string columnName, string searchValue)
        {
            var accountStatusCondition = ParseValue(searchValue);
            if (accountStatusCondition == 1)
            {
                return $"{columnName} <= 1";
            }
            return base.BuildLike(queryBuilder, columnName, searchValue);
        }

        /// <summary>
        /// This is the exact complement of BuildLike: a parsed 1 keeps only ids above 1, so 2
        /// matches while 1 and 0 do not.
        /// </summary>
        protected override string BuildNotLike(QueryBuilderContext queryBuilder, string columnName, string searchValue)
        {
            var accountStatusCondition = ParseValue(searchValue);
            if (accountStatusCondition == 1)
            {
                return $"{columnName} > 1";
            }
            return base.BuildNotLike(queryBuilder, columnName, searchValue);
        }
    }
}
