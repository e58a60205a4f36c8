/*
 * Declares the catalogue of SQL statement texts the job accounting data layer uses, as abstract
 * string properties and string-returning methods that concrete subclasses fill in. Fixed
 * statements are properties. Statements whose text depends on the call, such as item counts,
 * column lists, constraint fragments, paging or sorting, are methods that return text built for
 * that call. The class holds no state and needs no order of calls: callers pick a member and use
 * the text it returns.
 */
using VELRITIX.Utility.DomainModel.JobAccounting;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using OBROVIK.DataAccess.DbController.Abstract;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.JobAccounting.Query
{
    /// <summary>
    /// Every abstract member below must be overridden before a subclass can be instantiated, so
    /// adding a member here means adding it to each subclass.
    /// </summary>
    public abstract class QueryProvider : IQueryProviderType
    {
        #region InsertQueries

        public abstract string InsertAccountMedia { get; }
        public abstract string InsertAccountMediaList { get; }
        public abstract string InsertAccountCounters { get; }
        public abstract string InsertAccountRestrictions { get; }
        public abstract string InsertAccountDevice { get; }
        public abstract string InsertAccountView { get; }
        /// <summary>
        /// Takes a count, so the returned text can differ with the number of items the caller is
        /// about to insert.
        /// </summary>
        public abstract string InsertAccountViewAccounts(int accountsCount);
        public abstract string InsertAccountViewColumns(int columnsCount);
        public abstract string InsertAccountViewFolder { get; }

        #endregion

        #region Update
        public abstract string UpdateAccountDevice { get; }
        public abstract string UpdateAccountDeviceManage { get; }
        public abstract string UpdateAccountCounters { get; }
        public abstract string UpdateAccountRestrictions { get; }
        public abstract string EditAccountDynamicView { get; }
        public abstract string EditAccountFixedView { get; }
        public abstract string UpdateParentFolder { get; }
        public abstract string UpdateAccountViewFolderName { get; }
        public abstract string UpdateFolder { get; }
        public abstract string MoveView { get; }
        public abstract string UpdateWarningLevel { get; }
        #endregion

        #region Get

        public abstract string GetAccountingDevice { get; }
        public abstract string GetAccountingDevicesByManage { get; }
        public abstract string GetDeviceManagementStatus { get; }
        public abstract string GetAccountMedia { get; }
        public abstract string GetAccountMediaList { get; }
        public abstract string GetAccountCountersList { get; }
        public abstract string GetAccountCountersWithRestrictions { get; }
        public abstract string GetViewByViewIdQuery { get; }
        public abstract string GetColumnsByViewId { get; }
        public abstract string GetParentFolderIdByViewId { get; }
        public abstract string SelectAllAccountsFolders { get; }
        public abstract string CheckFolderName { get; }
        public abstract string CheckViewName { get; }
        /// <summary>
        /// Delete, check and select members also sit in the Get region, so the region names do not
        /// tell read statements from writes.
        /// </summary>
        public abstract string DeleteFolder { get; }
        public abstract string GetViewFolderWithViews { get; }
        public abstract string GetFolderId { get; }
        public abstract string CheckAccountExistance { get; }
        public abstract string SelectViewByFolderIdQuery { get; }
        public abstract string GetUniqueAccountsCount { get; }
        /// <summary>
        /// This method and GetAccountsForView take paging in opposite orders (pageNumber before
        /// itemsPerPage here, after it there). They also take columns as a list here but as one
        /// string there, so match arguments carefully when calling either.
        /// </summary>
        public abstract string GetAccountsForViewPage(List<string> columns, string constraint, int pageNumber, int itemsPerPage, string sortColumn, string sortOrder);
        public abstract string GetAccountsForView(string queryColumns, string constraint, string sortColumn, string sortOrder, int itemsPerPage, int pageNumber);
        public abstract string GetBalancePattern { get; }
        public abstract string GetAccountsFromOtherDevices { get; }
        public abstract string GetDevicesByBatch { get; }
        public abstract string GetParentFolderId { get; }
        /// <summary>
        /// The account ids arrive as a list, so the text can vary with how many ids are given.
        /// </summary>
        public abstract string GetManagedDevicesAccounts(List<string> accountIds);
        public abstract string SelectAccountsByViewId { get; }
        /// <summary>
        /// viewId is nullable, so this can be called without a view id and implementations have to
        /// produce text for that case too.
        /// </summary>
        public abstract string CreateQueryToGetAccountsForFixViewPage(int? viewId, string queryColumns, int pageNumber, int accountsPerPage, string constraint, string sortColumn, string sortOrder);
        public abstract string GetAccountIdsForView(string constraintQuery);
        public abstract string GetAllAccountsSourceInfo { get; }
        public abstract string GetAccountSourceInfo { get; }
        public abstract string GetAccountNameById { get; }
        public abstract string GetWarningLevel { get; }
        public abstract string DeleteAccountMedia { get; }
        public abstract string DeleteAccountMediaList { get; }
        public abstract string DeleteAccountCounters { get; }
        public abstract string DeleteAccountRestrictions { get; }
        public abstract string DeleteAccountDevice { get; }

        public abstract string DeleteAccountViewColumns { get; }
        public abstract string DeleteView { get; }
        public abstract string DeleteViewAccounts { get; }

        #endregion
    }
}
