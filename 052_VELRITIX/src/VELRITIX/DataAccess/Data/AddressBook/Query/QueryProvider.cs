/*
 * Abstract set of SQL texts for the address book data, with one read-only property per statement
 * and two methods that build batch inserts for a given row count. Each concrete subclass supplies
 * the actual SQL.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.AddressBook.Query
{
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string SelectKeys { get; }

        public abstract string InsertKeys { get; }

        public abstract string DeleteKeys { get; }

        public abstract string DeleteContacts { get; }

        public abstract string DeleteGroups { get; }

        public abstract string SelectFaxEncryptionKeys { get; }

        public abstract string InsertFaxEncryptionKeys { get; }

        public abstract string DeleteFaxEncryptionKeys { get; }

        public abstract string GetContact { get; }

        public abstract string GetGroup { get; }

        public abstract string GetContacts { get; }

        public abstract string GetAllContacts { get; }

        public abstract string GetGroups { get; }

        public abstract string GetAllGroups { get; }

        public abstract string AddContacts { get; }

        public abstract string AddGroups { get; }

        public abstract string GetVarcharMax { get; }

        /// <summary>
        /// Unlike the other members, these take a row count, because the text of a batch insert
        /// depends on how many rows are sent in it.
        /// </summary>
        public abstract string GetAddContactsQueryWithParams(int contactsCount);

        public abstract string GetAddGroupsQueryWithParams(int groupsCount);

        public abstract string GetContactPasswords { get; }
    }
}
