/*
 * Turns the header row and cells of a device-user CSV file into user settings. Header text is
 * matched exactly against a fixed table of column names, which includes alternative spellings.
 * MapHeaderColumns turns a header row into a map from each column type to the position where that
 * column first appears, and AssignColumnValue writes one cell's text into an EditDeviceUser
 * according to its column type. GetColumnName goes the other way, from a type back to a header
 * name, and CreateIndexMap assigns types purely by position up to a cutoff. The only shared state
 * is the name table and a logger resolved on first use, and the code never modifies either.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace AuthenticationSettings
{
    /// <summary>
    /// Holds no per-file state, so one instance can map any number of header rows and cells; each
    /// call depends only on its arguments and the fixed name table.
    /// </summary>
    internal class DeviceUserCsvMapper
    {
        /// <summary>
        /// The logger is only requested from the IoC container when the first message is written,
        /// so building a mapper does not need the container to resolve a logger.
        /// </summary>
        private readonly Lazy<ILogger<DeviceUserCsvMapper>> _logLazy =
            IoC.Instance().GetLazy<ILogger<DeviceUserCsvMapper>>();

        /// <summary>
        /// Each access goes through Lazy.Value, so the container lookup happens once per mapper
        /// instance and later log calls reuse the same logger.
        /// </summary>
        private ILogger<DeviceUserCsvMapper> _log => _logLazy.Value;

        /// <summary>
        /// Keys are compared with the dictionary's default string comparer, which is
        /// case-sensitive, so a header must match a key exactly. That is why "UserGroupId" and
        /// "UserGroupID" can both be keys. Several keys can share one column type, which means
        /// looking up a type's name has to search by value.
        /// </summary>
        private readonly IDictionary<string, DeviceUserCsvColumnType> columnHeaderTypeMap = new Dictionary<string, DeviceUserCsvColumnType>()
        {
            { "UserLogin", DeviceUserCsvColumnType.UserLogin},
            { "UserNewLogin", DeviceUserCsvColumnType.UserNewLogin},
            { "UserNameKana", DeviceUserCsvColumnType.UserNameKana},
            { "UserName", DeviceUserCsvColumnType.UserName},
            { "UserPassword", DeviceUserCsvColumnType.UserPassword},
            { "UserEmail", DeviceUserCsvColumnType.UserEmail},
            { "UserDomainName", DeviceUserCsvColumnType.UserDomainName},
            { "UserAuthType", DeviceUserCsvColumnType.UserAuthType},
            { "UserGroupId", DeviceUserCsvColumnType.UserGroupId},
            { "IsLDAPEnabled", DeviceUserCsvColumnType.IsLDAPEnabled},
            { "OAuth2UserName", DeviceUserCsvColumnType.OAuth2UserName },
            { "OAuth2Password", DeviceUserCsvColumnType.OAuth2Password },
            { "UserAccountCode", DeviceUserCsvColumnType.UserAccountCode},
            { "UserAccountId", DeviceUserCsvColumnType.UserAccountId},
            { "UserAuthority", DeviceUserCsvColumnType.UserAuthority},
            { "UserIdCardInformation", DeviceUserCsvColumnType.UserIdCardInformation},
            { "UserDefaultOperation", DeviceUserCsvColumnType.UserDefaultOperation},
            { "UserDefaultAddressBook", DeviceUserCsvColumnType.UserDefaultAddressBook},
            { "UserDefaultExternalAddressBook", DeviceUserCsvColumnType.UserDefaultExternalAddressBook},
            { "UserSendDefaultOperation", DeviceUserCsvColumnType.UserSendDefaultOperation},
            { "UserDefaultApplication", DeviceUserCsvColumnType.UserDefaultApplication},
            { "RestrPrintBlackAndWhite", DeviceUserCsvColumnType.RestrPrintBlackAndWhite},
            { "RestrCopySingleColor", DeviceUserCsvColumnType.RestrCopySingleColor},
            { "RestrCopyFullColor", DeviceUserCsvColumnType.RestrCopyFullColor},
            { "RestrDuplex", DeviceUserCsvColumnType.RestrDuplex},
            { "RestrCombine", DeviceUserCsvColumnType.RestrCombine},
            { "RestrEcoPrint", DeviceUserCsvColumnType.RestrEcoPrint},
            { "RestrFaxTX", DeviceUserCsvColumnType.RestrFaxTX},
            { "RestrSend", DeviceUserCsvColumnType.RestrSend},
            { "RestrStoreInBox", DeviceUserCsvColumnType.RestrStoreInBox},
            { "RestrStoringInMemory", DeviceUserCsvColumnType.RestrStoringInMemory},
            { "IsDefaultAdmin", DeviceUserCsvColumnType.IsDefaultAdmin},
            { "IsChangePassword", DeviceUserCsvColumnType.IsChangePassword},
            { "UserLanguage", DeviceUserCsvColumnType.UserLanguage},
            { "UserKeyboardLanguage", DeviceUserCsvColumnType.UserKeyboardLanguage},
            { "RestrPrintFullColor", DeviceUserCsvColumnType.RestrPrintFullColor},
            { "RestrCopyBlackAndWhite", DeviceUserCsvColumnType.RestrCopyBlackAndWhite},
            { "RestrPowerUserPaperSetting", DeviceUserCsvColumnType.RestrPowerUserPaperSetting},
            { "RestrPowerUserAddressBook", DeviceUserCsvColumnType.RestrPowerUserAddressBook},
            { "RestrPowerUserAuthJobAccDocBox", DeviceUserCsvColumnType.RestrPowerUserAuthJobAccDocBox},
            { "RestrPowerUserNetworkSetting", DeviceUserCsvColumnType.RestrPowerUserNetworkSetting},
            { "RestrPowerUserBasicSetting", DeviceUserCsvColumnType.RestrPowerUserBasicSetting},
            { "RestrPowerUserAdvanceSetting", DeviceUserCsvColumnType.RestrPowerUserAdvanceSetting},
            // Typo column variant, maintain as of backwards csv compatibility
            { "UserGroupID", DeviceUserCsvColumnType.UserGroupId},
            //Typo column variant, maintain as of backwards csv compatibility
            { "RestPowerUserPaperSetting", DeviceUserCsvColumnType.RestrPowerUserPaperSetting},
            //Typo column variant, maintain as of backwards csv compatibility
            {"RestPowerUserAddressBook", DeviceUserCsvColumnType.RestrPowerUserAddressBook},
            //Typo column variant, maintain as of backwards csv compatibility
            {"RestPowerUserAuthJobAccDocBox", DeviceUserCsvColumnType.RestrPowerUserAuthJobAccDocBox},
            //Typo column variant, maintain as of backwards csv compatibility
            {"RestPowerUserNetworkSetting", DeviceUserCsvColumnType.RestrPowerUserNetworkSetting},
            //Typo column variant, maintain as of backwards csv compatibility
            {"RestPowerUserBasicSetting", DeviceUserCsvColumnType.RestrPowerUserBasicSetting},
            //Typo column variant, maintain as of backwards csv compatibility
            {"RestPowerUserAdvanceSetting", DeviceUserCsvColumnType.RestrPowerUserAdvanceSetting},
        };

        /// <summary>
        /// Gets dictionary of index - column type for csv. Indexing starts with 0
        /// </summary>
        /// <param name="idx">Index position of name header in csv file</param>
        /// <returns></returns>
        internal IDictionary<int, DeviceUserCsvColumnType> CreateIndexMap(int idx)
        {
            // Keys are positions starting at 0, and values are the column type assumed for that
            // position.
            var ret = new Dictionary<int, DeviceUserCsvColumnType>();
            // The count comes from Enum.GetValues, so adding a member to DeviceUserCsvColumnType
            // widens the map without any edit here.
            var cnt = Enum.GetValues(typeof(DeviceUserCsvColumnType)).Cast<DeviceUserCsvColumnType>().ToList().Count - 1;    // Subtract 1 because Unknown is not needed
            for (int i = 0; i < cnt; i++)
            {
                // A position below idx is cast straight to the enum, so position and enum number
                // must coincide. For idx = 3, positions 0, 1 and 2 become the enum members
                // numbered 0, 1 and 2, and every later position becomes Unknown. With idx = 0,
                // every entry is Unknown.
                DeviceUserCsvColumnType value = i < idx ? (DeviceUserCsvColumnType) i : DeviceUserCsvColumnType.Unknown;
                ret.Add(i, value);
            }
            // Drops the entry whose key equals Unknown's underlying number, if the loop produced
            // one. If that number is at or beyond cnt, no key matches and the map is returned
            // whole.
            ret.Remove((int) DeviceUserCsvColumnType.Unknown);
            return ret;
        }

        /// <summary>
        /// This method maps the position of each csv header column and assigns it type for later retrieval of data
        /// </summary>
        /// <param name="headers">csv headers</param>
        /// <returns>Mapped header column types successful or not</returns>
        internal (IDictionary<int, DeviceUserCsvColumnType> mappedTypesAvailable, bool mappingSuccessful) MapHeaderColumns(
            IEnumerable<string> headers)
        {
            // When headers is null, this dictionary is returned empty together with false.
            var columnTypeDictionary = new Dictionary<int, DeviceUserCsvColumnType>();
            if (headers == null)
            {
                return (columnTypeDictionary, false);
            }
            
            // Maps each column type to the index of the first header that resolved to it.
            // Unrecognised headers all resolve to Unknown, so this map holds at most one Unknown
            // entry.
            var tempMapCast = new Dictionary<DeviceUserCsvColumnType, int>();
            // The sequence is materialised once, so it is enumerated a single time and can be
            // indexed by position.
            var headersList = headers.ToList();
            var columnTypeNames = Enum.GetNames(typeof(DeviceUserCsvColumnType)).Length - 1; // Also subtract 1 cause Unknown is appended at the end
            var containsKnownHeaders = false;

            // Walks the headers left to right; a null header would make the dictionary lookup in
            // GetColumnType throw.
            for (int i = 0; i < headersList.Count; i++)
            {
                //Use GetColumnType since Param is a string and we are not sure if columntype exists
                var mapItem = GetColumnType(headersList[i]);
                // Only the first occurrence of a type is kept. If a row has both "UserGroupId" and
                // "UserGroupID", the earlier column wins and the later one is ignored.
                if (!tempMapCast.ContainsKey(mapItem))
                {
                    tempMapCast.Add(mapItem, i);
                }
            }

            // Visits every column type number except the last name in the enum, so the result has
            // one entry per type whether or not the file contains that column.
            for (var i = 0; i < columnTypeNames; i++)
            {
                // Example: headers ["UserName", "Foo", "UserLogin"] give UserName→0, Unknown→1 and
                // UserLogin→2. The entry under UserLogin's number then holds 2, the entry under
                // UserName's number holds 0, and every other type holds Unknown.
                if (tempMapCast.TryGetValue((DeviceUserCsvColumnType)i, out var outVal))
                {
                    // The value stored is the header's position cast to the enum type, not a
                    // column type. Callers read it back as an int to find the cell for type i.
                    columnTypeDictionary.Add(i, (DeviceUserCsvColumnType) outVal);
                    // A single recognised header is enough to report success, even if every other
                    // column is unknown.
                    containsKnownHeaders = true;
                }
                else
                {
                    // Marks a type whose column is absent from the file, so a caller can skip that
                    // type instead of reading a cell.
                    columnTypeDictionary.Add(i, DeviceUserCsvColumnType.Unknown);

                }
            }

            // The flag is false for an empty header list and for a list in which no header matched
            // the name table.
            return (columnTypeDictionary, containsKnownHeaders);
        }

        /// <summary>
        /// Return friendly column name based on column type enumeration
        /// </summary>
        /// <param name="columnType"></param>
        /// <returns></returns>
        internal string GetColumnName(DeviceUserCsvColumnType columnType)
        {
            try
            {
                // Searches the table by value. Because alternative spellings share a type, more
                // than one key can match, and First returns whichever the enumeration reaches
                // first. Unknown has no entry, so asking for it throws InvalidOperationException.
                var result = columnHeaderTypeMap.First(item => item.Value == columnType);
                return result.Key;
            }
            catch
            {
                // The failure is only logged at Information level and then rethrown unchanged, so
                // the caller still receives the original exception.
                _log.LogInformation("GetColumnType column is unknown. Column type - {0}", columnType);
                throw;
            }
        }

        /// <summary>
        /// Returns DeviceUserCsvColumnType based on string value 
        /// </summary>
        /// <param name="columnHeaderName">Column Header Name</param>
        /// <returns>DeviceUserCsvColumnType</returns>
        private DeviceUserCsvColumnType GetColumnType(string columnHeaderName)
        {
            // An exact, case-sensitive lookup; for example "username" does not match "UserName"
            // and falls through to Unknown.
            if (!columnHeaderTypeMap.TryGetValue(columnHeaderName, out var cType))
            {
                // An unrecognised header is logged once per lookup. Because MapHeaderColumns calls
                // this for every header, a file with many unknown columns logs a line for each of
                // them.
                _log.LogInformation("GetColumnType column is unknown {0}", columnHeaderName);
                return DeviceUserCsvColumnType.Unknown;
            }
            return cType;
        }

        /// <summary>
        /// Copies one cell's text into the user field chosen by columnType. Types without a case,
        /// such as UserDefaultExternalAddressBook, IsChangePassword and Unknown, leave the user
        /// unchanged. Parse failures in the cases below are not caught and reach the caller.
        /// </summary>
        internal void AssignColumnValue(DeviceUserCsvColumnType columnType, EditDeviceUser deviceUser, string csvValue, bool checkIdCardSupport)
        {
            // Three kinds of case appear below. Plain text fields take the cell as given, so an
            // empty or null cell overwrites the current value. Most other fields are skipped when
            // the cell is null or empty, which keeps the user's existing value. The numeric and
            // boolean fields throw when the text cannot be parsed.
            switch (columnType)
            {
                case DeviceUserCsvColumnType.UserLogin: 
                    deviceUser.UserLogin = csvValue; 
                    break;
                case DeviceUserCsvColumnType.UserNewLogin: 
                    deviceUser.UserNewLogin = csvValue; 
                    break;
                case DeviceUserCsvColumnType.UserNameKana: 
                    deviceUser.UserNameKana = csvValue; 
                    break;
                case DeviceUserCsvColumnType.UserName: 
                    deviceUser.UserName = csvValue; 
                    break;
                case DeviceUserCsvColumnType.UserPassword: 
                    // A null cell becomes an empty string, so the password is never left null by
                    // this assignment; an empty cell is stored as empty.
                    deviceUser.UserPassword = csvValue ?? string.Empty; 
                    break;
                case DeviceUserCsvColumnType.UserEmail: 
                    deviceUser.UserEmail = csvValue; 
                    break;
                case DeviceUserCsvColumnType.UserDomainName: 
                    deviceUser.UserDomainName = csvValue; 
                    break;
                case DeviceUserCsvColumnType.UserAuthType: 
                    deviceUser.UserAuthType = csvValue; 
                    break;
                case DeviceUserCsvColumnType.UserGroupId: 
                    // An empty or null cell means 0. Otherwise Convert.ToInt32 parses the text:
                    // "12" gives 12, text that is not a number throws FormatException, and a
                    // number outside the Int32 range throws OverflowException.
                    deviceUser.UserGroupId = string.IsNullOrEmpty(csvValue) ? 0 : Convert.ToInt32(csvValue); 
                    break;
                case DeviceUserCsvColumnType.IsLDAPEnabled: 
                    // Stored as an integer rather than a boolean, using the same empty-means-0 and
                    // parse-or-throw rule as the group id.
                    deviceUser.IsLDAPEnabled = string.IsNullOrEmpty(csvValue) ? 0 : Convert.ToInt32(csvValue); 
                    break;
                case DeviceUserCsvColumnType.OAuth2UserName: 
                    deviceUser.OAuth2UserName = csvValue; 
                    break;
                case DeviceUserCsvColumnType.OAuth2Password: 
                    deviceUser.OAuth2Password = csvValue ?? string.Empty; 
                    break;
                case DeviceUserCsvColumnType.UserAccountCode: 
                    deviceUser.UserAccountCode = csvValue; 
                    break;
                case DeviceUserCsvColumnType.UserAccountId: 
                    deviceUser.UserAccountId = csvValue; 
                    break;
                case DeviceUserCsvColumnType.UserAuthority: 
                    // An empty cell leaves administrator access as it was.
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        // Only the exact text "1" grants access. Any other non-empty value,
                        // including "0", "true" or " 1", sets it to false.
                        deviceUser.AllowAdministratorAccess = csvValue == "1"; 
                    } 
                    break;
                case DeviceUserCsvColumnType.UserIdCardInformation: 
                    // The card data is applied only when the caller passes checkIdCardSupport as
                    // true; otherwise the cell is ignored even when it holds data.
                    if (!string.IsNullOrEmpty(csvValue) && checkIdCardSupport) 
                    { 
                        deviceUser.IdCardInformation = csvValue; //IdCardInformation assigned only if the device supports card data
                    } 
                    break;
                case DeviceUserCsvColumnType.UserLanguage: 
                    // The language, default screen, address book and application fields all use
                    // this guard, so a blank cell can never clear a value already set on the user.
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.UserLanguage = csvValue; 
                    } 
                    break;
                case DeviceUserCsvColumnType.UserKeyboardLanguage: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.UserKeyboardLanguage = csvValue; 
                    } 
                    break;
                // The CSV column UserDefaultOperation is stored in DefaultScreen; the field names
                // differ between the file and the user object.
                case DeviceUserCsvColumnType.UserDefaultOperation: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.DefaultScreen = csvValue; 
                    } 
                    break;
                case DeviceUserCsvColumnType.UserDefaultAddressBook: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.DefaultAddressBook = csvValue; 
                    } 
                    break;
                // The column UserSendDefaultOperation feeds DefaultScreenForSendFax.
                case DeviceUserCsvColumnType.UserSendDefaultOperation: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.DefaultScreenForSendFax = csvValue; 
                    } 
                    break;
                case DeviceUserCsvColumnType.UserDefaultApplication: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.DefaultApplication = csvValue; 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrPrintBlackAndWhite: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        // bool.Parse accepts "True" or "False" in any letter case, with
                        // surrounding whitespace allowed. Values such as "1", "0" or "yes" throw
                        // FormatException, which is not caught here.
                        deviceUser.RestrPrintBlackAndWhite = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrPrintFullColor: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.RestrPrintFullColor = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrCopyBlackAndWhite: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.RestrCopyBlackAndWhite = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrCopySingleColor: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.RestrCopySingleColor = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrCopyFullColor: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.RestrCopyFullColor = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrDuplex: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        // Unlike the boolean restrictions, duplex, combine and eco-print cells are
                        // converted by extension methods on string and stored as restriction
                        // enums. What text those methods accept is decided by them, not here.
                        deviceUser.RestrDuplex = csvValue.ToDuplexRestrictionEnum(); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrCombine: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.RestrCombine = csvValue.ToCombineRestrictionEnum(); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrEcoPrint: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.RestrEcoPrint = csvValue.ToEcoPrintRestrictionEnum(); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrFaxTX: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.RestrFaxTX = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrSend: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.RestrSend = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrStoreInBox: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.RestrStoreInBox = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrStoringInMemory: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.RestrStoringInMemory = bool.Parse(csvValue); 
                    } 
                    break;
                // Each power-user column is stored in a Pwr-prefixed property. The spellings
                // beginning "RestPowerUser" in the name table resolve to these same cases.
                case DeviceUserCsvColumnType.RestrPowerUserPaperSetting: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.PwrUserPaperSetting = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrPowerUserAddressBook: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.PwrUserAddressBook = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrPowerUserAuthJobAccDocBox: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        // The column RestrPowerUserAuthJobAccDocBox sets PwrUserAuthJobAccInfo.
                        deviceUser.PwrUserAuthJobAccInfo = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrPowerUserNetworkSetting: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.PwrUserNetworkSetting = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrPowerUserBasicSetting: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.PwrUserBasicSetting = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.RestrPowerUserAdvanceSetting: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        deviceUser.PwrUserAdvancedSetting = bool.Parse(csvValue); 
                    } 
                    break;
                case DeviceUserCsvColumnType.IsDefaultAdmin: 
                    if (!string.IsNullOrEmpty(csvValue)) 
                    { 
                        // This is the last handled type. Any type not listed in the switch,
                        // Unknown included, falls through without an error and leaves the user
                        // unchanged.
                        deviceUser.IsDefaultAdmin = bool.Parse(csvValue); 
                    } 
                    break;
            }
        }
    }
}
