/*
 * Stores and reads one device's individual address book, all keyed by device id: properties with
 * their accounts and local users, contacts, groups, one-touch keys and fax encryption key numbers.
 * The refresh path opens one controller, deletes the device's rows, re-inserts whatever the
 * supplied address book holds and commits once at the end, reporting success as a bool. Multi-row
 * inserts are split into batches sized by a parameter budget divided by one row's parameter count,
 * and each batch becomes one statement. The read path loads properties, contacts, groups and keys
 * on one controller, then fills each property's local users and account ids through per-property
 * queries on their own connections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using AddressBookSql;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.AddressBookIndividual.Converters;
using VELRITIX.DataAccess.Data.AddressBookIndividual.Query;
using VELRITIX.DataAccess.Data.Helpers;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Ioc;
using IndvAddressValue = VELRITIX.Utility.DomainModel.AddressBookIndividual.IndvAddressValue;

namespace VELRITIX.DataAccess.Data.AddressBookIndividual
{
    /// <summary>
    /// Every public entry point either opens its own controller from Settings and ConnectionString
    /// or works on a controller the caller passes in, so that several reads or writes can share one
    /// connection.
    /// </summary>
    public class AddressBookIndividualDataAccess : BaseDataAccess, IAddressBookIndividualDataAccess
    {
        #region Properties

        /// <summary>
        /// The logger is resolved from the IoC container only on first use of the logger property,
        /// not when the object is built.
        /// </summary>
        private readonly Lazy<ILogger<AddressBookIndividualDataAccess>> _logger = IoC.Instance().GetLazy<ILogger<AddressBookIndividualDataAccess>>();
        public ILogger<AddressBookIndividualDataAccess> logger => _logger.Value;

        /// <summary>
        /// SQL text for every operation comes from this provider, so a query may differ between
        /// database engines while the methods below stay the same.
        /// </summary>
        private Query.QueryProvider _qy;

        #endregion

        #region Constructors

        public AddressBookIndividualDataAccess()
        {
            // Picks the query provider for the database configured in Settings, with the MS SQL
            // and Firebird providers as the two candidates.
            _qy = DatabaseFactory.CreateQueryProvider<Query.QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        #endregion

        #region IAddressBookIndividualDataAccess Methods

        /// <summary>
        /// Replaces everything stored for the device with the given address book and returns true
        /// only when the final Commit is reached; any exception is logged and turns into false,
        /// with Commit skipped.
        /// </summary>
        public bool RefreshAddressBookIndividual(string deviceId, Utility.DomainModel.AddressBookIndividual.AddressBookIndividual addressBook, IEnumerable<int> faxEncryptionKeys)
        {
            try
            {
                using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    // Deletes and inserts share one transaction; the inserts' own transactions join it.
                    dbController.BeginTransaction();
                    // Clear current properties of user
                    var parameters = AddressBookParameterBuilder.CreateDeviceIdParameters(dbController, deviceId);
                    // The properties and their account rows are cleared before new properties are
                    // inserted, while contacts, groups, keys and fax keys are cleared only after
                    // that, just before their own inserts.
                    var query = _qy.DeleteProperties;
                    dbController.ExecuteNonQuery(query, parameters);

                    query = _qy.DeleteAccountsProperties;
                    dbController.ExecuteNonQuery(query, parameters);


                    // With no properties, the old properties and accounts stay deleted and no
                    // inserts run. The three inserts below join the shared transaction.
                    if (addressBook.Properties != null && addressBook.Properties.Any())
                    {
                        // Insert new individual properties of user
                        InsertAddProperties(deviceId, addressBook.Properties, dbController);

                        //Insert new individual account uers of user
                        InsertAddAccountsProperties(deviceId, addressBook.Properties, dbController);


                        //Insert new individual local uers of user
                        InsertAddLocalUsers(deviceId, addressBook.Properties, dbController);




                    }


                    // Clear current contacts of user
                    query = _qy.DeleteContacts;
                    dbController.ExecuteNonQuery(query, parameters);

                    // Clear current groups of user
                    var parameters2 = AddressBookParameterBuilder.CreateDeviceIdParameters(dbController, deviceId);
                    query = _qy.DeleteGroups;
                    dbController.ExecuteNonQuery(query, parameters2);

                    // Clear onetouch keys of user
                    var parameters3 = AddressBookParameterBuilder.CreateDeviceIdParameters(dbController, deviceId);
                    query = _qy.DeleteKeys;
                    dbController.ExecuteNonQuery(query, parameters3);

                    // Clear fax encryption keys of user
                    var parameters4 = AddressBookParameterBuilder.CreateDeviceIdParameters(dbController, deviceId);
                    query = _qy.DeleteFaxEncryptionKeys;
                    dbController.ExecuteNonQuery(query, parameters4);

                    // Each section is guarded on null or empty, so a missing list leaves that part
                    // of the device's address book empty rather than failing.
                    if (addressBook.Contacts != null && addressBook.Contacts.Any())
                    {
                        // Insert individual contact of user
                        InsertAddContacts(deviceId, addressBook.Contacts, dbController);
                    }

                    if (addressBook.Groups != null && addressBook.Groups.Any())
                    {
                        // Insert inviduals groups of user
                        InsertAddGroups(deviceId, addressBook.Groups, dbController);
                    }

                    if (addressBook.Keys != null && addressBook.Keys.Any())
                    {
                        // Insert one touch keys of user
                        InsertOneTouchKeys(deviceId, addressBook.Keys, dbController);
                    }

                    // Fax encryption keys come as a separate argument rather than from the address
                    // book object, so a caller that passes null clears them.
                    if (faxEncryptionKeys != null && faxEncryptionKeys.Any())
                    {
                        // Insert fax encryption keys
                        InsertFaxEncryptionKeys(deviceId, faxEncryptionKeys, dbController);
                    }

                    // Reached only if every delete and insert above ran without throwing; any
                    // earlier exception jumps to the catch and Commit never runs.
                    dbController.Commit();
                    return true;
                }
            }
            catch (Exception exception)
            {
                // The full exception, stack trace included, goes into the log, and the caller sees
                // only false.
                logger.LogError($"Departmental Address book items refreshing was failed. Error: {exception}");
                return false;
            }
        }

        /// <summary>
        /// Returns null when any read fails, which callers can tell apart from an address book
        /// whose lists are simply empty.
        /// </summary>
        public Utility.DomainModel.AddressBookIndividual.AddressBookIndividual GetAddressBookIndividual(string deviceId)
        {
            try
            {
                using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    // The four base reads share this controller, but the per-property lookups in
                    // the loop below each open a connection of their own.
                    var properties = GetProperties(deviceId, dbController);
                    var contacts = GetContacts(deviceId, dbController);
                    var groups = GetGroups(deviceId, dbController);
                    var keys = GetOneTouchKeys(deviceId, dbController);

                        // Getting And Filling  Account Users

                foreach (var indvALue in properties ){
                    var localUsers = new UsersListValue();
                    // For a book with 20 properties the loop runs 40 extra queries: one for local
                    // users and one for account ids per property.
                    localUsers = GetLocalUsersOnAccount(deviceId, indvALue.IndvID);
                    if(indvALue.UserList == null){
                        indvALue.UserList = new UsersListValue();
                    }
                    // A property's user list is replaced only when the lookup found users;
                    // otherwise it keeps whatever the converter gave it, or the empty list set
                    // just above.
                    if( localUsers.Users != null && localUsers.Users.Any())
                    {
                        indvALue.UserList = localUsers;
                    }
                    if( indvALue.IndvAccountList == null){
                        indvALue.IndvAccountList = new List<IndvAddressValue.AccountContent>();
                    }
                    // Account ids are appended to the property's existing list, so ids already
                    // filled by the converter stay ahead of these.
                    List<string> accountPropsList = GetIndividualAddressBookAccountProperties(deviceId, indvALue.IndvID);
                    if( accountPropsList != null && accountPropsList.Any())
                    {
                            for(int i= 0; i < accountPropsList.Count; i++)
                            {
                            string AccountID = accountPropsList[i];
                            // Null or empty account ids from the query are skipped, so a result
                            // such as "A1", "", "B2" adds two accounts.
                            if(!string.IsNullOrEmpty(AccountID))
                            {
                                var accountContent = new IndvAddressValue.AccountContent();
                                accountContent.AccountId = AccountID;
                                indvALue.IndvAccountList.Add(accountContent);
                            }
                            }
                        
                    }
                    
                }


                // The returned object carries the same property instances that the loop above
                // filled in.
                return new Utility.DomainModel.AddressBookIndividual.AddressBookIndividual
                {
                    Properties = properties,
                    Contacts = contacts,
                    Groups = groups,
                    Keys = keys
                };
            }
            }
            catch (Exception exception)
            {
                // The log text calls this a departmental book, though the method reads the
                // individual tables.
                logger.LogError($"Departmental Address book items can not be retrieved from database. Error: {exception}");
                return null;
            }
        }

        /// <summary>
        /// Returns the device's local users in one query, with no per-property split; exceptions
        /// are not caught here and reach the caller.
        /// </summary>
        public UsersListValue GetIndividualAddressBookLocalUsers(string deviceId)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = AddressBookParameterBuilder.CreateDeviceIdParameters(dbController, deviceId);
                return dbController.Select(_qy.GetAllLocalUsers, parameters,
                    AddressBookIndividualConverter.GetLocalUsers);
            }
        }

        /// <summary>
        /// Reads the device's fax encryption key numbers on a new connection; like the local users
        /// read, it has no catch of its own.
        /// </summary>
        public IEnumerable<int> GetFaxEncryptionKeys(string deviceId)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = AddressBookParameterBuilder.CreateDeviceIdParameters(dbController, deviceId);
                return dbController.Select(_qy.SelectFaxEncryptionKeys, parameters,
                    AddressBookIndividualConverter.GetFaxEncryptionKeyValues);
            }
        }

        /// <summary>
        /// Runs on the caller's controller, so it can be part of the same connection as the other
        /// reads in GetAddressBookIndividual.
        /// </summary>
        public IEnumerable<IndvOneTouchKeyValue> GetOneTouchKeys(string deviceId, IDbController dbController)
        {
            var parameters = AddressBookParameterBuilder.CreateDeviceIdParameters(dbController, deviceId);
            return dbController.Select(_qy.SelectKeys, parameters, AddressBookIndividualConverter.GetOneTouchKeyValues);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes one INSERT per key, each inside the nested transaction opened here, instead of
        /// batching like the property, contact and group inserts.
        /// </summary>
        private void InsertOneTouchKeys(string deviceId, IEnumerable<IndvOneTouchKeyValue> keys, IDbController dbController)
        {
            var keysBuilder = new StringBuilder();
            var keysList = new List<IndvOneTouchKeyValue>(keys);
            dbController.BeginTransaction();
            // Placeholders carry the loop index as a suffix; the key at x = 2 binds @property_id2,
            // @key_id2 and so on, next to the shared @deviceId.
            for (int x = 0; x < keysList.Count; x++)
            {
                keysBuilder.Append(_qy.InsertKeys);
                keysBuilder.Append($" VALUES (@deviceId, @property_id{x}, @key_id{x}, @display_name{x}, @indv_address_id{x}, @address_type{x})");
                // The builder gets the whole key list each time, not only the current key, and its
                // result supplies the indexed parameters that this statement names.
                var parameters = AddressBookParameterBuilder.CreateOneTouchKeyParameters(dbController, deviceId, keysList);
                dbController.ExecuteNonQuery(keysBuilder.ToString(), parameters);
                keysBuilder.Clear();
            }
            dbController.Commit();
        }

        /// <summary>
        /// Inserts each fax key number as its own single-row statement bound to the device id.
        /// </summary>
        private void InsertFaxEncryptionKeys(string deviceId, IEnumerable<int> faxEncryptionKeys,
            IDbController dbController)
        {
            var faxEncryptionKeysBuilder = new StringBuilder();
            dbController.BeginTransaction();
            // For keys 7 and 9 this runs two statements, one ending in VALUES (@deviceId,
            // @number0) bound to 7 and one ending in @number1 bound to 9.
            for (int x = 0; x < faxEncryptionKeys.Count(); x++)
            {
                faxEncryptionKeysBuilder.Append(_qy.InsertFaxEncryptionKeys);
                faxEncryptionKeysBuilder.Append($" VALUES (@deviceId, @number{x})");

                var parameters = new List<IDbDataParameter>()
                {
                    dbController.CreateParameter("deviceId", deviceId)
                };
                // The parameter name must match the suffix written into the statement text on the
                // line above, or the value binds to nothing.
                parameters.Add(dbController.CreateParameter($"number{x}", faxEncryptionKeys.ToArray()[x]));

                dbController.ExecuteNonQuery(faxEncryptionKeysBuilder.ToString(), parameters.ToArray());
                faxEncryptionKeysBuilder.Clear();
            }

            dbController.Commit();
        }

        /// <summary>
        /// Reads every property row of the device on the caller's controller, converted into
        /// address values.
        /// </summary>
        public IEnumerable<IndvAddressValue> GetProperties(string deviceId, IDbController dbController)
        {
            var parameters = AddressBookParameterBuilder.CreateDeviceIdParameters(dbController, deviceId);
            return dbController.Select(_qy.GetProperties, parameters, AddressBookIndividualConverter.GetProperties);
        }

        /// <summary>
        /// Inserts the properties in batches, each one multi-row statement whose placeholder count
        /// the query provider builds from the batch size.
        /// </summary>
        private void InsertAddProperties(string deviceId, IEnumerable<IndvAddressValue> properties, IDbController dbController)
        {
            dbController.BeginTransaction();
            var propertiesList = properties.ToList();

            // The per-row parameter count is measured on the first property with an empty device
            // id; only the count is used, not the values.
            int totalRecordsCount = AddressBookParameterBuilder.AddressParameterSet(dbController, string.Empty, propertiesList.FirstOrDefault()).Count;
            // Firebird uses the shared default row batch size from BaseUnlimitedHelper, while
            // other engines get a parameter budget of 500.
            int maxLimit = dbController.GetDatabaseName() == DatabaseName.Firebird ? BaseUnlimitedHelper.DefaultRowBatchSize : 500;
            // With 500 as the budget and 10 parameters per row, each batch holds 50 properties, so
            // 120 properties run as batches of 50, 50 and 20.
            var batchCount = maxLimit / totalRecordsCount;

            // The last batch may be shorter than batchCount, which is why the query is rebuilt for
            // each batch from its own count.
            foreach (var batch in propertiesList.Batch(batchCount).Select(s => s.ToArray()))
            {
                var propertiesLimitList = batch.ToList();
                var query = _qy.GetAddPropertiesQueryWithParams(propertiesLimitList.Count());
                var parameters = AddressBookParameterBuilder.CreateAddressParameters(dbController, deviceId, propertiesLimitList.ToList());
                dbController.ExecuteNonQuery(query, parameters);
            }
            dbController.Commit();
        }

        /// <summary>
        /// Writes account rows only when at least one property has accounts, using the same batch
        /// sizing as the property insert.
        /// </summary>
        private void InsertAddAccountsProperties(string deviceId, IEnumerable<IndvAddressValue> properties, IDbController dbController)
        {
            // Despite its name, the flag is set to true when an account is found, and the insert
            // runs only then.
            bool isEmpty = false;
            foreach (IndvAddressValue property in properties)
            {
                if(property.IndvAccountList.Count > 0){
                    isEmpty = true;
                    break;
                }
            }

            if(isEmpty){
                dbController.BeginTransaction();
                var propertiesList = properties.ToList();

                int totalRecordsCount = AddressBookParameterBuilder.AddressParameterSet(dbController,
                    string.Empty, propertiesList.FirstOrDefault()).Count;
                int maxLimit = dbController.GetDatabaseName() == DatabaseName.Firebird
                    ? BaseUnlimitedHelper.DefaultRowBatchSize
                    : 500;
                var batchCount = maxLimit / totalRecordsCount;
                foreach (var batch in propertiesList.Batch(batchCount).Select(s => s.ToArray()))
                {
                    var propertiesLimitList = batch.ToList();
                    // The statement is built from the batch's property objects rather than a
                    // count, so the provider can size it by the accounts those properties hold.
                    var query = _qy.GetAddAccountsPropertiesQueryWithParams(propertiesLimitList);
                    var parameters = AddressBookParameterBuilder.CreateAccountParameters(dbController, deviceId, propertiesLimitList.ToList());
                    dbController.ExecuteNonQuery(query, parameters);
                }
                dbController.Commit();
            }
        }

        /// <summary>
        /// Inserts the local users of all properties, batched by property, with one statement for
        /// each batch that holds users.
        /// </summary>
        private void InsertAddLocalUsers(string deviceId, IEnumerable<IndvAddressValue> properties, IDbController dbController)
        {
            dbController.BeginTransaction();
            var propertiesList = properties.ToList();

            int totalRecordsCount = AddressBookParameterBuilder.AddressParameterSet(dbController,
                string.Empty, propertiesList.FirstOrDefault()).Count;
            int maxLimit = dbController.GetDatabaseName() == DatabaseName.Firebird
                ? BaseUnlimitedHelper.DefaultRowBatchSize
                : 500;
            var batchCount = maxLimit / totalRecordsCount;

            foreach (var batch in propertiesList.Batch(batchCount).Select(s => s.ToArray()))
            {
                var propertiesLimitList = batch.ToList();
                // The statement is sized by users, not properties: a batch of three properties
                // with 2, 0 and 4 users gets a six-row insert.
                int usersCount = 0;
                foreach (var property in propertiesLimitList)
                {
                    usersCount += property.UserList.Users.Count();
                }
                if (usersCount == 0) continue; // no rows: the statement would insert none and does not parse
                var query = _qy.GetAddLocalUsersQueryWithParams(usersCount);
                var parameters = AddressBookParameterBuilder.CreateUserParameters(dbController, deviceId, propertiesLimitList.ToList());

                dbController.ExecuteNonQuery(query, parameters);
            }
            dbController.Commit();
        }

        /// <summary>
        /// Reads the device's contacts on the caller's controller.
        /// </summary>
        public IEnumerable<IndvPersonalAddressValue> GetContacts(string deviceId, IDbController dbController)
        {
            var parameters = AddressBookParameterBuilder.CreateDeviceIdParameters(dbController, deviceId);
            return dbController.Select(_qy.GetContacts, parameters, AddressBookIndividualConverter.GetContacts);
        }

        /// <summary>
        /// Looks up the stored passwords of one contact by device, property and contact id on a new
        /// connection.
        /// </summary>
        public ContactPasswords GetPasswords(string deviceId, IndvPersonalAddressValue contact)
        {
            var contactPasswords = new ContactPasswords();
            // A null contact gives an empty ContactPasswords without touching the database.
            if (contact == null)
            {
                return contactPasswords;
            }
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The contact's IndvID is parsed as an integer here, so a non-numeric value throws
                // a FormatException that this method does not catch.
                var parameters = AddressBookParameterBuilder.CreatePropertyAndContactParameters(dbController, deviceId, int.Parse(contact.IndvID), contact.Id);
                contactPasswords = dbController.Select(_qy.GetContactPasswords, parameters,
                    AddressBookIndividualConverter.GetContactPasswords);
            }
            return contactPasswords;
        }

        /// <summary>
        /// Reads contacts for all devices, with no device filter or parameters.
        /// </summary>
        public IEnumerable<IndvPersonalAddressValue> GetAllContacts()
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return dbController.Select(_qy.GetAllContacts, AddressBookIndividualConverter.GetAllContacts);
            }
        }

        /// <summary>
        /// Same batching as the property insert, but the per-row parameter count is taken from the
        /// contact parameter set.
        /// </summary>
        private void InsertAddContacts(string deviceId, IEnumerable<IndvPersonalAddressValue> contacts, IDbController dbController)
        {
            dbController.BeginTransaction();
            var contactsList = contacts.ToList();

            int totalRecordsCount = AddressBookParameterBuilder.ContactParameterSet(dbController,
                string.Empty, contactsList.FirstOrDefault()).Count;
            int maxLimit = dbController.GetDatabaseName() == DatabaseName.Firebird
                ? BaseUnlimitedHelper.DefaultRowBatchSize
                : 500;
            var batchCount = maxLimit / totalRecordsCount;

            foreach (var batch in contactsList.Batch(batchCount).Select(s => s.ToArray()))
            {
                var contactsLimitList = batch.ToList();
                // Each batch gets a statement with exactly as many rows as the batch holds,
                // matching the parameters built next.
                var query = _qy.GetAddContactsQueryWithParams(contactsLimitList.Count());
                var parameters = AddressBookParameterBuilder.CreateAddressParameters(dbController, deviceId, contactsLimitList.ToList());
                dbController.ExecuteNonQuery(query, parameters);
            }
            dbController.Commit();
        }

        /// <summary>
        /// Reads the device's groups on the caller's controller.
        /// </summary>
        public IEnumerable<IndvGroupAddressValue> GetGroups(string deviceId, IDbController dbController)
        {
            var parameters = AddressBookParameterBuilder.CreateDeviceIdParameters(dbController, deviceId);
            return dbController.Select(_qy.GetGroups, parameters, AddressBookIndividualConverter.GetGroups);
        }

        /// <summary>
        /// Reads groups of every device, with no parameters.
        /// </summary>
        public IEnumerable<IndvGroupAddressValue> GetAllGroups()
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return dbController.Select(_qy.GetAllGroups, AddressBookIndividualConverter.GetAllGroups);
            }
        }

        /// <summary>
        /// Inserts groups in batches, sized from one group's parameter count against the engine's
        /// budget.
        /// </summary>
        private void InsertAddGroups(string deviceId, IEnumerable<IndvGroupAddressValue> groups, IDbController dbController)
        {
            dbController.BeginTransaction();
            var groupsList = groups.ToList();
            // Here the count comes through LINQ Count(), so it works whatever collection type the
            // group parameter set returns.
            var totalRecordsCount = AddressBookParameterBuilder.GroupParameterSet(dbController,
                string.Empty, groupsList.FirstOrDefault()).Count();
            int maxLimit = dbController.GetDatabaseName() == DatabaseName.Firebird
                ? BaseUnlimitedHelper.DefaultRowBatchSize
                : 500;
            var batchCount = maxLimit / totalRecordsCount;

            foreach (var batch in groupsList.Batch(batchCount).Select(s => s.ToArray()))
            {
                var groupsLimitList = batch.ToList();
                var query = _qy.GetAddGroupsQueryWithParams(groupsLimitList.Count());
                var parameters = AddressBookParameterBuilder.CreateAddressParameters(dbController, deviceId, groupsLimitList.ToList());
                dbController.ExecuteNonQuery(query, parameters);
            }
            dbController.Commit();
        }

        /// <summary>
        /// Returns the account id strings stored for one property of the device, read on its own
        /// connection.
        /// </summary>
        private List<String> GetIndividualAddressBookAccountProperties(string deviceId, int indvId)
        {
            var accountPropsList = new List<String>();
            
                using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    var parameters = AddressBookParameterBuilder.CreatePropertyParameters(dbController, deviceId, indvId);
                    return dbController.Select(_qy.GetAccountProperties, parameters,
                        AddressBookIndividualConverter.GetAccounts);
                }
            
        }

        /// <summary>
        /// Returns the local users bound to one property of the device, read on a new connection
        /// for each call.
        /// </summary>
        private UsersListValue GetLocalUsersOnAccount(string deviceId, int indvId)
        {
                using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    var parameters = AddressBookParameterBuilder.CreatePropertyParameters(dbController, deviceId, indvId);
                    return dbController.Select(_qy.GetLocalUsers, parameters,
                        AddressBookIndividualConverter.GetLocalUsers);
                }
           
        }

        #endregion
    }
}
