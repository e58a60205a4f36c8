using System.Collections.Generic;

using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.AddressBookIndividual.Query
{
    /// <summary>
    /// クエリ取得インターフェイスです
    /// </summary>
    public abstract class QueryProvider : IQueryProviderType
    {
        /// <summary>
        /// SELECT クエリです。
        /// </summary>
        public abstract string SelectKeys { get; }

        /// <summary>
        /// INSERT クエリです。
        /// </summary>
        public abstract string InsertKeys { get; }

        /// <summary>
        /// DELETE クエリです。
        /// </summary>
        public abstract string DeleteKeys { get; }

        /// <summary>
        /// トランザクションでの delete statement
        /// </summary>
        public abstract string DeleteContacts { get; }

        /// <summary>
        /// トランザクションでの delete statement
        /// </summary>
        public abstract string DeleteGroups { get; }

        /// <summary>
        /// トランザクションでの delete statement
        /// </summary>
        public abstract string DeleteProperties { get; }

        /// <summary>
        /// トランザクションでの delete statement
        /// </summary>
        public abstract string DeleteAccountsProperties { get; }

        /// <summary>
        /// FAX暗号化キー情報取得クエリです
        /// </summary>
        public abstract string SelectFaxEncryptionKeys { get; }

        /// <summary>
        /// FAX暗号化キー情報挿入クエリです
        /// </summary>
        public abstract string InsertFaxEncryptionKeys { get; }

        /// <summary>
        /// FAX暗号化キー情報削除クエリです
        /// </summary>
        public abstract string DeleteFaxEncryptionKeys { get; }

        /// <summary>
        /// Get contact member fields
        /// </summary>
        public abstract string GetContact { get; }

        /// <summary>
        /// Get group member fields
        /// </summary>
        public abstract string GetGroup { get; }

        /// <summary>
        /// Get contact
        /// </summary>
        public abstract string GetContacts { get; }

        /// <summary>
        /// Get group
        /// </summary>
        public abstract string GetProperties { get; }

        /// <summary>
        /// Get all contacts 
        /// </summary>
        public abstract string GetAllContacts { get; }

        /// <summary>
        /// Get group
        /// </summary>
        public abstract string GetGroups { get; }

        /// <summary>
        /// Get all group
        /// </summary>
        public abstract string GetAllGroups { get; }
        /// <summary>
        /// add contacts for transaction
        /// </summary>
        public abstract string AddContacts { get; }
        /// <summary>
        /// add groups for transaction
        /// </summary>
        public abstract string AddGroups { get; }

        /// <summary>
        /// Get varchar(max) length depending on database provider
        /// PostgreSQL has TEXT as 1G capacity
        /// for Firebird, it's BLOB SUB_TYPE TEXT
        /// Based on: https://forums.firebirdsql.org/index.php?action=post;topic=1366.0
        /// </summary>
        public abstract string GetVarcharMax { get; }

        /// <summary>
        /// Get Account Properties
        /// </summary>
        public abstract string GetAccountProperties { get; }
        /// <summary>
        /// Local user queries are scoped by device_id, and GetLocalUsers is further narrowed by
        /// property_id. The matching Firebird text selects login_name, login_user_name, user_id,
        /// login_user_name_kana and is_user_selected.
        /// </summary>
        public abstract string GetLocalUsers { get; }
        public abstract string GetAllLocalUsers { get; }
        public abstract string DeleteLocalUsers { get; }
        public abstract string InsertLocalUsers { get; }
        public abstract string GetAddContactsQueryWithParams(int contactsCount);
        public abstract string GetAddGroupsQueryWithParams(int groupsCount);
        public abstract string GetAddPropertiesQueryWithParams(int propertiesCount);
        /// <summary>
        /// This overload takes the address list itself, because the row count is the total number
        /// of accounts across all properties, not the number of properties.
        /// </summary>
        public abstract string GetAddAccountsPropertiesQueryWithParams(List<VELRITIX.Utility.DomainModel.AddressBookIndividual.IndvAddressValue> properties);
        /// <summary>
        /// The implementation must use the same numbering as the user parameters that the caller
        /// binds, so that each suffixed name matches one inserted row.
        /// </summary>
        public abstract string GetAddLocalUsersQueryWithParams(int usersCount);

        /// <summary>
        /// Get smb,ftp,fax password 
        /// </summary>
        public abstract string GetContactPasswords { get; }
    }
}
