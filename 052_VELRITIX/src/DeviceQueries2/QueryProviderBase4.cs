/*
 * Declares an abstract base that hands out statement strings: selects, inserts, updates, deletes,
 * counts, existence checks and paged selects, plus the table name, alias and column list. It holds
 * no state or code of its own, so a concrete subclass supplies every string.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.Common.Constants;
using OBROVIK.Utility.FeatureSupport;

namespace DeviceQueries2 {
    using VELRITIX.Utility.DomainModel.DocumentBox;
    using OBROVIK.DataAccess.DbController;

    /// <summary>
    /// Every member is abstract, so a subclass must override all of them before it can be used as
    /// an IQueryProviderType.
    /// </summary>
    internal abstract class QueryProviderBase4 : IQueryProviderType {
        public abstract string SelectStatement();

        public abstract string SelectForUpdateStatement();

        public abstract string InsertStatement();

        public abstract string InsertReturningStatement();

        public abstract string UpdateStatement();

        public abstract string UpdateBatchStatement();

        public abstract string DeleteStatement();

        public abstract string DeleteByKeyStatement();

        public abstract string CountStatement();

        public abstract string CountRowsStatement();

        public abstract string ExistsStatement();

        /// <summary>
        /// This member and SelectStatementForDocuments are the only ones that take arguments, so
        /// their text can vary with the boxes passed in.
        /// </summary>
        public abstract string SelectStatementForLockedDocuments(LockedDocumentBox[] lockedBoxes);

        public abstract string ExistsCheckStatement();

        public abstract string SelectStatementForDocuments(DocumentBox[] documentBoxes);

        public abstract string PagedSelectStatement();

        public abstract string PagedSelectStatementAlt();

        public abstract string TableName();

        public abstract string TableAliasName();

        public abstract string ColumnList();
    }
}
