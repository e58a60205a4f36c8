/*
 * Turns the header row of a device-user CSV file into a column map, and copies each cell value
 * onto an EditDeviceUser. One table of header names drives both lookups, and some column types in
 * it have more than one accepted spelling. AutoMapColumns resolves each header to a type through
 * GetColumnType, and GetColumnPropertyName searches the same table in reverse. CreateDefaultMap
 * builds the same shape of map from the header count alone, pairing each position with itself.
 * Both map builders key entries by a type's numeric value and store either a header position cast
 * to the enum or Unknown. FillModel then sets one user property per call, parsing numbers, flags
 * and restriction values from the cell text.
 */
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.CSV.Map
{
    internal class UserMapFileHelper
    {
        /// <summary>
        /// The logger is wrapped in a Lazy, so the log property below builds it only on first
        /// access, which happens only when an unknown header or column type is logged.
        /// </summary>
        private readonly Lazy<ILogger<UserMapFileHelper>> lazyLogger = IoC.Instance().GetLazy<ILogger<UserMapFileHelper>>();

        private ILogger<UserMapFileHelper> log => lazyLogger.Value;

        /// <summary>
        /// Creates the default map.
        /// </summary>
        internal IDictionary<int, DeviceUserCsvColumnType> CreateDefaultMap(int csvHeaderListCount)
        {
            // Each key is a column type's numeric value. Each value is a header position cast to
            // the enum, or Unknown when the file has too few headers for that type.
            var map = new Dictionary<int, DeviceUserCsvColumnType>();

            // The enum's value count minus one is the number of real column types, so this relies
            // on Unknown being the only extra member. If a value is added to the enum without a
            // matching column, the count shifts.
            int totalColumn = Enum.GetValues(typeof(DeviceUserCsvColumnType)).Cast<DeviceUserCsvColumnType>().ToList().Count - 1;

            for (int i = 0; i < totalColumn; i++)
            {
                // Positions past the end of the file's header list are marked Unknown. For example,
                // with 3 headers the keys 0, 1 and 2 map to the types 0, 1 and 2, and every later
                // key maps to Unknown.
                var mapIndex = i < csvHeaderListCount ? i : (int)DeviceUserCsvColumnType.Unknown;
                map.Add(i, (DeviceUserCsvColumnType)mapIndex);
            }
            // This drops only the entry whose key equals Unknown's numeric value, and it has no
            // effect if that key was never added. Entries whose value is Unknown stay in the map.
            map.Remove((int)DeviceUserCsvColumnType.Unknown);

            // The result holds the keys 0 up to totalColumn minus one, except the key equal to
            // Unknown's numeric value; no header names are looked at.
            return map;
        }

        /// <summary>
        /// Returns a map keyed by column type number whose values are header positions cast to the
        /// enum, plus a flag telling whether any header matched a known name.
        /// </summary>
        internal (IDictionary<int, DeviceUserCsvColumnType> map, bool isMappedColumns) AutoMapColumns(IEnumerable<string> csvHeaders)
        {
            var map = new Dictionary<int, DeviceUserCsvColumnType>();

            // A null header list gives an empty map and false. An empty list instead falls through
            // and yields a full map of Unknown entries, also with false.
            if (csvHeaders == null)
            {
                return (map, false);
            }

            // This is the reverse direction of the result: column type to the position of the
            // first header that names it.
            var csvHeaderMapCache = new Dictionary<DeviceUserCsvColumnType, int>();
            // The list gives each header a stable position index and enumerates the input only
            // once.
            var csvHeaderList = csvHeaders.ToList();
            // The enum's name count minus one is taken as the number of real column types, which
            // assumes Unknown is the one extra entry. The loop below only reaches types whose numeric
            // value is below this count.
            int totalCount = Enum.GetNames(typeof(DeviceUserCsvColumnType)).Length - 1;

            bool isMappedColumns = false;

            for (int i = 0; i < csvHeaderList.Count; i++)
            {
                // Header matching is exact and case-sensitive, so "userlogin" or a header with
                // surrounding spaces resolves to Unknown.
                var type = GetColumnType(csvHeaderList[i]);
                // Only the first header that resolves to a given type is kept, so a duplicated
                // header, or two spellings of one type such as "UserGroupId" and "UserGroupID",
                // map to the leftmost column. Every unknown header resolves to Unknown, and only the
                // first of those is recorded.
                if (!csvHeaderMapCache.ContainsKey(type))
                {
                    csvHeaderMapCache.Add(type, i);
                }
            }

            // Every real type gets exactly one entry, and Unknown is used where no header matched, so
            // the map always has totalCount keys even when nothing matched.
            for (int propIndex = 0; propIndex < totalCount; propIndex++)
            {
                // Type numbers are tried in order from zero, so the map's keys follow the enum's
                // numeric order, not the file's column order.
                if (csvHeaderMapCache.TryGetValue((DeviceUserCsvColumnType)propIndex, out var csvHeaderIndex))
                {
                    // The stored value is the header's position, not a type. For example, if
                    // "UserEmail" is the third header (index 2), the entry under UserEmail's
                    // numeric value holds (DeviceUserCsvColumnType)2.
                    map.Add(propIndex, (DeviceUserCsvColumnType)csvHeaderIndex);
                    // One matched real type is enough to report the file as mapped. A header row
                    // made only of unrecognised names returns false with every entry Unknown.
                    isMappedColumns = true;
                }
                else
                {
                    map.Add(propIndex, DeviceUserCsvColumnType.Unknown);
                }
            }

            return (map, isMappedColumns);
        }

        /// <summary>
        /// Gives a header name for a column type by searching the mapping table's values, the
        /// inverse of GetColumnType.
        /// </summary>
        internal string GetColumnPropertyName(DeviceUserCsvColumnType columnType)
        {
            try
            {
                // First takes the first matching entry in the dictionary's enumeration order. For
                // types with two spellings, such as the group id or the power-user restrictions,
                // this gives whichever name is enumerated first. If a type has no name, such as
                // Unknown, First throws InvalidOperationException.
                var (columnName, _) = columnTypeMapping.First(m => m.Value == columnType);
                return columnName;
            }
            catch
            {
                // The failure is logged at information level, and the bare throw rethrows the
                // original exception with its stack trace, so callers still see it.
                log.LogInformation("GetColumnType column is unknown. Column type - {0}", columnType);
                throw;
            }
        }

        /// <summary>
        /// Resolves one header text to its column type; a name not in the table is logged and
        /// becomes Unknown instead of throwing.
        /// </summary>
        private DeviceUserCsvColumnType GetColumnType(string propertyName)
        {
            // The table uses the default string comparer, so the lookup is ordinal and
            // case-sensitive. A null header makes the dictionary lookup throw
            // ArgumentNullException rather than return Unknown.
            if (!columnTypeMapping.TryGetValue(propertyName, out var type))
            {
                log.LogInformation("GetColumnType column is unknown {0}", propertyName);
                return DeviceUserCsvColumnType.Unknown;
            }
            return type;
        }

        /// <summary>
        /// Header name to column type table shared by both lookups. Several names lead to one type,
        /// as with UserGroupId and UserGroupID or the Restr and Rest spellings of the power-user
        /// columns. As an instance field initializer, it is filled in the constructor, before any
        /// method can read it.
        /// </summary>
        private readonly IDictionary<string, DeviceUserCsvColumnType> columnTypeMapping = new Dictionary<string, DeviceUserCsvColumnType>()
        {
            {"UserLogin" , DeviceUserCsvColumnType.UserLogin },
            {"UserNewLogin" , DeviceUserCsvColumnType.UserNewLogin },
            {"UserNameKana" , DeviceUserCsvColumnType.UserNameKana },
            {"UserName" , DeviceUserCsvColumnType.UserName },
            {"UserPassword" , DeviceUserCsvColumnType.UserPassword },
            {"UserEmail" , DeviceUserCsvColumnType.UserEmail },
            {"UserDomainName" , DeviceUserCsvColumnType.UserDomainName },
            {"UserAuthType" , DeviceUserCsvColumnType.UserAuthType},
            {"UserGroupId" , DeviceUserCsvColumnType.UserGroupId },
            {"IsLDAPEnabled" , DeviceUserCsvColumnType.IsLDAPEnabled},
            { "OAuth2UserName", DeviceUserCsvColumnType.OAuth2UserName},
            { "OAuth2Password", DeviceUserCsvColumnType.OAuth2Password},
            {"UserAccountCode" , DeviceUserCsvColumnType.UserAccountCode },
            {"UserAccountId" , DeviceUserCsvColumnType.UserAccountId },
            {"UserAuthority" , DeviceUserCsvColumnType.UserAuthority },
            {"UserIdCardInformation" , DeviceUserCsvColumnType.UserIdCardInformation  },

            //FTU V1.5
            {"UserDefaultOperation", DeviceUserCsvColumnType.UserDefaultOperation },
            {"UserDefaultAddressBook", DeviceUserCsvColumnType.UserDefaultAddressBook },
            {"UserDefaultExternalAddressBook", DeviceUserCsvColumnType.UserDefaultExternalAddressBook },
            {"UserSendDefaultOperation", DeviceUserCsvColumnType.UserSendDefaultOperation },
            {"UserDefaultApplication", DeviceUserCsvColumnType.UserDefaultApplication },

            {"RestrPrintBlackAndWhite" , DeviceUserCsvColumnType.RestrPrintBlackAndWhite },
            {"RestrCopySingleColor" , DeviceUserCsvColumnType.RestrCopySingleColor },
            {"RestrCopyFullColor" , DeviceUserCsvColumnType.RestrCopyFullColor },
            {"RestrDuplex" , DeviceUserCsvColumnType.RestrDuplex },
            {"RestrCombine" , DeviceUserCsvColumnType.RestrCombine },
            {"RestrEcoPrint" , DeviceUserCsvColumnType.RestrEcoPrint },
            {"RestrFaxTX" , DeviceUserCsvColumnType.RestrFaxTX },
            {"RestrSend" , DeviceUserCsvColumnType.RestrSend },
            {"RestrStoreInBox" , DeviceUserCsvColumnType.RestrStoreInBox },
            {"RestrStoringInMemory" , DeviceUserCsvColumnType.RestrStoringInMemory },
            {"IsDefaultAdmin" , DeviceUserCsvColumnType.IsDefaultAdmin},
            {"IsChangePassword" , DeviceUserCsvColumnType.IsChangePassword}, //for IE14
            {"UserLanguage", DeviceUserCsvColumnType.UserLanguage}, //for IE16
            {"UserKeyboardLanguage" , DeviceUserCsvColumnType.UserKeyboardLanguage}, //for IE16
            {"RestrPrintFullColor", DeviceUserCsvColumnType.RestrPrintFullColor},
            {"RestrCopyBlackAndWhite", DeviceUserCsvColumnType.RestrCopyBlackAndWhite},

            // restr of poweruser control
            { "RestrPowerUserPaperSetting" , DeviceUserCsvColumnType.RestrPowerUserPaperSetting },
            { "RestrPowerUserAddressBook" , DeviceUserCsvColumnType.RestrPowerUserAddressBook },
            { "RestrPowerUserAuthJobAccDocBox" , DeviceUserCsvColumnType.RestrPowerUserAuthJobAccDocBox },
            { "RestrPowerUserNetworkSetting" , DeviceUserCsvColumnType.RestrPowerUserNetworkSetting },
            { "RestrPowerUserBasicSetting" , DeviceUserCsvColumnType.RestrPowerUserBasicSetting },
            { "RestrPowerUserAdvanceSetting" , DeviceUserCsvColumnType.RestrPowerUserAdvanceSetting },

            //usergroupid
            {"UserGroupID" , DeviceUserCsvColumnType.UserGroupId },

            //for IE14
            //typo properties
            { "RestPowerUserPaperSetting" , DeviceUserCsvColumnType.RestrPowerUserPaperSetting },
            { "RestPowerUserAddressBook" , DeviceUserCsvColumnType.RestrPowerUserAddressBook },
            { "RestPowerUserAuthJobAccDocBox" , DeviceUserCsvColumnType.RestrPowerUserAuthJobAccDocBox },
            { "RestPowerUserNetworkSetting" , DeviceUserCsvColumnType.RestrPowerUserNetworkSetting },
            { "RestPowerUserBasicSetting" , DeviceUserCsvColumnType.RestrPowerUserBasicSetting },
            { "RestPowerUserAdvanceSetting" , DeviceUserCsvColumnType.RestrPowerUserAdvanceSetting }
        };

        /// <summary>
        /// Copies one cell onto the user, chosen by the column type. Blank cells overwrite the
        /// plain string fields but leave every guarded field as it was. Parse errors are not caught
        /// here, so a bad value propagates to the caller.
        /// </summary>
        internal void FillModel(DeviceUserCsvColumnType type, EditDeviceUser user, string value, bool isSupportIdCardInfo)
        {
            switch (type)
            {
                case DeviceUserCsvColumnType.UserLogin:
                    // The plain string cases copy the value unchanged, so an empty or null cell
                    // replaces any existing value with that empty or null text.
                    user.UserLogin = value;
                    break;
                case DeviceUserCsvColumnType.UserNewLogin:
                    user.UserNewLogin = value;
                    break;
                case DeviceUserCsvColumnType.UserNameKana:
                    user.UserNameKana = value;
                    break;
                case DeviceUserCsvColumnType.UserName:
                    user.UserName = value;
                    break;
                case DeviceUserCsvColumnType.UserPassword:
                    // A missing value becomes an empty string, so the password is never null after
                    // this column is read; an empty cell also stays empty.
                    user.UserPassword = value == null ? string.Empty : value;
                    break;
                case DeviceUserCsvColumnType.UserEmail:
                    user.UserEmail = value;
                    break;
                case DeviceUserCsvColumnType.UserDomainName:
                    user.UserDomainName = value;
                    break;
                case DeviceUserCsvColumnType.UserAuthType:
                    user.UserAuthType = value;
                    break;
                case DeviceUserCsvColumnType.UserGroupId:
                    // A blank cell gives 0. Otherwise Convert.ToInt32 parses the text, for example
                    // "12" gives 12, and it throws FormatException for non-numeric text or
                    // OverflowException for values outside the int range.
                    user.UserGroupId = string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);
                    break;
                case DeviceUserCsvColumnType.IsLDAPEnabled:
                    user.IsLDAPEnabled = string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);
                    break;
                case DeviceUserCsvColumnType.OAuth2UserName:
                    user.OAuth2UserName = value;
                    break;
                case DeviceUserCsvColumnType.OAuth2Password:
                    user.OAuth2Password = value == null ? string.Empty : value;
                    break;
                case DeviceUserCsvColumnType.UserAccountCode:
                    user.UserAccountCode = value;
                    break;
                case DeviceUserCsvColumnType.UserAccountId:
                    user.UserAccountId = value;
                    break;
                case DeviceUserCsvColumnType.UserAuthority:
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Only the exact text "1" grants administrator access. Any other non-empty
                        // value, such as "0", "true" or " 1", sets it to false.
                        user.AllowAdministratorAccess = value == "1";
                    }
                    break;
                case DeviceUserCsvColumnType.UserIdCardInformation:
                    // The card data is written only when the caller reports support for it and the
                    // cell has text; otherwise the user's existing value is kept.
                    if (!string.IsNullOrEmpty(value) && isSupportIdCardInfo)
                    {
                        user.IdCardInformation = value;
                    }
                    break;
                case DeviceUserCsvColumnType.UserLanguage:
                    // From here on, an empty or null cell skips the assignment, so a blank column
                    // keeps whatever value the user already had.
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.UserLanguage = value;
                    }
                    break;
                case DeviceUserCsvColumnType.UserKeyboardLanguage:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.UserKeyboardLanguage = value;
                    }
                    break;
                case DeviceUserCsvColumnType.UserDefaultOperation:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.DefaultScreen = value;
                    }
                    break;
                case DeviceUserCsvColumnType.UserDefaultAddressBook:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.DefaultAddressBook = value;
                    }
                    break;
                case DeviceUserCsvColumnType.UserSendDefaultOperation:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.DefaultScreenForSendFax = value;
                    }
                    break;
                case DeviceUserCsvColumnType.UserDefaultApplication:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.DefaultApplication = value;
                    }
                    break;
                case DeviceUserCsvColumnType.RestrPrintBlackAndWhite:
                    if (!string.IsNullOrEmpty(value))
                    {
                        // bool.Parse accepts "true" or "false" in any letter case, with
                        // surrounding white space. Values such as "1", "0" or "yes" throw
                        // FormatException.
                        user.RestrPrintBlackAndWhite = bool.Parse(value);
                    }

                    break;
                case DeviceUserCsvColumnType.RestrPrintFullColor:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.RestrPrintFullColor = bool.Parse(value);
                    }
                    break;
                case DeviceUserCsvColumnType.RestrCopyBlackAndWhite:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.RestrCopyBlackAndWhite = bool.Parse(value);
                    }

                    break;
                case DeviceUserCsvColumnType.RestrCopySingleColor:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.RestrCopySingleColor = bool.Parse(value);
                    }

                    break;
                case DeviceUserCsvColumnType.RestrCopyFullColor:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.RestrCopyFullColor = bool.Parse(value);
                    }

                    break;
                case DeviceUserCsvColumnType.RestrDuplex:
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Duplex, combine and eco-print restrictions are converted by extension
                        // methods on the text, and only for non-empty cells.
                        user.RestrDuplex  = value.ToDuplexRestrictionEnum();
                    }

                    break;
                case DeviceUserCsvColumnType.RestrCombine:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.RestrCombine = value.ToCombineRestrictionEnum();
                    }

                    break;
                case DeviceUserCsvColumnType.RestrEcoPrint:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.RestrEcoPrint = value.ToEcoPrintRestrictionEnum();
                    }

                    break;
                case DeviceUserCsvColumnType.RestrFaxTX:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.RestrFaxTX = bool.Parse(value);
                    }

                    break;
                case DeviceUserCsvColumnType.RestrSend:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.RestrSend = bool.Parse(value);
                    }

                    break;
                case DeviceUserCsvColumnType.RestrStoreInBox:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.RestrStoreInBox = bool.Parse(value);
                    }

                    break;
                case DeviceUserCsvColumnType.RestrStoringInMemory:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.RestrStoringInMemory = bool.Parse(value);
                    }
                    break;
                case DeviceUserCsvColumnType.RestrPowerUserPaperSetting:
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Both the Restr and Rest header spellings reach this case, because the
                        // mapping table gives them the same column type.
                        user.PwrUserPaperSetting = bool.Parse(value);
                    }
                    break;
                case DeviceUserCsvColumnType.RestrPowerUserAddressBook:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.PwrUserAddressBook = bool.Parse(value);
                    }
                    break;
                case DeviceUserCsvColumnType.RestrPowerUserAuthJobAccDocBox:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.PwrUserAuthJobAccInfo = bool.Parse(value);
                    }
                    break;
                case DeviceUserCsvColumnType.RestrPowerUserNetworkSetting:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.PwrUserNetworkSetting = bool.Parse(value);
                    }

                    break;
                case DeviceUserCsvColumnType.RestrPowerUserBasicSetting:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.PwrUserBasicSetting = bool.Parse(value);
                    }
                    break;
                case DeviceUserCsvColumnType.RestrPowerUserAdvanceSetting:
                    if (!string.IsNullOrEmpty(value))
                    {
                        user.PwrUserAdvancedSetting = bool.Parse(value);
                    }
                    break;
                case DeviceUserCsvColumnType.IsDefaultAdmin:
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Uses the same bool.Parse rule as the restriction flags, so "1" throws
                        // here, unlike the UserAuthority column, which compares against "1".
                        user.IsDefaultAdmin = bool.Parse(value);
                    }
                    break;
                // Types without a case here, including Unknown, are ignored, so unmapped or unknown
                // columns never change the user.
                default:
                    break;
            }
        }
    }
}
