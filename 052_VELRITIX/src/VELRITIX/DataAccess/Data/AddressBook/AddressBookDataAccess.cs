/*
 * Stores and loads per-device address book data (contacts, groups, one-touch keys and fax
 * encryption key numbers) and contact passwords, using SQL from a query provider created once in
 * the constructor. RefreshAddressBook replaces a device's data wholesale: it deletes all four
 * kinds of rows and then inserts the new ones on a single controller inside one transaction,
 * logging and returning false on any exception. The methods without a controller argument open
 * their own controller per call. GetContacts, GetGroups and GetOneTouchKeys run on the controller
 * the caller passes in, which lets GetAddressBook gather all three over one connection. Contacts
 * and groups are inserted in batches sized by a parameter budget, while keys and fax numbers are
 * inserted one row per statement.
 */
using System.Text;
using DeviceQueries2;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.AddressBook.Converters;
using VELRITIX.DataAccess.Data.AddressBook.Query;
using VELRITIX.DataAccess.Data.Helpers;
using VELRITIX.Utility.DomainModel.AddressBook;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Ioc;
using System.Data;
using OBROVIK.DataAccess.DbController;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace VELRITIX.DataAccess.Data.AddressBook
{
    public class AddressBookDataAccess : BaseDataAccess, IAddressBookDataAccess
    {
        private readonly Lazy<ILogger<AddressBookDataAccess>> lazyLogger = IoC.Instance().GetLazy<ILogger<AddressBookDataAccess>>();
        public ILogger<AddressBookDataAccess> logger => lazyLogger.Value;

        /// <summary>
        /// Assigned only in the constructor, from Settings, with the MS SQL and Firebird providers
        /// as the candidate types; every query text in this class comes from it.
        /// </summary>
        private QueryProvider queryProvider;

        public AddressBookDataAccess()
        {
            queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        public bool RefreshAddressBook(string deviceId, Utility.DomainModel.AddressBook.AddressBook addressBook, IEnumerable<int> faxEncryptionKeys)
        {
            try
            {
                using (IDbController dc = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    #region Delete
                    // The transaction begins before the first delete, so the deletes and the
                    // inserts below belong to the same unit of work; each delete builds a fresh
                    // device parameter set instead of sharing one.
                    dc.BeginTransaction();
                    var deleteContactsParams = AddressBookParameters.CreateDeviceParams(dc, deviceId);

                    var deleteContactsQuery = queryProvider.DeleteContacts;
                    dc.ExecuteNonQuery(deleteContactsQuery, deleteContactsParams);
                    
                    var deleteGroupsParams = AddressBookParameters.CreateDeviceParams(dc, deviceId);

                    var deleteGroupsQuery = queryProvider.DeleteGroups;
                    dc.ExecuteNonQuery(deleteGroupsQuery, deleteGroupsParams);
                    
                    var deleteKeysParams = AddressBookParameters.CreateDeviceParams(dc, deviceId);

                    var deleteKeysQuery = queryProvider.DeleteKeys;
                    dc.ExecuteNonQuery(deleteKeysQuery, deleteKeysParams);
                    
                    var deleteFaxEncryptionKeysParams = AddressBookParameters.CreateDeviceParams(dc, deviceId);

                    var deleteFaxEncryptionKeysKeysQuery = queryProvider.DeleteFaxEncryptionKeys;
                    dc.ExecuteNonQuery(deleteFaxEncryptionKeysKeysQuery, deleteFaxEncryptionKeysParams);
                    #endregion

                    #region Add to DB
                    // The inserts run in this order on one connection, in the same transaction
                    // as the deletes, which is committed only after all of them succeed.
                    if (addressBook.Contacts != null && addressBook.Contacts.Any())
                    {
                        // The overload is chosen by element type: contacts and groups go to the
                        // batching Insert methods, and keys and fax numbers go to their own
                        // per-row inserts.
                        Insert(deviceId, addressBook.Contacts, dc);
                    }

                    if (addressBook.Groups != null && addressBook.Groups.Any())
                    {
                        Insert(deviceId, addressBook.Groups, dc);
                    }

                    if (addressBook.Keys != null && addressBook.Keys.Any())
                    {
                        InsertKeys(deviceId, addressBook.Keys, dc);
                    }

                    if (faxEncryptionKeys != null && faxEncryptionKeys.Any())
                    {
                        InsertFaxEncryptionKeys(deviceId, faxEncryptionKeys, dc);
                    }

                    dc.Commit();
                    #endregion
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the deletes, inserts or commit lands here; the caller sees
                // only false, and the exception text goes to the log.
                logger.LogError($"Address book items refreshing was failed. Error: {ex}");
                return false;
            }
        }

        public Utility.DomainModel.AddressBook.AddressBook GetAddressBook(string deviceId)
        {
            try
            {
                using (IDbController dc = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    // All three reads share dc, and because the catch covers them, a failure in
                    // any one of them returns null rather than a partial address book; fax
                    // encryption keys are not part of this result.
                    var contacts = GetContacts(deviceId, dc);
                    var groups = GetGroups(deviceId, dc);
                    var keys = GetOneTouchKeys(deviceId, dc);

                    return new Utility.DomainModel.AddressBook.AddressBook
                    {
                        Contacts = contacts,
                        Groups = groups,
                        Keys = keys
                    };
                }
            }
            catch (Exception ex)
            {
                logger.LogError($"Address book items can not be retrieved from database. Error: {ex}");
                return null;
            }
        }

        public IEnumerable<int> GetFaxEncryptionKeys(string deviceId)
        {
            // Unlike GetAddressBook and RefreshAddressBook, this method has no catch, so database
            // errors reach the caller.
            using (IDbController dc = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = AddressBookParameters.CreateDeviceParams(dc, deviceId);
                var query = queryProvider.SelectFaxEncryptionKeys;

                return dc.Select(query, parameters, AddressBookConverter.GetFaxEncryptionKeyValues);
            }
        }

        /// <summary>
        /// Uses the caller's controller and neither opens nor disposes a connection, so it can run
        /// inside an outer transaction or connection.
        /// </summary>
        public IEnumerable<OneTouchKeyValue> GetOneTouchKeys(string deviceId, IDbController dbController)
        {
            var parameters = AddressBookParameters.CreateDeviceParams(dbController, deviceId);
            var query = queryProvider.SelectKeys;
           
            return dbController.Select(query, parameters, AddressBookConverter.GetOneTouchKeyValues);
        }

        private void InsertKeys(string deviceId, IEnumerable<OneTouchKeyValue> oneTouchKeys, IDbController dbController)
        {
            var insertQueryBuilder = new StringBuilder();
            var keys = new List<OneTouchKeyValue>(oneTouchKeys);

            // Issues one INSERT per key: the provider's InsertKeys prefix plus a VALUES clause
            // whose placeholders carry the loop index; for example, i = 2 gives @keyId2,
            // @displayName2, @addressId2 and @addressType2.
            for (var i = 0; i < keys.Count; i++)
            {
                insertQueryBuilder.Append(queryProvider.InsertKeys);
                insertQueryBuilder.Append($" VALUES (@deviceId, @keyId{i}, @displayName{i}, @addressId{i}, @addressType{i})");
                // CreateKeyParams receives the whole keys list on every pass, not only key i.
                var keysParams = AddressBookParameters.CreateKeyParams(dbController, deviceId, keys);
                dbController.ExecuteNonQuery(insertQueryBuilder.ToString(), keysParams);
                // Clearing the builder makes the next pass start again from the bare InsertKeys
                // prefix.
                insertQueryBuilder.Clear();
            }
        }

        private void InsertFaxEncryptionKeys(string deviceId, IEnumerable<int> faxEncryptionKeys, IDbController dbController)
        {
            var insertQueryBuilder = new StringBuilder();
            
            // Each number becomes its own statement bound to @deviceId and @number{i}; for
            // example, keys [7, 9] give two commands, and the second binds number1 = 9. The
            // sequence is counted and copied to an array again on every pass.
            for (var i = 0; i < faxEncryptionKeys.Count(); i++)
            {
                insertQueryBuilder.Append(queryProvider.InsertFaxEncryptionKeys);
                insertQueryBuilder.Append($" VALUES (@deviceId, @number{i})");
                var parameters = new List<IDbDataParameter>
                {
                    dbController.CreateParameter("deviceId", deviceId)
                };
                
                parameters.Add(dbController.CreateParameter($"number{i}", faxEncryptionKeys.ToArray()[i]));
                dbController.ExecuteNonQuery(insertQueryBuilder.ToString(), parameters.ToArray());
                insertQueryBuilder.Clear();
            }
        }

        public IEnumerable<PersonalAddressValue> GetContacts(string deviceId, IDbController dbController)
        {
            var parameters = AddressBookParameters.CreateDeviceParams(dbController, deviceId);
            var query = queryProvider.GetContacts;
            
            return dbController.Select(query, parameters, AddressBookConverter.GetContacts);
        }

        public Dictionary<int, ContactPasswords> GetPasswords(string deviceId, IEnumerable<int> contactIds)
        {
            var result = new Dictionary<int, ContactPasswords>();
            // An empty id list returns an empty dictionary without opening a connection.
            if (!contactIds.Any())
            {
                return result;
            }
            
            using (var dc = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // IsWithinParameterLimit decides from the database type, the id count and the
                // extra count of 1 whether every id can be sent as its own bound parameter in the
                // query that CreateContactIdListParams builds from GetContactPasswords.
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dc.GetDatabaseName(), contactIds.Count(), 1))
                {
                    var parameters = AddressBookParameters.CreateContactIdListParams(dc, contactIds.Select(id => id.ToString()).ToArray(), queryProvider.GetContactPasswords, deviceId);
                    result = dc.Select(parameters.Query, parameters.ParametersArray, AddressBookConverter.GetContactPasswords);
                }
                else
                {
                    // Past the limit, the ids are wrapped in ItemWrapper and handed to
                    // DataAccessUnlimitedHelper, which builds the query around the @contactIds
                    // placeholder; on this path only the device id is bound as a parameter.
                    var helper = new DataAccessUnlimitedHelper(dc);
                    var contactIdsWithIndex = contactIds.Select(id => new ItemWrapper<int>(id));            
                    var query = helper.GetSelectUnlimitedQuery(contactIdsWithIndex, queryProvider.GetContactPasswords, "@contactIds");
                    var parameters = AddressBookParameters.CreateDeviceParams(dc, deviceId);
                    result = dc.Select(query, parameters, AddressBookConverter.GetContactPasswords);
                }
            }

    
            return result;
        }
        
        public IEnumerable<DeviceContacts> GetAllContacts()
        {
            using (var dc = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var query = queryProvider.GetAllContacts;

                // No device parameter is bound, so this reads contacts across all devices.
                return dc.Select(query, AddressBookConverter.GetAllContacts);
            }
        }


        /// <summary>
        /// Writes contacts as multi-row INSERTs inside the caller's transaction. Only non-empty input
        /// reaches here, so the first contact used for counting is never null.
        /// </summary>
        private void Insert(string deviceid, IEnumerable<PersonalAddressValue> personalAddressBookValues, IDbController dbController)
        {
            var contacts = personalAddressBookValues.ToList();

            // The per-row parameter count is measured by building the parameters for the first
            // contact with an empty device id. For example, 10 parameters per row and a budget of
            // 500 give batches of 50, so 120 contacts are sent as 50, 50 and 20.
            var paramsCount = AddressBookParameters.CreateContactValueParams(dbController, string.Empty, contacts.FirstOrDefault()).Count;
            // MS SQL uses BaseUnlimitedHelper.DefaultRowBatchSize as its parameter budget, and any
            // other database uses 500.
            var maxParametersCount = dbController.GetDatabaseName() == DatabaseName.MsSql ? BaseUnlimitedHelper.DefaultRowBatchSize : 500;

            var enumerableToInsert = contacts.Batch(maxParametersCount / paramsCount).Select(batch => batch.ToArray());
            foreach (var itemsToInsert in enumerableToInsert)
            {
                var itemsToInsertList = itemsToInsert.ToList();
                // The query is generated for this batch's exact row count, so the last, shorter
                // batch gets a shorter statement with matching placeholders.
                var query = queryProvider.GetAddContactsQueryWithParams(itemsToInsertList.Count());
                var contactsParams = AddressBookParameters.CreateContactListParams(dbController, deviceid, itemsToInsertList.ToList());
                dbController.ExecuteNonQuery(query, contactsParams);
            }
        }

        /// <summary>
        /// Like GetContacts, this runs on the caller's controller and filters by device id.
        /// </summary>
        public IEnumerable<GroupAddressValue> GetGroups(string deviceId, IDbController dbController)
        {
            var parameters = AddressBookParameters.CreateDeviceParams(dbController, deviceId);
            var query = queryProvider.GetGroups;
            
            return dbController.Select(query, parameters, AddressBookConverter.GetGroups);
        }
        
        public IEnumerable<DeviceGroups> GetAllGroups()
        {
            using (var dc = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var query = queryProvider.GetAllGroups;

                // No device parameter is bound, so this returns groups for all devices.
                return dc.Select(query, AddressBookConverter.GetAllGroups);
            }
        }

        /// <summary>
        /// Uses the same batching as the contact Insert, with the group parameter count and
        /// GetAddGroupsQueryWithParams; it is also reached only with a non-empty list, so
        /// FirstOrDefault yields an actual group for counting.
        /// </summary>
        private void Insert(string deviceid, IEnumerable<GroupAddressValue> groupAddressValues, IDbController dbController)
        {
            var groups = groupAddressValues.ToList();

            var paramsCount = AddressBookParameters.CreateGroupValueParams(dbController, string.Empty, groups.FirstOrDefault()).Count();
            var maxParametersCount = dbController.GetDatabaseName() == DatabaseName.MsSql ? BaseUnlimitedHelper.DefaultRowBatchSize : 500;

            var enumerableToInsert = groups.Batch(maxParametersCount / paramsCount).Select(batch => batch.ToArray());
            foreach (var itemsToInsert in enumerableToInsert)
            {
                var itemsToInsertList = itemsToInsert.ToList();
                var query = queryProvider.GetAddGroupsQueryWithParams(itemsToInsertList.Count());
                var groupParams = AddressBookParameters.CreateGroupListParams(dbController, deviceid, itemsToInsertList.ToList());
                dbController.ExecuteNonQuery(query, groupParams);
            }
        }
    }
}
