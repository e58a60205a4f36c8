/*
 * Turns the rows of ADO.NET data readers into device domain objects: optional functions,
 * properties, connection settings, counters, firmware, toners, certificates, HyPAS applications
 * and the rows of the device grid. Reader methods own the cursor. List readers loop over Read
 * until it is exhausted, and most single-row readers call Read once and return null, zero, false
 * or a default object when there is no row. They hand each positioned row to private Get-style
 * mappers, which read named columns from the current row without advancing, and several mappers
 * combine so that one wide row fills a whole aggregate such as DeviceProperties. The only shared
 * state is the static decryptor used for stored passwords, and column names are fixed strings,
 * with HasColumn guarding the few that a query may leave out. Grid readers pass each selected
 * column through FormatValue and map its name back to an enum key.
 */
using OfflineReason = OBROVIK.Utility.DomainModel.TaskManager.Enum.OfflineReason;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DeviceQueries2;
using VELRITIX.DataAccess.Data.Device.Models;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using VELRITIX.Utility.DomainModel.ImportMinezo;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Helpers;

namespace VELRITIX.DataAccess.Data.Device
{
    /// <summary>
    /// Every method takes a reader owned by the caller, and none closes or disposes it. Reader
    /// methods advance it, while the private mappers read only the row that is already current.
    /// </summary>
    public static class DeviceConverter
    {
        /// <summary>
        /// A single decryptor shared by every call to FillConnectionParams, which passes it the
        /// command center, login, SNMPv3 and SNMPv3 privacy password columns as stored in the row.
        /// </summary>
        private static readonly IEncryption EncryptionMethod =
            EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// Drains the reader from its current position and maps each row with
        /// OneOptionalFunctionFrom. An empty result gives an empty list, and the list is fully
        /// built, so the reader can be closed as soon as this returns.
        /// </summary>
        public static IEnumerable<OptionalFunction> OptionalFunctionsFrom(IDataReader dataReader)
        {
            var optionalFunctions = new List<OptionalFunction>();

            while (dataReader.Read())
            {
                optionalFunctions.Add(OneOptionalFunctionFrom(dataReader));
            }

            return optionalFunctions;
        }

        /// <summary>
        /// Builds a map from device id to optional function that keeps only the first row seen for
        /// each device; later rows for the same id are read past without being mapped. For rows (A,
        /// f1), (A, f2), (B, f3) the result is {A: f1, B: f3}, so the order of the query decides
        /// which function is kept.
        /// </summary>
        public static Dictionary<string, OptionalFunction> GetFunctionByTypeForDevices(IDataReader dataReader)
        {
            var optionalFunctions = new Dictionary<string, OptionalFunction>();

            while (dataReader.Read())
            {
                var deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                // Blank or whitespace ids are skipped rather than used as keys, and the
                // ContainsKey check keeps Dictionary.Add from throwing on a repeated device id.
                if (!string.IsNullOrWhiteSpace(deviceId) && !optionalFunctions.ContainsKey(deviceId))
                {
                    var optionalFunction = OneOptionalFunctionFrom(dataReader);

                    if (optionalFunction != null)
                    {
                        optionalFunctions.Add(deviceId, optionalFunction);
                    }
                }
            }

            return optionalFunctions;
        }

        /// <summary>
        /// Maps the current row without calling Read, so the caller must have positioned the reader
        /// first. Type, status and license type go through the IsDefined guards below, so an
        /// unknown stored number becomes that enum's fallback member instead of an undeclared cast.
        /// The two flag columns are read with GetBoolean and are expected to hold values.
        /// </summary>
        public static OptionalFunction OneOptionalFunctionFrom(IDataReader dataReader)
        {
            return new OptionalFunction(GetFunctionTypeForField(dataReader),
                GetFunctionStatusForField(dataReader),
                GetLicenseTypeForField(dataReader),
                dataReader.GetIntNullable("remaining_counts"),
                dataReader.GetDateTimeNullable("expiration_date"),
                dataReader.GetBoolean(dataReader.GetOrdinal("is_key_required")),
                dataReader.GetBoolean(dataReader.GetOrdinal("is_trial_activation_supported")));
        }

        /// <summary>
        /// Reads every remaining row into a DeviceProperties through GetDeviceProperties. That
        /// mapper pulls base info, connection, firmware, capability, memory and wireless columns
        /// from the same row, so the query must return all of them. Passwords are left as
        /// FillConnectionParams set them; only ReadFirstDeviceProperties blanks them.
        /// </summary>
        internal static List<DeviceProperties> ReadDevicePropertiesList(IDataReader dataReader)
        {
            var result = new List<DeviceProperties>();

            while (dataReader.Read())
            {
                DeviceProperties exists = GetDeviceProperties(dataReader);

                result.Add(exists);
            }

            return result;
        }

        /// <summary>
        /// Returns authenticate_mode from the first row, or null when the result is empty; any
        /// further rows are left unread.
        /// </summary>
        internal static AuthenticateMode? ReadAuthenticateMode(IDataReader dataReader)
        {
            if (dataReader.Read())
            {
                return dataReader.GetEnum<AuthenticateMode>("authenticate_mode");
            }

            return null;
        }

        /// <summary>
        /// Looks only at the first row, because the loop body returns on its first pass. It returns
        /// true when that row's device_id is non-empty, and false when the id is empty or the
        /// reader has no rows.
        /// </summary>
        internal static bool HasDeviceId(IDataReader dataReader)
        {
            while (dataReader.Read())
            {
                return !string.IsNullOrEmpty(dataReader.GetString(dataReader.GetOrdinal("device_id")));
            }

            return false;
        }

        /// <summary>
        /// Maps each row to a DeviceTonerPrediction. id and pages_to_empty are read with GetInt32
        /// and must be present, while the level and the two dates go through the nullable helpers.
        /// </summary>
        internal static List<DeviceTonerPrediction> ReadTonerPredictions(IDataReader dataReader)
        {
            var result = new List<DeviceTonerPrediction>();

            while (dataReader.Read())
            {
                var id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
                var tonerColor = dataReader.GetEnum<Utility.DomainModel.TonerReplacementPrediction.Enum.TonerColor>("toner_color");
                var tonerLevel = dataReader.GetIntNullable("toner_level");
                var dateOfEmpty = dataReader.GetDateTimeNullable("date_of_empty");
                var dateOfLow = dataReader.GetDateTimeNullable("date_of_low");
                var pagesToEmpty = dataReader.GetInt32(dataReader.GetOrdinal("pages_to_empty"));

                var deviceTonerPrediction = new DeviceTonerPrediction
                {
                    Id = id,
                    DateOfEmpty = dateOfEmpty,
                    DateOfLow = dateOfLow,
                    PagesToEmpty = pagesToEmpty,
                    TonerColor = tonerColor,
                    TonerLevel = tonerLevel
                };

                result.Add(deviceTonerPrediction);
            }

            return result;
        }

        /// <summary>
        /// Collects the device_id of every row in reader order and keeps duplicates;
        /// ReadDeviceIdList further down does the same.
        /// </summary>
        internal static List<string> ReadDeviceIds(IDataReader dataReader)
        {
            var result = new List<string>();

            while (dataReader.Read())
            {
                var deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));

                result.Add(deviceId);
            }

            return result;
        }

        /// <summary>
        /// Materializes all rows through ReadDevicePropertiesList and keeps the first, so any later
        /// rows are read and discarded. It returns null for an empty result.
        /// </summary>
        internal static DeviceProperties ReadFirstDeviceProperties(IDataReader dataReader)
        {
            DeviceProperties exists = ReadDevicePropertiesList(dataReader).FirstOrDefault();
            if (exists == null)
            {
                return null;
            }

            // Before returning, the four decrypted secrets are overwritten with empty strings, so
            // this result carries no passwords. ConnectionParams is null when the row had no SNMP
            // settings, which is why it is checked first.
            if (exists.ConnectionParams != null)
            {
                exists.ConnectionParams.CommandCenterPassword = string.Empty;
                exists.ConnectionParams.LoginPassword = string.Empty;
                exists.ConnectionParams.SnmpV3Password = string.Empty;
                exists.ConnectionParams.SnmpV3PrivacyPassword = string.Empty;
            }

            return exists;
        }

        /// <summary>
        /// Returns null only when a row exists but FillConnectionParams rejects it because both
        /// SNMP flag columns are null. With no row at all, Read returns false and the &amp;&amp;
        /// stops before FillConnectionParams runs, so a default-constructed DeviceConnectionParams
        /// is returned rather than null.
        /// </summary>
        internal static DeviceConnectionParams ReadConnectionParams(IDataReader dataReader)
        {
            var deviceConnection = new DeviceConnectionParams();

            if (dataReader.Read() && !FillConnectionParams(dataReader, deviceConnection))
            {
                return null;
            }

            return deviceConnection;
        }

        /// <summary>
        /// Builds one NetworkInterfaceSettings per row, using FillConnectionParams for the shared
        /// connection fields and then adding the interface columns. Rows whose SNMP flags are both
        /// null are left out of the list. An empty result gives an empty list with
        /// ProhibitAutoNicChange at its default.
        /// </summary>
        internal static DeviceNetworkInterfacesSettings ReadNetworkInterfacesSettings(IDataReader dataReader)
        {
            var result = new DeviceNetworkInterfacesSettings { NetworkInterfaces = new List<NetworkInterfaceSettings>() };
            while (dataReader.Read())
            {
                var deviceNetworkInterfaceSettings = new NetworkInterfaceSettings();

                // NetworkInterfaceSettings is passed where a DeviceConnectionParams is expected,
                // so the same column mapping fills it before mac_address, ip_address and is_used
                // are added.
                if (FillConnectionParams(dataReader, deviceNetworkInterfaceSettings))
                {
                    deviceNetworkInterfaceSettings.MacAddress = dataReader.GetString(dataReader.GetOrdinal("mac_address"));
                    deviceNetworkInterfaceSettings.IpAddress = dataReader.GetStringNullable("ip_address");
                    deviceNetworkInterfaceSettings.IsUsed = dataReader.GetBoolean(dataReader.GetOrdinal("is_used"));
                    result.NetworkInterfaces.Add(deviceNetworkInterfaceSettings);
                }

                // Set on every row, skipped rows included, so the last row decides the value: rows
                // with true, true, false leave it false.
                result.ProhibitAutoNicChange = dataReader.GetBoolean(dataReader.GetOrdinal("prohibit_auto_nic_change"));
            }
            return result;
        }

        /// <summary>
        /// Maps each row with GetBaseInfoLight, which reads is_local_device_agent only when the
        /// query includes that column.
        /// </summary>
        internal static List<DeviceBaseInfoLight> ReadBaseInfoLightList(IDataReader dataReader)
        {
            var result = new List<DeviceBaseInfoLight>();

            while (dataReader.Read())
            {
                DeviceBaseInfoLight exists = GetBaseInfoLight(dataReader);

                result.Add(exists);
            }

            return result;
        }

        /// <summary>
        /// Maps only the first row to a DeviceBaseInfo and returns null when there is none. Unlike
        /// ReadFirstDeviceProperties, it does not read the remaining rows.
        /// </summary>
        internal static DeviceBaseInfo ReadFirstBaseInfo(IDataReader dataReader)
        {
            DeviceBaseInfo result = null;

            if (dataReader.Read())
            {
                result = GetDeviceBaseInfo(dataReader);
            }

            return result;
        }

        /// <summary>
        /// Fills only the eight exchange-prediction day counts of a Toners; names, levels and Added
        /// keep their defaults. Each count is the number of days from now until the stored date,
        /// floored at zero by GetExchangePredictedDay.
        /// </summary>
        internal static Toners ReadTonersPredictions(IDataReader dataReader)
        {
            var result = new Toners();

            // Expects at least one row, because the column reads that follow use whatever row this
            // Read positions on.
            dataReader.Read();
            result.BlackExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_black");
            result.CyanExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_cyan");
            result.YellowExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_yellow");
            result.MagentaExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_magenta");
            result.Black2ExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_black2");
            result.Cyan2ExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_cyan2");
            result.Yellow2ExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_yellow2");
            result.Magenta2ExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_magenta2");

            return result;
        }

        /// <summary>
        /// Combines three views of each row: filter info, adaptor parameters from
        /// DeviceWorkerConverter.MapAdaptorParams, and capability flags. The query must therefore
        /// return the columns that all three read.
        /// </summary>
        internal static List<FullDeviceFilterInfo> ReadFullFilterInfos(IDataReader dataReader)
        {
            var result = new List<FullDeviceFilterInfo>();

            while (dataReader.Read())
            {
                var fullFilterInfo = new FullDeviceFilterInfo
                {
                    FilterInfo = GetDeviceFilterInfo(dataReader),
                    AdaptorParams = DeviceWorkerConverter.MapAdaptorParams(dataReader),
                    CapabilityParams = GetDeviceCapability(dataReader)
                };
                result.Add(fullFilterInfo);
            }

            return result;
        }

        /// <summary>
        /// Maps each row to the filter fields only; see GetDeviceFilterInfo for the defaults it
        /// applies.
        /// </summary>
        internal static List<DeviceFilterInfo> ReadFilterInfos(IDataReader dataReader)
        {
            var result = new List<DeviceFilterInfo>();

            while (dataReader.Read())
            {
                DeviceFilterInfo deviceFilterInfo = GetDeviceFilterInfo(dataReader);

                result.Add(deviceFilterInfo);
            }

            return result;
        }

        /// <summary>
        /// Builds a map from device id to status using every row. Dictionary.Add throws
        /// ArgumentException on a repeated device_id, so the query must return each device at most
        /// once.
        /// </summary>
        internal static IDictionary<string, DeviceStatus> ReadStatusByDeviceId(IDataReader dataReader)
        {
            var devicesStatuses = new Dictionary<string, DeviceStatus>();

            while (dataReader.Read())
            {
                devicesStatuses.Add(dataReader.GetString(dataReader.GetOrdinal("device_id")),
                                    dataReader.GetEnum<DeviceStatus>("status"));
            }

            return devicesStatuses;
        }

        /// <summary>
        /// Reads status from the first row. The result of Read is not consulted, so there is no
        /// null or default path and the reader is expected to hold a row.
        /// </summary>
        internal static DeviceStatus ReadDeviceStatus(IDataReader dataReader)
        {
            dataReader.Read();

            return dataReader.GetEnum<DeviceStatus>("status");
        }

        /// <summary>
        /// Groups light device records by a firmware key and names each group by a shared model
        /// prefix. The first pass reads every row into modelsMap, keyed by the first six characters
        /// of the system and engine firmware. The second pass turns each bucket into a
        /// GroupedDevicesBaseInfoLight. Devices in a bucket keep reader order, and an empty reader
        /// returns an empty list.
        /// </summary>
        internal static IEnumerable<GroupedDevicesBaseInfoLight> ReadGroupedDevices(IDataReader dataReader)
        {
            var modelsMap = new Dictionary<string, List<DeviceBaseInfoLight>>();

            IEnumerable<GroupedDevicesBaseInfoLight> groupedDeviceList;
            while (dataReader.Read())
            {
                var info = GetBaseInfoLight(dataReader);
                // Null firmware becomes an empty string before Take(6) keeps at most six
                // characters, so shorter values stay whole: 'ABCDEFGH' becomes 'ABCDEF' and 'XY'
                // stays 'XY'.
                var systemFirmware = new string((dataReader.GetStringNullable("system_firmware") ?? string.Empty).Take(6).ToArray());
                var engineFirmware = new string((dataReader.GetStringNullable("engine_firmware") ?? string.Empty).Take(6).ToArray());
                // The key joins both prefixes with a slash, for example 'ABCDEF/123456'. A row
                // with both firmware columns null gets the key '/' and shares a group with every
                // other such row.
                var key = systemFirmware + "/" + engineFirmware;

                if (!modelsMap.ContainsKey(key))
                {
                    modelsMap.Add(key, new List<DeviceBaseInfoLight>());
                }

                modelsMap[key].Add(info);
            }

            // Only the device lists are kept; the firmware key itself is not carried into the
            // result.
            var result = from item in modelsMap select item.Value;
            groupedDeviceList = new List<GroupedDevicesBaseInfoLight>();

            foreach (var group in result)
            {
                // detect group name by device model where group contains all similar devices
                var matchedModelNamesByDeviceModel = new HashSet<string>(group.Select(x => GetModelName(x.ModelName)));
                // A group is named only when every device in it yields the same GetModelName
                // prefix. Models 'XY 100' and 'XY-200' both give 'XY', so the group is named 'XY'.
                // Adding 'ZQ 10' puts two entries in the set, so the name becomes empty.
                var groupName = matchedModelNamesByDeviceModel.Count == 1 ? matchedModelNamesByDeviceModel.First() : string.Empty;
                ((List<GroupedDevicesBaseInfoLight>)groupedDeviceList).Add(new GroupedDevicesBaseInfoLight
                {
                    GroupName = groupName,
                    Devices = group
                });
            }

            return groupedDeviceList;
        }

        /// <summary>
        /// Copies one row's connection settings into an existing object and reports whether the row
        /// had any. It returns false before touching result when both SNMP flag columns are null;
        /// otherwise it writes every field and returns true. The optional system_firmware and
        /// v3_context_name columns are set only when the result set has them, so those two fields
        /// keep their earlier values for queries that omit them.
        /// </summary>
        internal static bool FillConnectionParams(IDataReader dataReader, DeviceConnectionParams result)
        {
            // Both flags null is treated as no stored settings; one null flag is enough to
            // continue into the full mapping.
            if (dataReader.IsDBNull(dataReader.GetOrdinal("use_snmpv1_v2")) &&
                dataReader.IsDBNull(dataReader.GetOrdinal("use_snmpv3")))
            {
                return false;
            }

            // Four password columns go through EncryptionMethod.Decrypt, while the community
            // strings and user names are copied as stored.
            result.CommandCenterPassword = EncryptionMethod.Decrypt(dataReader.GetStringNullable("command_center_password"));
            result.LoginPassword = EncryptionMethod.Decrypt(dataReader.GetStringNullable("password"));
            result.ReadCommunity = dataReader.GetStringNullable("read_community");
            result.SnmpRetries = dataReader.GetInt32(dataReader.GetOrdinal("snmp_retries"));
            result.SnmpTimeout = dataReader.GetInt32(dataReader.GetOrdinal("snmp_timeout"));
            result.IsUseSnmpv1v2 = dataReader.GetBoolean(dataReader.GetOrdinal("use_snmpv1_v2"));
            result.IsUseSnmpv3 = dataReader.GetBoolean(dataReader.GetOrdinal("use_snmpv3"));
            result.IsUseSSL = dataReader.GetBoolean(dataReader.GetOrdinal("is_use_ssl"));
            // Login type, SNMPv3 authentication method and privacy protocol each come from an
            // integer column. Each passes through a guard that replaces undeclared values with a
            // fixed default: Basic, Sha1 and Aes respectively.
            result.AuthenticationType = ReadAuthenticateModeValue(dataReader);
            result.SnmpV3Authentycation = dataReader.GetBoolean(dataReader.GetOrdinal("v3_authentication"));
            result.SnmpV3AuthentycationMethod = GetAuthenticationMethod(dataReader);
            result.SnmpV3EncryptionType = GetPrivProtocol(dataReader);
            result.SnmpV3IsEncryption = dataReader.GetBoolean(dataReader.GetOrdinal("v3_is_encription"));
            result.SnmpV3Password = EncryptionMethod.Decrypt(dataReader.GetStringNullable("v3_password"));
            result.SnmpV3PrivacyPassword = EncryptionMethod.Decrypt(dataReader.GetStringNullable("v3_privacy_password"));
            result.SnmpV3UserName = dataReader.GetStringNullable("v3_username");
            result.TcpPort = dataReader.GetInt32(dataReader.GetOrdinal("tcp_ip_port"));
            result.LoginUserName = dataReader.GetStringNullable("username");
            result.WriteCommunity = dataReader.GetStringNullable("write_community");

            // HasColumn is used here because GetOrdinal fails for these two columns when the query
            // that produced the reader does not select them.
            if (HasColumn(dataReader, "system_firmware"))
            {
                result.SystemFirmwareVersion = dataReader.GetStringNullable("system_firmware");
            }

            if (HasColumn(dataReader, "v3_context_name"))
            {
                result.SnmpV3ContextName = dataReader.GetStringNullable("v3_context_name");
            }

            // is_local_device_agent is read unconditionally here, unlike in GetBaseInfoLight where
            // it is optional, so every query feeding this method must select it.
            result.IsLocalDeviceAgent = dataReader.GetBoolean(dataReader.GetOrdinal("is_local_device_agent"));
            return true;
        }

        /// <summary>
        /// Builds the whole counter list and returns its first element, or null for an empty
        /// result.
        /// </summary>
        internal static DeviceCounters ReadFirstCounters(IDataReader dataReader)
        {
            return ReadCountersList(dataReader).FirstOrDefault();
        }

        /// <summary>
        /// Gateway counterpart of ReadFirstCounters: all rows are mapped with the gateway mapping
        /// before the first is taken.
        /// </summary>
        internal static DeviceCountersGateway ReadFirstCountersGateway(IDataReader dataReader)
        {
            return ReadCountersGatewayList(dataReader).FirstOrDefault();
        }

        /// <summary>
        /// Returns total_total from the last row, because each pass overwrites result. An empty
        /// reader gives null.
        /// </summary>
        internal static long? ReadTotalTotal(IDataReader dataReader)
        {
            long? result = null;
            while (dataReader.Read())
            {
                result = dataReader.GetLongNullable("total_total");
            }

            return result;
        }

        /// <summary>
        /// Reads one row into a CounterModel through the shared counter mapping and then adds its
        /// database id. It returns null when there is no row.
        /// </summary>
        internal static CounterModel ReadCounterModel(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return null;
            }

            CounterModel result = GetOneCounterFrom<CounterModel>(dataReader);
            result.Id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            return result;
        }

        /// <summary>
        /// Gateway form of ReadCounterModel. It uses the larger gateway mapping plus id and
        /// value_updated, which is read with GetDateTime and must be present.
        /// </summary>
        internal static CounterModelGateway ReadCounterModelGateway(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return null;
            }

            CounterModelGateway result = GetOneCounterGatewayFrom<CounterModelGateway>(dataReader);
            result.Id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            result.ValueUpdated = dataReader.GetDateTime(dataReader.GetOrdinal("value_updated"));
            return result;
        }

        /// <summary>
        /// Same as ReadCounterModel but uses only the base columns from
        /// GetOneCounterWithoutOidFrom, so a query for it need not select the per-paper-size
        /// columns.
        /// </summary>
        internal static CounterModel ReadCounterModelBasic(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return null;
            }

            CounterModel result = GetOneCounterWithoutOidFrom<CounterModel>(dataReader);
            result.Id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            return result;
        }

        /// <summary>
        /// Maps every row through GetOneCounterFrom. The reader must carry the base and paper-size
        /// columns, but not id.
        /// </summary>
        internal static List<DeviceCounters> ReadCountersList(IDataReader dataReader)
        {
            var result = new List<DeviceCounters>();

            while (dataReader.Read())
            {
                DeviceCounters counter = GetOneCounterFrom<DeviceCounters>(dataReader);
                result.Add(counter);
            }

            return result;
        }

        /// <summary>
        /// Maps every row with the gateway mapping, which needs all three column layers.
        /// </summary>
        internal static List<DeviceCountersGateway> ReadCountersGatewayList(IDataReader dataReader)
        {
            var result = new List<DeviceCountersGateway>();

            while (dataReader.Read())
            {
                DeviceCountersGateway counter = GetOneCounterGatewayFrom<DeviceCountersGateway>(dataReader);
                result.Add(counter);
            }

            return result;
        }

        /// <summary>
        /// Returns the firmware of the first row only, since the loop returns on its first pass;
        /// null when the reader is empty.
        /// </summary>
        internal static DeviceFirmware ReadFirmware(IDataReader dataReader)
        {
            while (dataReader.Read())
            {
                return GetDeviceFirmwareFrom(dataReader);
            }

            return null;
        }

        /// <summary>
        /// Reads three lifetime counters from the first row and returns null when the reader is
        /// empty. The same columns also appear in the gateway mapping.
        /// </summary>
        internal static DeviceLifeCounters ReadLifeCounters(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return null;
            }

            return new DeviceLifeCounters
            {
                LifeCountTotal = dataReader.GetLongNullable("life_count_total"),
                ColorLifeCountTotal = dataReader.GetLongNullable("color_life_count_total"),
                TotalTotal = dataReader.GetLongNullable("total_total")
            };
        }

        /// <summary>
        /// Second of three mapping layers. It starts from GetOneCounterWithoutOidFrom and adds the
        /// per-paper-size, duplex and N-in-one counters. GetOneCounterGatewayFrom builds on this
        /// layer, so a column added here reaches both the DeviceCounters readers and the gateway
        /// readers. The new() constraint lets the same code create DeviceCounters, CounterModel or
        /// a gateway subtype.
        /// </summary>
        private static T GetOneCounterFrom<T>(IDataReader dataReader)
            where T : global::VELRITIX.Utility.DomainModel.Device.DeviceCounters, new()
        {
            T oneCounter = GetOneCounterWithoutOidFrom<T>(dataReader);

            oneCounter.A3BlackAndWhite = dataReader.GetLongNullable("a3_black_and_white");
            oneCounter.A3FullColor = dataReader.GetLongNullable("a3_full_color");
            oneCounter.A3FullColorHigh = dataReader.GetLongNullable("a3_full_color_high");
            oneCounter.A3FullColorLow = dataReader.GetLongNullable("a3_full_color_low");
            oneCounter.A3FullColorMiddle = dataReader.GetLongNullable("a3_full_color_middle");
            oneCounter.A3SingleColor = dataReader.GetLongNullable("a3_single_color");
            oneCounter.A4BlackAndWhite = dataReader.GetLongNullable("a4_black_and_white");
            oneCounter.A4FullColor = dataReader.GetLongNullable("a4_full_color");
            oneCounter.A4FullColorHigh = dataReader.GetLongNullable("a4_full_color_high");
            oneCounter.A4FullColorLow = dataReader.GetLongNullable("a4_full_color_low");
            oneCounter.A4FullColorMiddle = dataReader.GetLongNullable("a4_full_color_middle");
            oneCounter.A4SingleColor = dataReader.GetLongNullable("a4_single_color");
            oneCounter.A5BlackAndWhite = dataReader.GetLongNullable("a5_black_and_white");
            oneCounter.A5FullColor = dataReader.GetLongNullable("a5_full_color");
            oneCounter.A5FullColorHigh = dataReader.GetLongNullable("a5_full_color_high");
            oneCounter.A5FullColorLow = dataReader.GetLongNullable("a5_full_color_low");
            oneCounter.A5FullColorMiddle = dataReader.GetLongNullable("a5_full_color_middle");
            oneCounter.A5SingleColor = dataReader.GetLongNullable("a5_single_color");
            oneCounter.B4BlackAndWhite = dataReader.GetLongNullable("b4_black_and_white");
            oneCounter.B4FullColor = dataReader.GetLongNullable("b4_full_color");
            oneCounter.B4FullColorHigh = dataReader.GetLongNullable("b4_full_color_high");
            oneCounter.B4FullColorLow = dataReader.GetLongNullable("b4_full_color_low");
            oneCounter.B4FullColorMiddle = dataReader.GetLongNullable("b4_full_color_middle");
            oneCounter.B4SingleColor = dataReader.GetLongNullable("b4_single_color");
            oneCounter.B5BlackAndWhite = dataReader.GetLongNullable("b5_black_and_white");
            oneCounter.B5FullColor = dataReader.GetLongNullable("b5_full_color");
            oneCounter.B5FullColorHigh = dataReader.GetLongNullable("b5_full_color_high");
            oneCounter.B5FullColorLow = dataReader.GetLongNullable("b5_full_color_low");
            oneCounter.B5FullColorMiddle = dataReader.GetLongNullable("b5_full_color_middle");
            oneCounter.B5SingleColor = dataReader.GetLongNullable("b5_single_color");
            oneCounter.Banner1BlackAndWhite = dataReader.GetLongNullable("banner1_black_and_white");
            oneCounter.Banner1FullColor = dataReader.GetLongNullable("banner1_full_color");
            oneCounter.Banner1FullColorHigh = dataReader.GetLongNullable("banner1_full_color_high");
            oneCounter.Banner1FullColorLow = dataReader.GetLongNullable("banner1_full_color_low");
            oneCounter.Banner1FullColorMiddle = dataReader.GetLongNullable("banner1_full_color_middle");
            oneCounter.Banner1SingleColor = dataReader.GetLongNullable("banner1_single_color");
            oneCounter.Banner2BlackAndWhite = dataReader.GetLongNullable("banner2_black_and_white");
            oneCounter.Banner2FullColor = dataReader.GetLongNullable("banner2_full_color");
            oneCounter.Banner2FullColorHigh = dataReader.GetLongNullable("banner2_full_color_high");
            oneCounter.Banner2FullColorLow = dataReader.GetLongNullable("banner2_full_color_low");
            oneCounter.Banner2FullColorMiddle = dataReader.GetLongNullable("banner2_full_color_middle");
            oneCounter.Banner2SingleColor = dataReader.GetLongNullable("banner2_single_color");
            oneCounter.CopierFullColor = dataReader.GetLongNullable("copier_full_color");
            oneCounter.CopierFullColorHigh = dataReader.GetLongNullable("copier_full_color_high");
            oneCounter.CopierFullColorLow = dataReader.GetLongNullable("copier_full_color_low");
            oneCounter.CopierFullColorMiddle = dataReader.GetLongNullable("copier_full_color_middle");
            oneCounter.CopierSingleColor = dataReader.GetLongNullable("copier_single_color");
            // These column names end in _side while the properties end in Sided. Each line pairs
            // them by an explicit string, so renaming either side needs the matching line changed.
            oneCounter.DuplexOneSided = dataReader.GetLongNullable("duplex_one_side");
            oneCounter.DuplexTwoSided = dataReader.GetLongNullable("duplex_two_side");
            oneCounter.DuplexTotal = dataReader.GetLongNullable("duplex_total");
            oneCounter.FolioBlackAndWhite = dataReader.GetLongNullable("folio_black_and_white");
            oneCounter.FolioFullColor = dataReader.GetLongNullable("folio_full_color");
            oneCounter.FolioFullColorHigh = dataReader.GetLongNullable("folio_full_color_high");
            oneCounter.FolioFullColorLow = dataReader.GetLongNullable("folio_full_color_low");
            oneCounter.FolioFullColorMiddle = dataReader.GetLongNullable("folio_full_color_middle");
            oneCounter.FolioSingleColor = dataReader.GetLongNullable("folio_single_color");
            oneCounter.FourInOneTotal = dataReader.GetLongNullable("fourinone_total");
            oneCounter.LedgerBlackAndWhite = dataReader.GetLongNullable("ledger_black_and_white");
            oneCounter.LedgerFullColor = dataReader.GetLongNullable("ledger_full_color");
            oneCounter.LedgerFullColorHigh = dataReader.GetLongNullable("ledger_full_color_high");
            oneCounter.LedgerFullColorLow = dataReader.GetLongNullable("ledger_full_color_low");
            oneCounter.LedgerFullColorMiddle = dataReader.GetLongNullable("ledger_full_color_middle");
            oneCounter.LedgerSingleColor = dataReader.GetLongNullable("ledger_single_color");
            oneCounter.LegalBlackAndWhite = dataReader.GetLongNullable("legal_black_and_white");
            oneCounter.LegalFullColor = dataReader.GetLongNullable("legal_full_color");
            oneCounter.LegalFullColorHigh = dataReader.GetLongNullable("legal_full_color_high");
            oneCounter.LegalFullColorLow = dataReader.GetLongNullable("legal_full_color_low");
            oneCounter.LegalFullColorMiddle = dataReader.GetLongNullable("legal_full_color_middle");
            oneCounter.LegalSingleColor = dataReader.GetLongNullable("legal_single_color");
            oneCounter.LetterBlackAndWhite = dataReader.GetLongNullable("letter_black_and_white");
            oneCounter.LetterFullColor = dataReader.GetLongNullable("letter_full_color");
            oneCounter.LetterFullColorHigh = dataReader.GetLongNullable("letter_full_color_high");
            oneCounter.LetterFullColorLow = dataReader.GetLongNullable("letter_full_color_low");
            oneCounter.LetterFullColorMiddle = dataReader.GetLongNullable("letter_full_color_middle");
            oneCounter.LetterSingleColor = dataReader.GetLongNullable("letter_single_color");
            oneCounter.OneInOneTotal = dataReader.GetLongNullable("oneinone_total");
            oneCounter.Other1BlackAndWhite = dataReader.GetLongNullable("other1_black_and_white");
            oneCounter.Other1FullColor = dataReader.GetLongNullable("other1_full_color");
            oneCounter.Other1FullColorHigh = dataReader.GetLongNullable("other1_full_color_high");
            oneCounter.Other1FullColorLow = dataReader.GetLongNullable("other1_full_color_low");
            oneCounter.Other1FullColorMiddle = dataReader.GetLongNullable("other1_full_color_middle");
            oneCounter.Other1SingleColor = dataReader.GetLongNullable("other1_single_color");
            oneCounter.Other2BlackAndWhite = dataReader.GetLongNullable("other2_black_and_white");
            oneCounter.Other2FullColor = dataReader.GetLongNullable("other2_full_color");
            oneCounter.Other2FullColorHigh = dataReader.GetLongNullable("other2_full_color_high");
            oneCounter.Other2FullColorLow = dataReader.GetLongNullable("other2_full_color_low");
            oneCounter.Other2FullColorMiddle = dataReader.GetLongNullable("other2_full_color_middle");
            oneCounter.Other2SingleColor = dataReader.GetLongNullable("other2_single_color");
            oneCounter.PrinterFullColor = dataReader.GetLongNullable("printer_full_color");
            oneCounter.PrinterFullColorHigh = dataReader.GetLongNullable("printer_full_color_high");
            oneCounter.PrinterFullColorLow = dataReader.GetLongNullable("printer_full_color_low");
            oneCounter.PrinterFullColorMiddle = dataReader.GetLongNullable("printer_full_color_middle");
            oneCounter.SimplexTotal = dataReader.GetLongNullable("simplex_total");
            oneCounter.StatementBlackAndWhite = dataReader.GetLongNullable("statement_black_and_white");
            oneCounter.StatementFullColor = dataReader.GetLongNullable("statement_full_color");
            oneCounter.StatementFullColorHigh = dataReader.GetLongNullable("statement_full_color_high");
            oneCounter.StatementFullColorLow = dataReader.GetLongNullable("statement_full_color_low");
            oneCounter.StatementFullColorMiddle = dataReader.GetLongNullable("statement_full_color_middle");
            oneCounter.StatementSingleColor = dataReader.GetLongNullable("statement_single_color");
            // Per-size totals are read after the colour breakdowns; each line reads its own
            // column, so their order does not matter.
            oneCounter.A3Total = dataReader.GetLongNullable("a3_total");
            oneCounter.B4Total = dataReader.GetLongNullable("b4_total");
            oneCounter.A4Total = dataReader.GetLongNullable("a4_total");
            oneCounter.B5Total = dataReader.GetLongNullable("b5_total");
            oneCounter.A5Total = dataReader.GetLongNullable("a5_total");
            oneCounter.FolioTotal = dataReader.GetLongNullable("folio_total");
            oneCounter.LedgerTotal = dataReader.GetLongNullable("ledger_total");
            oneCounter.LegalTotal = dataReader.GetLongNullable("legal_total");
            oneCounter.LetterTotal = dataReader.GetLongNullable("letter_total");
            oneCounter.StatementTotal = dataReader.GetLongNullable("statement_total");
            oneCounter.Banner1Total = dataReader.GetLongNullable("banner1_total");
            oneCounter.Banner2Total = dataReader.GetLongNullable("banner2_total");
            oneCounter.Other1Total = dataReader.GetLongNullable("other1_total");
            oneCounter.Other2Total = dataReader.GetLongNullable("other2_total");
            oneCounter.TwoInOneTotal = dataReader.GetLongNullable("twoinone_total");

            return oneCounter;
        }

        /// <summary>
        /// Top mapping layer and the only public counter mapper. It runs GetOneCounterFrom, which
        /// in turn runs the base layer, then adds the gateway sums, two-colour, scan, usage and
        /// other counters from the same row. The caller must have positioned the reader.
        /// </summary>
        public static T GetOneCounterGatewayFrom<T>(IDataReader dataReader)
            where T : DeviceCountersGateway, new()
        {
            T oneCounter = GetOneCounterFrom<T>(dataReader);

            oneCounter.CopierSum = dataReader.GetLongNullable("copier_sum");
            oneCounter.CopierTwoColor = dataReader.GetLongNullable("copier_two_color");
            oneCounter.PrinterSum = dataReader.GetLongNullable("printer_sum");
            oneCounter.PrinterTwoColor = dataReader.GetLongNullable("printer_two_color");
            oneCounter.PrinterSingleColor = dataReader.GetLongNullable("printer_single_color");
            oneCounter.FaxTotal = dataReader.GetLongNullable("fax_total");
            oneCounter.FaxSum = dataReader.GetLongNullable("fax_sum");
            oneCounter.OtherTotal = dataReader.GetLongNullable("other_total");
            oneCounter.OtherSum = dataReader.GetLongNullable("other_sum");
            oneCounter.OtherFullColor = dataReader.GetLongNullable("other_full_color");
            oneCounter.OtherTwoColor = dataReader.GetLongNullable("other_two_color");
            oneCounter.OtherSingleColor = dataReader.GetLongNullable("other_single_color");
            oneCounter.TotalSum = dataReader.GetLongNullable("total_sum");
            oneCounter.TotalTwoColor = dataReader.GetLongNullable("total_two_color");
            oneCounter.TotalLow = dataReader.GetLongNullable("total_low");
            oneCounter.TotalMiddle = dataReader.GetLongNullable("total_middle");
            oneCounter.TotalHigh = dataReader.GetLongNullable("total_high");
            oneCounter.LargeTotal = dataReader.GetLongNullable("large_total");
            oneCounter.LargeBlackAndWhite = dataReader.GetLongNullable("large_black_white");
            oneCounter.LargeSum = dataReader.GetLongNullable("large_sum");
            oneCounter.LargeFullColor = dataReader.GetLongNullable("large_full_color");
            oneCounter.LargeTwoColor = dataReader.GetLongNullable("large_two_color");
            oneCounter.LargeSingleColor = dataReader.GetLongNullable("large_single_color");
            oneCounter.DuplexLarge = dataReader.GetLongNullable("duplex_large");
            oneCounter.DuplexDoubleClick = dataReader.GetLongNullable("duplex_double_click");
            oneCounter.ScannedCopierBlackAndWhite = dataReader.GetLongNullable("scanned_copier_black_white");
            oneCounter.ScannedCopierSum = dataReader.GetLongNullable("scanned_copier_sum");
            oneCounter.ScannedFaxBlackAndWhite = dataReader.GetLongNullable("scanned_fax_black_white");
            oneCounter.ScannedFaxSum = dataReader.GetLongNullable("scanned_fax_sum");
            oneCounter.ScannedEmailTotal = dataReader.GetLongNullable("scanned_email_total");
            oneCounter.ScannedEmailBlackAndWhite = dataReader.GetLongNullable("scanned_email_black_white");
            oneCounter.ScannedEmailSum = dataReader.GetLongNullable("scanned_email_sum");
            oneCounter.ScannedNetTotal = dataReader.GetLongNullable("scanned_net_total");
            oneCounter.ScannedNetBlackAndWhite = dataReader.GetLongNullable("scanned_net_black_white");
            oneCounter.ScannedNetSum = dataReader.GetLongNullable("scanned_net_sum");
            oneCounter.ScannedTotalBlackAndWhite = dataReader.GetLongNullable("scanned_total_black_white");
            oneCounter.ScannedTotalSum = dataReader.GetLongNullable("scanned_total_sum");
            oneCounter.UsagePrintTotal = dataReader.GetLongNullable("usage_print_total");
            oneCounter.UsagePrintBlackAndWhite = dataReader.GetLongNullable("usage_print_black_white");
            oneCounter.UsagePrintSum = dataReader.GetLongNullable("usage_print_sum");
            oneCounter.UsagePrintFullColor = dataReader.GetLongNullable("usage_print_full_color");
            oneCounter.UsagePrintTwoColor = dataReader.GetLongNullable("usage_print_two_color");
            oneCounter.UsagePrintSingleColor = dataReader.GetLongNullable("usage_print_single_color");
            oneCounter.UsageScanTotal = dataReader.GetLongNullable("usage_scan_total");
            oneCounter.UsageScanBlackAndWhite = dataReader.GetLongNullable("usage_scan_black_white");
            oneCounter.UsageScanSum = dataReader.GetLongNullable("usage_scan_sum");
            oneCounter.UsageProfessionalTotal = dataReader.GetLongNullable("usage_professional_total");
            oneCounter.UsageProfessionalAccentTotal = dataReader.GetLongNullable("usage_professional_accent_total");
            oneCounter.UsageOfficeTotal = dataReader.GetLongNullable("usage_office_total");
            oneCounter.UsageOfficeAccentTotal = dataReader.GetLongNullable("usage_office_accent_total");
            oneCounter.OtherDevelopTotal = dataReader.GetLongNullable("other_develop_total");
            oneCounter.OtherDevelopBlackAndWhite = dataReader.GetLongNullable("other_develop_black_white");
            oneCounter.OtherDevelopSum = dataReader.GetLongNullable("other_develop_sum");
            oneCounter.OtherStapleTotal = dataReader.GetLongNullable("other_staple_total");
            oneCounter.OtherDoubleClickTotal = dataReader.GetLongNullable("other_double_click_total");
            oneCounter.OtherDoubleClickBlackAndWhite = dataReader.GetLongNullable("other_double_click_black_white");
            oneCounter.OtherDoubleClickSum = dataReader.GetLongNullable("other_double_click_sum");
            oneCounter.OtherDoubleClickFullColor = dataReader.GetLongNullable("other_double_click_full_color");
            oneCounter.OtherDoubleClickTwoColor = dataReader.GetLongNullable("other_double_click_two_color");
            oneCounter.OtherDoubleClickSingleColor = dataReader.GetLongNullable("other_double_click_single_color");
            oneCounter.OtherFaxSendTotal = dataReader.GetLongNullable("other_fax_send_total");
            oneCounter.OtherFaxReceiveTotal = dataReader.GetLongNullable("other_fax_receive_total");
            oneCounter.OtherConfigurationTotal = dataReader.GetLongNullable("other_configuration_total");
            oneCounter.OtherLinearFeetTotal = dataReader.GetLongNullable("other_linear_feet_total");
            // The lifetime counters belong to this layer only; the DeviceCounters layers below do
            // not read them.
            oneCounter.LifeCountTotal = dataReader.GetLongNullable("life_count_total");
            oneCounter.ColorLifeCountTotal = dataReader.GetLongNullable("color_life_count_total");
            oneCounter.OtherBlackAndWhite = dataReader.GetLongNullable("other_black_white");

            return oneCounter;
        }

        /// <summary>
        /// Base mapping layer: creates T and fills the summary totals and Added. It reads no id,
        /// and ReadCounterModelBasic uses it on its own when only these columns are selected.
        /// </summary>
        private static  T GetOneCounterWithoutOidFrom<T>(IDataReader dataReader)
            where T : global::VELRITIX.Utility.DomainModel.Device.DeviceCounters, new()
        {
            T oneCounter = new T();

            oneCounter.TotalBlackWhiteResult = dataReader.GetLongNullable("total_black_white");
            oneCounter.TotalCopierPagesResult = dataReader.GetLongNullable("total_copier");
            oneCounter.FaxBlackAndWhite = dataReader.GetLongNullable("fax_black_and_white");
            oneCounter.TotalPrintedPagesResult = dataReader.GetLongNullable("total_printed");
            oneCounter.TotalTotal = dataReader.GetLongNullable("total_total");
            oneCounter.TotalScannedPagesResult = dataReader.GetLongNullable("total_scanned");
            oneCounter.TotalFullColorResult = dataReader.GetLongNullable("total_full_color");
            oneCounter.FullColorPrintedPagesLevel1 = dataReader.GetLongNullable("full_color_level1");
            oneCounter.FullColorPrintedPagesLevel2 = dataReader.GetLongNullable("full_color_level2");
            oneCounter.FullColorPrintedPagesLevel3 = dataReader.GetLongNullable("full_color_level3");
            oneCounter.TotalSingleColorResult = dataReader.GetLongNullable("total_single_color");
            oneCounter.CopierTotalScaned = dataReader.GetLongNullable("copier_total_scaned");
            oneCounter.FaxTotalScaned = dataReader.GetLongNullable("fax_total_scaned");
            oneCounter.OtherTotalScaned = dataReader.GetLongNullable("other_total_scaned");
            oneCounter.CopierBlackAndWhite = dataReader.GetLongNullable("copier_black_and_white");
            oneCounter.PrinterBlackAndWhite = dataReader.GetLongNullable("printer_black_and_white");
            // SpecifyKind marks added_time as UTC without shifting the clock value, so the stored
            // time is taken to be UTC already.
            oneCounter.Added = DateTime.SpecifyKind(dataReader.GetDateTime(dataReader.GetOrdinal("added_time")), DateTimeKind.Utc);

            return oneCounter;
        }

        /// <summary>
        /// Maps every row to a DeviceCertificate; an empty reader gives an empty list.
        /// </summary>
        internal static List<DeviceCertificate> ReadCertificates(IDataReader dataReader)
        {
            var result = new List<DeviceCertificate>();

            while (dataReader.Read())
            {
                DeviceCertificate certificate = GetDeviceCertificate(dataReader);

                result.Add(certificate);
            }

            return result;
        }

        /// <summary>
        /// certificate_number is read with GetString and must be present, while thumbprint and
        /// content go through the nullable helper. Subject and expiration are checked with IsDBNull
        /// directly: a null subject becomes an empty string and a null expiration stays null.
        /// </summary>
        private static DeviceCertificate GetDeviceCertificate(IDataReader dataReader)
        {
            var certificate = new DeviceCertificate
            {
                CertificateNumber = dataReader.GetString(dataReader.GetOrdinal("certificate_number")),
                Thumbprint = dataReader.GetStringNullable("thumbprint"),
                Status = dataReader.GetEnum<CertificateStatusType>("status"),
                ScepEnrollmentStatus = dataReader.GetEnum<ScepEnrollmentStatusType>("scep_status"),
                AssignedProtocols = GetAssignedProtocols(dataReader)
            };

            certificate.Subject = !dataReader.IsDBNull(dataReader.GetOrdinal("subject"))
                ? dataReader.GetString(dataReader.GetOrdinal("subject"))
                : string.Empty;
            certificate.Expiration = dataReader.IsDBNull(dataReader.GetOrdinal("expiration_date"))
                ? (DateTime?)null
                : dataReader.GetDateTime(dataReader.GetOrdinal("expiration_date"));
            certificate.CertificateContent = dataReader.GetStringNullable("content");

            return certificate;
        }

        /// <summary>
        /// Expands the assigned_protocols bit mask into the list of AssignmentProtocolType members
        /// whose bits are all set. A null reader gives null, and a null column gives an empty list.
        /// </summary>
        private static List<AssignmentProtocolType> GetAssignedProtocols(IDataReader dataReader)
        {
            List<AssignmentProtocolType> protocols = null;

            if (dataReader != null)
            {
                protocols = new List<AssignmentProtocolType>();
                int? assignedProtocols = dataReader.GetIntNullable("assigned_protocols");
                if (!assignedProtocols.HasValue)
                {
                    return protocols;
                }

                // Casting each boxed enum value to int requires the enum's underlying type to be
                // int. With members 1, 2 and 4 and a stored mask of 5, the checks keep 1 (5&1=1)
                // and 4 (5&4=4) but not 2. A member with value 0 would pass for any mask, since x
                // & 0 == 0.
                foreach (int protocol in Enum.GetValues(typeof(AssignmentProtocolType)))
                {
                    if ((assignedProtocols.Value & protocol) == protocol)
                    {
                        protocols.Add((AssignmentProtocolType)protocol);
                    }
                }
            }

            return protocols;
        }

        /// <summary>
        /// Builds one row into a DeviceProperties from the base info, connection, firmware,
        /// capability, memory and wireless mappers, plus registration status and server URL. All of
        /// these mappers read the same current row, so no Read happens here.
        /// </summary>
        private static DeviceProperties GetDeviceProperties(IDataReader dataReader)
        {
            var result = new DeviceProperties { BaseInfo = GetDeviceBaseInfo(dataReader) };

            var deviceConnection = new DeviceConnectionParams();
            // FillConnectionParams returns false before writing anything, so the object being
            // discarded is still in its default state.
            if (!FillConnectionParams(dataReader, deviceConnection))
            {
                // Null connection parameters mean the device row had no settings.
                // ReadFirstDeviceProperties skips blanking the passwords when this value is null.
                deviceConnection = null;
            }

            result.ConnectionParams = deviceConnection;
            // Firmware, capability, memory and wireless fields come from the same wide row as the
            // base info, so a query feeding this method must select every column those mappers
            // name.
            result.Firmware = GetDeviceFirmwareFrom(dataReader);
            result.Capability = GetDeviceCapability(dataReader);
            result.Memory = GetDeviceMemory(dataReader);
            result.IsRegistered = dataReader.GetBooleanNullable("registered_to_dordalix");
            result.RegisterationServerUrl = dataReader.GetStringNullable("server_url");
            result.WirelessProperties = GetWirelessProperties(dataReader);

            return result;
        }

        /// <summary>
        /// Maps each row to a category and name pair; both columns are read with GetString.
        /// </summary>
        internal static List<DeviceOptionUnit> ReadOptionUnits(IDataReader dataReader)
        {
            var result = new List<DeviceOptionUnit>();
            while (dataReader.Read())
            {
                var deviceOptionUnit = GetDeviceOptionUnit(dataReader);

                result.Add(deviceOptionUnit);
            }

            return result;
        }

        /// <summary>
        /// Maps every remaining row with GetSingleHyPAS into a new list; an empty reader gives an
        /// empty list.
        /// </summary>
        public static List<HyPASApplication> GetHyPASApplications(IDataReader dataReader)
        {
            var hyPASApplications = new List<HyPASApplication>();

            while (dataReader.Read())
            {
                HyPASApplication hyPASApplication = GetSingleHyPAS(dataReader);

                hyPASApplications.Add(hyPASApplication);
            }
            return hyPASApplications;
        }

        /// <summary>
        /// Groups media inputs by device_id. It creates a list the first time an id appears and
        /// appends after that, so each device's rows keep reader order within its list.
        /// </summary>
        internal static Dictionary<string, List<DeviceMediaInput>> ReadMediaInputsByDevice(IDataReader dataReader)
        {
            var deviceMediaInputs = new Dictionary<string, List<DeviceMediaInput>>();

            while (dataReader.Read())
            {
                var deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                DeviceMediaInput deviceMediaInput = GetDeviceMediaInput(dataReader);

                if (deviceMediaInputs.ContainsKey(deviceId))
                {
                    deviceMediaInputs[deviceId].Add(deviceMediaInput);
                }
                else
                {
                    var listDevice = new List<DeviceMediaInput>() { deviceMediaInput };
                    deviceMediaInputs.Add(deviceId, listDevice);
                }
            }
            return deviceMediaInputs;
        }

        /// <summary>
        /// Maps device_id to serial_number for every row. A repeated device_id makes Dictionary.Add
        /// throw, so each device must appear once.
        /// </summary>
        internal static Dictionary<string, string> ReadSerialNumbersByDeviceId(IDataReader dataReader)
        {
            var deviceMediaInputs = new Dictionary<string, string>();

            while (dataReader.Read())
            {
                string dId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                string serial = dataReader.GetString(dataReader.GetOrdinal("serial_number"));
                deviceMediaInputs.Add(dId, serial);
            }
            return deviceMediaInputs;
        }

        // ReSharper disable once InconsistentNaming
        internal static Dictionary<string, string> ReadDeviceIdsBySerialNumber(IDataReader dataReader)
        {
            // Inverse of ReadSerialNumbersByDeviceId. It is keyed by serial_number, so two rows
            // sharing a serial make Add throw.
            var deviceMediaInputs = new Dictionary<string, string>();

            while (dataReader.Read())
            {
                string dId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                string serial = dataReader.GetString(dataReader.GetOrdinal("serial_number"));
                deviceMediaInputs.Add(serial, dId);
            }
            return deviceMediaInputs;
        }

        /// <summary>
        /// Flat form of ReadMediaInputsByDevice that ignores device_id and keeps every row in
        /// order.
        /// </summary>
        internal static List<DeviceMediaInput> ReadMediaInputs(IDataReader dataReader)
        {
            var deviceMediaInputs = new List<DeviceMediaInput>();

            while (dataReader.Read())
            {
                DeviceMediaInput deviceMediaInput = GetDeviceMediaInput(dataReader);

                deviceMediaInputs.Add(deviceMediaInput);
            }
            return deviceMediaInputs;
        }

        /// <summary>
        /// Maps every row to a DeviceMaintenanceKit; an empty reader gives an empty list.
        /// </summary>
        internal static List<DeviceMaintenanceKit> ReadMaintenanceKits(IDataReader dataReader)
        {
            var deviceMaintenances = new List<DeviceMaintenanceKit>();

            while (dataReader.Read())
            {
                DeviceMaintenanceKit deviceMaintenanceKit = GetDeviceMaintenanceKit(dataReader);

                deviceMaintenances.Add(deviceMaintenanceKit);
            }
            return deviceMaintenances;
        }

        /// <summary>
        /// Each row's tag column is parsed as a JSON list of strings and replaces the previous
        /// result, so only the last row's list is kept. With no rows, the initial empty list is
        /// returned.
        /// </summary>
        internal static List<string> ReadTags(IDataReader dataReader)
        {
            var kanbanNumbers = new List<string>();

            while (dataReader.Read())
            {
                kanbanNumbers = dataReader.GetString(dataReader.GetOrdinal("tag")).CreateFromJsonString<List<string>>();
            }

            return kanbanNumbers;
        }

        /// <summary>
        /// Collects panel_message from every row in order; the column is read with GetString and
        /// must hold a value.
        /// </summary>
        internal static List<string> ReadPanelMessages(IDataReader dataReader)
        {
            var messages = new List<string>();

            while (dataReader.Read())
            {
                string message = dataReader.GetString(dataReader.GetOrdinal("panel_message"));
                messages.Add(message);
            }

            return messages;
        }

        /// <summary>
        /// Returns the first row's capability, or a default-constructed DeviceCapability instead of
        /// null when the reader is empty, so callers get an object in both cases.
        /// </summary>
        internal static DeviceCapability ReadFirstCapability(IDataReader dataReader)
        {
            var deviceCapability = new DeviceCapability();

            if (dataReader.Read())
            {
                deviceCapability = GetDeviceCapability(dataReader);
            }

            return deviceCapability;
        }

        /// <summary>
        /// Maps the current row's unit_category and unit_name, both read as required strings.
        /// </summary>
        private static DeviceOptionUnit GetDeviceOptionUnit(IDataReader dataReader)
        {
            return new DeviceOptionUnit
            {
                Category = dataReader.GetString(dataReader.GetOrdinal("unit_category")),
                Name = dataReader.GetString(dataReader.GetOrdinal("unit_name")),
            };
        }

        /// <summary>
        /// Maps the current row to a HyPASApplication without advancing the reader. The
        /// comma-separated category column is split and parsed into HyPASCategory values. The other
        /// fields come straight from their columns: license_date and expiration_date_of_trial are
        /// nullable, and remaining_trial_counts is required.
        /// </summary>
        public static HyPASApplication GetSingleHyPAS(IDataReader dataReader)
        {
            var hyPASApplication = new HyPASApplication();

            hyPASApplication.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
            hyPASApplication.Id = dataReader.GetString(dataReader.GetOrdinal("application_id"));
            hyPASApplication.Category = new List<HyPASCategory>();
            hyPASApplication.Name = dataReader.GetString(dataReader.GetOrdinal("name"));
            hyPASApplication.Status = dataReader.GetEnum<HyPASStatus>("status");

            string category = dataReader.GetString(dataReader.GetOrdinal("category"));
            if (!string.IsNullOrEmpty(category))
            {
                // RemoveEmptyEntries drops the gaps, so 'A,,B' gives the two tokens 'A' and 'B'.
                string[] categories = category.Split(new char[]{','},
                                                     StringSplitOptions.RemoveEmptyEntries);
                foreach (string categorie in categories)
                {
                    HyPASCategory hyPASCategory;
                    // Enum.TryParse lets an unknown token be skipped instead of throwing. A
                    // numeric token parses to that number even when no member declares it.
                    if (Enum.TryParse(categorie, out hyPASCategory))
                    {
                        hyPASApplication.Category.Add(hyPASCategory);
                    }
                }
            }

            hyPASApplication.LicenseType = dataReader.GetEnum<HyPASLicenseType>("license");
            hyPASApplication.LicenseDate = dataReader.GetDateTimeNullable("license_date");
            hyPASApplication.Type = dataReader.GetEnum<HyPASProgramType>("type");
            hyPASApplication.Version = dataReader.GetString(dataReader.GetOrdinal("version"));
            hyPASApplication.RemainingTrialCounts = dataReader.GetInt32(dataReader.GetOrdinal("remaining_trial_counts"));
            hyPASApplication.TrialExpirationDate = dataReader.GetDateTimeNullable("expiration_date_of_trial");
            hyPASApplication.StateType = dataReader.GetEnum<HyPASStateType>("application_state");

            return hyPASApplication;
        }

        /// <summary>
        /// Maps the capability flags of the current row. All stay nullable except the two
        /// writability flags, where GetValueOrDefault(true) turns a missing value into true, so a
        /// device with no stored answer is reported as writable.
        /// </summary>
        private static DeviceCapability GetDeviceCapability(IDataReader dataReader)
        {
            return new DeviceCapability
            {
                IsColor = dataReader.GetBooleanNullable("color_mono"),
                IsSupportAddressBook = dataReader.GetBooleanNullable("support_address_book"),
                IsSupportDocumentBox = dataReader.GetBooleanNullable("support_document_box"),
                IsSupportDuplex = dataReader.GetBooleanNullable("support_duplexer"),
                IsSupportFax = dataReader.GetBooleanNullable("support_fax"),
                IsSupportHddSsd = dataReader.GetBooleanNullable("support_hdd_ssd"),
                IsSupportJobLog = dataReader.GetBooleanNullable("support_job_log"),
                IsSupportPunch = dataReader.GetBooleanNullable("support_punch"),
                IsSupportCardReader = dataReader.GetBooleanNullable("support_card_reader"),
                AllowlistingValue = dataReader.GetBooleanNullable("allowlisting_value"),
                SecureBootValue = dataReader.GetBooleanNullable("secureboot_value"),
                SecureBootFWValue = dataReader.GetBooleanNullable("secureboot_fw_value"),
                IsSupportScanner = dataReader.GetBooleanNullable("support_scanner"),
                IsSupportStaple = dataReader.GetBooleanNullable("support_staple"),
                IsSupportUserList = dataReader.GetBooleanNullable("support_user_list"),
                IsOptionalHddInstalled = dataReader.GetBooleanNullable("is_optional_hdd_installed"),
                IsSslSupported = dataReader.GetBooleanNullable("is_ssl_supported"),
                IsSslEnabled = dataReader.GetBooleanNullable("is_ssl_enabled"),
                IsLocationWritable = dataReader.GetBooleanNullable("is_location_writable").GetValueOrDefault(true),
                IsAssetNumberWritable = dataReader.GetBooleanNullable("is_asset_number_writable").GetValueOrDefault(true),
                IsMFPSupported = dataReader.GetBooleanNullable("is_mfp"),
                IsSupportMaintenanceKit = dataReader.GetBooleanNullable("support_maintenance_kit")
            };
        }

        /// <summary>
        /// Maps storage and memory sizes from the current row: option_rom_capacity feeds
        /// OperationRomCapacity, and ram_disk is a nullable flag among integer sizes.
        /// </summary>
        private static DeviceMemory GetDeviceMemory(IDataReader dataReader)
        {
            return new DeviceMemory
            {
                HddssdFreeSpace = dataReader.GetIntNullable("hdd_ssd_free_space"),
                HddssdCapacity = dataReader.GetIntNullable("hdd_ssd_capacity"),
                MemoryCardFreeSpace = dataReader.GetIntNullable("memory_card_free_space"),
                MemoryCardCapacity = dataReader.GetIntNullable("memory_card_capacity"),
                OperationRomCapacity = dataReader.GetIntNullable("option_rom_capacity"),
                RamDisk = dataReader.GetBooleanNullable("ram_disk"),
                RamDiskCapacity = dataReader.GetIntNullable("ram_disk_capacity"),
                TotalMemory = dataReader.GetIntNullable("total_memory"),
                SdCardCapacity = dataReader.GetIntNullable("sd_card_capacity"),
                SdCardFreeSpace = dataReader.GetIntNullable("sd_card_free_space")
            };
        }

        /// <summary>
        /// Copies every firmware and application version column as a nullable string.
        /// system_firmware is read twice, into SystemFirmware and ControllerFirmwarePackage, so
        /// both properties hold the same value.
        /// </summary>
        private static DeviceFirmware GetDeviceFirmwareFrom(IDataReader dataReader)
        {
            return new DeviceFirmware
            {
                BrowserFirmware = dataReader.GetStringNullable("browser_firmware"),
                EngineFirmware = dataReader.GetStringNullable("engine_firmware"),
                EnhancementPackage = dataReader.GetStringNullable("enhancement_package"),
                FaxFirmwarePort1 = dataReader.GetStringNullable("fax_firmware_port1"),
                FaxFirmwarePort2 = dataReader.GetStringNullable("fax_firmware_port2"),
                HyPasFirmware = dataReader.GetStringNullable("hypas_emd_firmware"),
                NicFirmware = dataReader.GetStringNullable("nic_firmware"),
                PanelFirmware = dataReader.GetStringNullable("panel_firmware"),
                ScannerFirmware = dataReader.GetStringNullable("scanner_firmware"),
                SystemFirmware = dataReader.GetStringNullable("system_firmware"),
                ColorFirmware1 = dataReader.GetStringNullable("color1_firmware"),
                ColorFirmware2 = dataReader.GetStringNullable("color2_firmware"),
                FaxSystemFirmware = dataReader.GetStringNullable("fax_system_firmware"),
                MotorFirmware = dataReader.GetStringNullable("motor_firmware"),
                HighVoltFirmware = dataReader.GetStringNullable("highvolt_firmware"),
                Mailbox3000Firmware = dataReader.GetStringNullable("mailbox3000_firmware"),
                Finisher1000Firmware = dataReader.GetStringNullable("finisher1000_firmware"),
                Finisher3000MainframeFirmware = dataReader.GetStringNullable("finisher3000_mainframe_firmware"),
                Feeder3000Firmware = dataReader.GetStringNullable("feeder3000_firmware"),
                Finisher4000BookletFirmware = dataReader.GetStringNullable("finisher4000_booklet_firmware"),
                DocumentFinisherFirmware = dataReader.GetStringNullable("document_finisher_firmware"),
                SleepFirmware = dataReader.GetStringNullable("sleep_firmware"),
                PanelOptionalLanguageFirmware = dataReader.GetStringNullable("panel_optional_language_fw"),
                OptionalLanguagesFirmware = dataReader.GetStringNullable("optional_languages_firmware"),
                PanelDictionaryFirmware = dataReader.GetStringNullable("panel_dictionary_firmware"),
                Feeder500Firmware = dataReader.GetStringNullable("feeder500_firmware"),
                Finisher3000MiddleFirmware = dataReader.GetStringNullable("finisher3000_middle_firmware"),
                ColorTable1ForCopyFirmware = dataReader.GetStringNullable("color_table1_for_copy_firmware"),
                ColorTable2ForCopyFirmware = dataReader.GetStringNullable("color_table2_for_copy_firmware"),
                SolutionFirmware = dataReader.GetStringNullable("solution_firmware"),
                DocumentProcessorFirmware = dataReader.GetStringNullable("document_processor_firmware"),
                DuplexDocumentProcessor = dataReader.GetStringNullable("duplex_document_processor"),
                Feeder500ExFirmware = dataReader.GetStringNullable("feeder500_ex_firmware"),
                SubPanelFirmware = dataReader.GetStringNullable("subpanel_firmware"),
                OCRFirmware = dataReader.GetStringNullable("ocr_firmware"),
                ECMFirmware = dataReader.GetStringNullable("ecm_firmware"),
                Finisher300InnerFirmware = dataReader.GetStringNullable("finisher300_inner_firmware"),
                FeederCommonFirmware = dataReader.GetStringNullable("feeder_common_firmware"),
                Finisher10003000MainFirmware = dataReader.GetStringNullable("finisher10003000_main_firmware"),
                OptionalCassette2Firmware = dataReader.GetStringNullable("optional_cassette2_firmware"),
                OptionalCassette3Firmware = dataReader.GetStringNullable("optional_cassette3_firmware"),
                OptionalCassette4Firmware = dataReader.GetStringNullable("optional_cassette4_firmware"),
                ControllerFirmwarePackage = dataReader.GetStringNullable("system_firmware"),
                ProductLinePlatform = dataReader.GetStringNullable("product_line_platform"),
                ExtensionServicePlatform = dataReader.GetStringNullable("extension_service_platform"),
                CommonBasicApp = dataReader.GetStringNullable("common_basic_app"),
                SystemSettingApp = dataReader.GetStringNullable("system_setting_app"),
                MaintenaceApp = dataReader.GetStringNullable("maintenance_app"),
                CopyApp = dataReader.GetStringNullable("copy_app"),
                PrintApp = dataReader.GetStringNullable("print_app"),
                SendApp = dataReader.GetStringNullable("send_app"),
                BoxApp = dataReader.GetStringNullable("box_app"),
                FaxApp = dataReader.GetStringNullable("fax_app"),
                WebPageApp = dataReader.GetStringNullable("web_page_app"),
                AUTHApp = dataReader.GetStringNullable("auth_app"),
                PanelControlSystemApp = dataReader.GetStringNullable("panel_control_system_app"),
                ServiceCooperationApp = dataReader.GetStringNullable("service_cooperation_app"),
                CardReaderFirmware = dataReader.GetStringNullable("card_reader_firmware"),
                CardReaderApp = dataReader.GetStringNullable("card_reader_app"),
                PackageVersionInfo = dataReader.GetStringNullable("package_version_info"),
                FirmwareFromTable = dataReader.GetStringNullable("firmware_fromtable"),
                FirmwareDetailsFromTable = dataReader.GetStringNullable("firmware_details_fromtable")
            };
        }

        /// <summary>
        /// Maps the identity, network, status and toner fields of the current row. discovered_on
        /// and last_seen are converted with ToLocalTime, which treats a value of unspecified kind
        /// as UTC; connected_on is returned as read. A null waste_toner_box_status falls back to
        /// the enum's default value, and the row must also carry all the toner name and prediction
        /// columns read by GetToners.
        /// </summary>
        private static DeviceBaseInfo GetDeviceBaseInfo(IDataReader dataReader)
        {
            var result = new DeviceBaseInfo
            {
                AssetNumber = dataReader.GetStringNullable("asset_number"),
                BaseModelName = dataReader.GetStringNullable("base_model_name"),
                BrandName = dataReader.GetStringNullable("brand_name"),
                Description = dataReader.GetStringNullable("sys_description"),
                DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
                DiscoveredOn = dataReader.GetDateTime(dataReader.GetOrdinal("discovered_on")).ToLocalTime(),
                ConnectedOn = dataReader.GetDateTime(dataReader.GetOrdinal("connected_on")),
                HostName = dataReader.GetStringNullable("host_name"),
                IpAddress = dataReader.GetStringNullable("ip_address"),
                DefaultGateway = dataReader.GetStringNullable("default_gateway"),
                MacAddress = dataReader.GetStringNullable("mac_address"),
                Mask = dataReader.GetStringNullable("subnet_mask"),
                ModelName = dataReader.GetStringNullable("model_name"),
                OemBrandName = dataReader.GetStringNullable("oem_brand_name"),
                SerialNumber = dataReader.GetStringNullable("serial_number"),
                SysLocation = dataReader.GetStringNullable("sys_location"),
                Status = dataReader.GetEnum<DeviceStatus>("status"),
                PrintSpeed = dataReader.GetIntNullable("print_speed"),
                EquipmentId = dataReader.GetStringNullable("equipment_id"),
                ImportStatus = dataReader.GetEnum<Utility.DomainModel.ImportMinezo.Status>("import_status"),
                WasteTonerBoxStatus = dataReader.GetEnumNullable<WasteTonerStatus>("waste_toner_box_status").GetValueOrDefault(),
                Toners = GetToners(dataReader),
                LastSeen = dataReader.GetDateTime(dataReader.GetOrdinal("last_seen")).ToLocalTime()
            };
            return result;
        }

        /// <summary>
        /// Light counter list: each row contributes only total_total, copier_full_color and
        /// added_time, through GetCounters.
        /// </summary>
        internal static List<DeviceCounters> ReadCountersAll(IDataReader dataReader)
        {
            var result = new List<DeviceCounters>();

            while (dataReader.Read())
            {
                DeviceCounters counter = GetCounters(dataReader);
                result.Add(counter);
            }

            return result;
        }

        /// <summary>
        /// Fills three fields and leaves every other counter at its default, so the query needs
        /// only these three columns.
        /// </summary>
        private static DeviceCounters GetCounters(IDataReader dataReader)
        {
            return new DeviceCounters
            {
                TotalTotal = dataReader.GetLongNullable("total_total"),
                CopierFullColor = dataReader.GetLongNullable("copier_full_color"),
                Added = DateTime.SpecifyKind(dataReader.GetDateTime(dataReader.GetOrdinal("added_time")), DateTimeKind.Utc)
            };
        }

        /// <summary>
        /// Maps the container names and exchange-prediction day counts. Toner levels are not read
        /// here; ReadTonerLevels reads them.
        /// </summary>
        private static Toners GetToners(IDataReader dataReader)
        {
            return new Toners
            {
                BlackTonerName = dataReader.GetStringNullable("toner_container_name_black"),
                CyanTonerName = dataReader.GetStringNullable("toner_container_name_cyan"),
                YellowTonerName = dataReader.GetStringNullable("toner_container_name_yellow"),
                MagentaTonerName = dataReader.GetStringNullable("toner_container_name_magenta"),
                WasteTonerName = dataReader.GetStringNullable("toner_container_name_waste"),
                Black2TonerName = dataReader.GetStringNullable("toner_container_name_black2"),
                Cyan2TonerName = dataReader.GetStringNullable("toner_container_name_cyan2"),
                Yellow2TonerName = dataReader.GetStringNullable("toner_container_name_yellow2"),
                Magenta2TonerName = dataReader.GetStringNullable("toner_container_name_magenta2"),
                BlackExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_black"),
                CyanExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_cyan"),
                YellowExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_yellow"),
                MagentaExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_magenta"),
                Black2ExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_black2"),
                Cyan2ExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_cyan2"),
                Yellow2ExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_yellow2"),
                Magenta2ExchangePredictedDay = GetExchangePredictedDay(dataReader, "toner_exch_perd_magenta2"),
            };
        }

        /// <summary>
        /// wifi_supported and connection_status must be present. signal_strength is cast straight
        /// to the enum, so a stored number that no member declares is kept as that raw value.
        /// </summary>
        private static DeviceWirelessProperties GetWirelessProperties(IDataReader dataReader)
        {
            return new DeviceWirelessProperties
            {
                WiFiSupported = dataReader.GetBoolean(dataReader.GetOrdinal("wifi_supported")),
                ConnectionStatus = dataReader.GetBoolean(dataReader.GetOrdinal("connection_status")),
                NetworkName = dataReader.GetStringNullable("network_name"),
                SignalStrength = (Utility.DomainModel.Device.Enums.WiFiConnectionStrengthEnum)
                                                  dataReader.GetInt32(dataReader.GetOrdinal("signal_strength"))
            };
        }

        // ReSharper disable once InconsistentNaming
        private static int? GetExchangePredictedDay(IDataReader dataReader, string fieldName)
        {
            // Turns a stored exchange date into whole days from now. A null date stays null;
            // otherwise the difference from UtcNow is truncated toward zero and floored at 0. A
            // date 3.7 days ahead gives 3, one 0.5 days past gives 0 after truncation, and one 2
            // days past gives -2, which is clamped to 0.
            DateTime? tonerExchangePredicted = dataReader.GetDateTimeNullable(fieldName);
            if (!tonerExchangePredicted.HasValue)
            {
                return null;
            }

            TimeSpan timeSpan = tonerExchangePredicted.Value - DateTime.UtcNow;
            return Math.Max(0, (int)timeSpan.TotalDays);
        }

        /// <summary>
        /// Guard for v3_encription_type. Enum.IsDefined accepts only a value equal to a declared
        /// member, so any other stored number, including a combination of members, falls back to
        /// Aes.
        /// </summary>
        private static PrivProtocol GetPrivProtocol(IDataReader dataReader)
        {
            int result = dataReader.GetInt32(dataReader.GetOrdinal("v3_encription_type"));
            if (!Enum.IsDefined(typeof(PrivProtocol), result))
            {
                return PrivProtocol.Aes;
            }

            return (PrivProtocol)result;
        }

        /// <summary>
        /// Same guard applied to v3_authentication_method, falling back to Sha1 for undeclared
        /// numbers.
        /// </summary>
        private static AuthProtocol GetAuthenticationMethod(IDataReader dataReader)
        {
            int result = dataReader.GetInt32(dataReader.GetOrdinal("v3_authentication_method"));
            if (!Enum.IsDefined(typeof(AuthProtocol), result))
            {
                return AuthProtocol.Sha1;
            }

            return (AuthProtocol)result;
        }

        /// <summary>
        /// Same guard applied to license_type, with Unlimited as the fallback.
        /// </summary>
        private static LicenseType GetLicenseTypeForField(IDataReader dataReader)
        {
            int result = dataReader.GetInt32(dataReader.GetOrdinal("license_type"));
            if (!Enum.IsDefined(typeof(LicenseType), result))
            {
                return LicenseType.Unlimited;
            }

            return (LicenseType)result;
        }

        /// <summary>
        /// Reads the status column as a plain integer, unlike the GetEnum reads of status
        /// elsewhere, and falls back to Activated for undeclared values.
        /// </summary>
        private static StatusType GetFunctionStatusForField(IDataReader dataReader)
        {
            int result = dataReader.GetInt32(dataReader.GetOrdinal("status"));
            if (!Enum.IsDefined(typeof(StatusType), result))
            {
                return StatusType.Activated;
            }

            return (StatusType)result;
        }

        /// <summary>
        /// Falls back to PsWithPdf when the stored type is not a declared OptionalFunctionType.
        /// </summary>
        private static OptionalFunctionType GetFunctionTypeForField(IDataReader dataReader)
        {
            int result = dataReader.GetInt32(dataReader.GetOrdinal("type"));
            if (!Enum.IsDefined(typeof(OptionalFunctionType), result))
            {
                return OptionalFunctionType.PsWithPdf;
            }

            return (OptionalFunctionType)result;
        }

        /// <summary>
        /// Builds a grid page. For each row it keeps device_id and, for each requested column, the
        /// formatted value keyed by the ColumnsTypes whose mapped database name equals that column.
        /// Every name in columns must be selected by the query, or GetOrdinal fails. columns is
        /// enumerated once per row, so a lazily computed sequence is evaluated again for each row.
        /// </summary>
        internal static DevicePage ReadDevicePage(IDataReader dataReader, IEnumerable<string> columns)
        {
            var rows = new List<DeviceRow>();

            while (dataReader.Read())
            {
                var deviceRow = new DeviceRow();
                deviceRow.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));

                var newRow = new Dictionary<ColumnsTypes, PropertyValue>();

                foreach (var column in columns)
                {
                    // GetValue returns DBNull.Value for a null field, and FormatValue decides per
                    // column whether that becomes null or passes through unchanged.
                    var dbFieldValue = dataReader.GetValue(dataReader.GetOrdinal(column));
                    dbFieldValue = FormatValue(column, dbFieldValue);

                    // Reverse lookup over the map by value, linear in the map's size. A column
                    // with no entry gets default(ColumnsTypes), and Add throws if two requested
                    // columns resolve to the same key, so the list must hold distinct mapped
                    // names.
                    var key =
                        ColumnIdToDbNameConverter.Map.FirstOrDefault(x => x.Value == column).Key;
                    newRow.Add(key, new PropertyValue
                    {
                        Id = (int)key,
                        Value = dbFieldValue != null ? dbFieldValue.ToString() : string.Empty
                    });
                }

                deviceRow.Properties = newRow;
                rows.Add(deviceRow);
            }

            return new DevicePage { Rows = rows };
        }

        /// <summary>
        /// Converts one raw column value into what the grid shows, chosen by column name; any name
        /// not listed is returned unchanged. Toner levels go through
        /// ConvertTonerLevelToPredefinedUiValue, exchange dates become day counts, 0/1 flags become
        /// 'False'/'True', the two timestamps are reformatted, and registration becomes a bool or
        /// null.
        /// </summary>
        private static object FormatValue(string columnName, object dateFromDb)
        {
            switch (columnName)
            {
                case "toner_level_black":
                case "toner_level_cyan2":
                case "toner_level_waste":
                case "toner_level_black2":
                case "toner_level_yellow":
                case "toner_level_cyan":
                case "toner_level_yellow2":
                case "toner_level_magenta":
                case "toner_level_magenta2":
                    // The as int? cast gives null when the value is DBNull or is boxed as any type
                    // other than int, so such a level ends up blank.
                    return ConvertTonerLevelToPredefinedUiValue(dateFromDb as int?);
                case "registered_to_dordalix":
                    // DBNull maps to null, which the row builders turn into an empty string; any
                    // other value goes through Convert.ToBoolean.
                    if (dateFromDb != DBNull.Value)
                    {
                        return Convert.ToBoolean(dateFromDb);
                    }

                    return null;
                case "toner2_prediction":
                case "toner_prediction":
                case "toner_exch_perd_cyan":
                case "toner_exch_perd_black":
                case "toner_exch_perd_cyan2":
                case "toner_exch_perd_black2":
                case "toner_exch_perd_yellow":
                case "toner_exch_perd_yellow2":
                case "toner_exch_perd_magenta":
                case "toner_exch_perd_magenta2":
                    DateTime dateToCompute;
                    // The value is turned into a string and parsed again. DBNull gives an empty
                    // string, so the parse fails and null is returned.
                    if (!DateTime.TryParse(dateFromDb.ToString(), out dateToCompute))
                    {
                        return null;
                    }

                    TimeSpan timeSpan = dateToCompute - DateTime.UtcNow;
                    // Same day count as GetExchangePredictedDay, truncated toward zero and floored
                    // at 0, so a date 10.2 days ahead shows 10 and any past date shows 0.
                    return Math.Max(0, (int)timeSpan.TotalDays);
                case "support_user_list":
                case "support_duplexer":
                case "support_address_book":
                case "support_document_box":
                case "is_local_device_agent":
                case "color_mono":
                case "support_fax":
                case "support_hdd_ssd":
                case "support_job_log":
                case "support_scanner":
                case "support_punch":
                case "support_staple":
                case "manage":
                    // Integer flags arrive as '1' or '0' text and are rewritten to bool.TrueString
                    // or bool.FalseString. A boxed bool already prints as 'True' or 'False' and
                    // falls through unchanged, as does DBNull.
                    if (dateFromDb.ToString() == "1")
                    {
                        return bool.TrueString;
                    }

                    if (dateFromDb.ToString() == "0")
                    {
                        return bool.FalseString;
                    }
                    return dateFromDb;
                case "discovered_on":
                    DateTime timeZoneDateTime;
                    if (!DateTime.TryParse(dateFromDb.ToString(), out timeZoneDateTime))
                    {
                        return dateFromDb;
                    }

                    // The 'u' format writes the parsed value in the sortable pattern yyyy-MM-dd
                    // HH:mm:ssZ. Input that does not parse, DBNull included, is returned as it
                    // came.
                    return timeZoneDateTime.ToString("u");
                case "last_seen":
                    DateTime lastSeen;
                    if (!DateTime.TryParse(dateFromDb.ToString(), out lastSeen))
                    {
                        return dateFromDb;
                    }

                    // Same parse-and-format handling as discovered_on, applied to last_seen.
                    return lastSeen.ToString("u");
                default:
                    return dateFromDb;
            }
        }

        /// <summary>
        /// Maps a stored toner level to the grid value: null, -1 and -3 become null, -2 becomes 5,
        /// and anything else, such as 40 or 0, passes through. So inputs -1, -2 and 40 give null, 5
        /// and 40.
        /// </summary>
        private static int? ConvertTonerLevelToPredefinedUiValue(int? value)
        {
            if (value != null && value != -1 && value != -3)
            {
                if (value == -2)
                {
                    return 5;
                }

                return value;
            }

            return null;
        }

        /// <summary>
        /// Returns device_count from the last row read, or 0 when there are no rows.
        /// </summary>
        internal static int ReadDeviceCount(IDataReader dataReader)
        {
            int count = 0;
            while (dataReader.Read())
            {
                count = dataReader.GetInt32(dataReader.GetOrdinal("device_count"));
            }

            return count;
        }

        /// <summary>
        /// Builds rows the same way as ReadDevicePage but returns the bare row list instead of
        /// wrapping it in a DevicePage. The two share key lookup and formatting, so grid values
        /// stay alike only if both are changed together.
        /// </summary>
        internal static IEnumerable<DeviceRow> ReadDeviceRows(IDataReader reader, IEnumerable<string> columns)
        {
            var rows = new List<DeviceRow>();

            while (reader.Read())
            {
                var deviceRow = new DeviceRow();
                deviceRow.DeviceId = reader.GetString(reader.GetOrdinal("device_id"));

                var row = new Dictionary<ColumnsTypes, PropertyValue>();

                foreach (var column in columns)
                {
                    var dbFieldValue = reader.GetValue(reader.GetOrdinal(column));
                    dbFieldValue = FormatValue(column, dbFieldValue);

                    var key =
                        ColumnIdToDbNameConverter.Map.FirstOrDefault(x => x.Value == column).Key;
                    row.Add(key, new PropertyValue
                    {
                        Id = (int)key,
                        Value = dbFieldValue != null ? dbFieldValue.ToString() : string.Empty
                    });
                }

                deviceRow.Properties = row;
                rows.Add(deviceRow);
            }

            return rows;
        }

        /// <summary>
        /// Collects device_id from every row, duplicates included, in reader order.
        /// </summary>
        internal static List<string> ReadDeviceIdList(IDataReader dataReader)
        {
            var result = new List<string>();

            while (dataReader.Read())
            {
                string deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                result.Add(deviceId);
            }

            return result;
        }

        /// <summary>
        /// Reads discovered_on from every row and converts it with ToLocalTime, the same conversion
        /// GetDeviceBaseInfo applies to that column.
        /// </summary>
        internal static IEnumerable<DateTime> ReadDiscoveredDates(IDataReader dataReader)
        {
            var result = new List<DateTime>();

            while (dataReader.Read())
            {
                var dateTime = dataReader.GetDateTime(dataReader.GetOrdinal("discovered_on"));
                result.Add(dateTime.ToLocalTime());
            }

            return result;
        }

        /// <summary>
        /// Scans rows until one has the given view_id and stops there, leaving the remaining rows
        /// unread. It returns false when none match or the reader is empty.
        /// </summary>
        internal static bool HasViewId(IDataReader dataReader, int viewId)
        {
            while (dataReader.Read())
            {
                if (dataReader.GetInt32(dataReader.GetOrdinal("view_id")) == viewId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Maps every row to a Toners that holds only levels and Added, via ReadTonerLevels.
        /// </summary>
        internal static List<Toners> ReadTonersList(IDataReader dataReader)
        {
            var deviceAgents = new List<Toners>();

            while (dataReader.Read())
            {
                Toners deviceAgent = ReadTonerLevels(dataReader);

                deviceAgents.Add(deviceAgent);
            }
            return deviceAgents;
        }

        /// <summary>
        /// Guard for login_type: an integer that is not a declared AuthenticateModeValues member
        /// falls back to Basic. It reads the current row without advancing, and
        /// FillConnectionParams calls it for AuthenticationType.
        /// </summary>
        internal static AuthenticateModeValues ReadAuthenticateModeValue(IDataReader dataReader)
        {
            int result = dataReader.GetInt32(dataReader.GetOrdinal("login_type"));
            if (!Enum.IsDefined(typeof(AuthenticateModeValues), result))
            {
                return AuthenticateModeValues.Basic;
            }

            return (AuthenticateModeValues)result;
        }

        /// <summary>
        /// Maps all rows and then keeps the first; null when the reader is empty.
        /// </summary>
        internal static Toners ReadFirstToners(IDataReader dataReader)
        {
            return ReadTonersList(dataReader).FirstOrDefault();
        }

        /// <summary>
        /// Reads the nine toner level columns plus added_time, which is marked UTC without
        /// shifting; names and predictions keep their defaults. Unlike FormatValue, this keeps raw
        /// stored levels such as -2.
        /// </summary>
        internal static Toners ReadTonerLevels(IDataReader dataReader)
        {
            return new Toners
            {
                Black = dataReader.GetIntNullable("toner_level_black"),
                Black2 = dataReader.GetIntNullable("toner_level_black2"),
                Magenta = dataReader.GetIntNullable("toner_level_magenta"),
                Magenta2 = dataReader.GetIntNullable("toner_level_magenta2"),
                Cyan = dataReader.GetIntNullable("toner_level_cyan"),
                Cyan2 = dataReader.GetIntNullable("toner_level_cyan2"),
                Yellow = dataReader.GetIntNullable("toner_level_yellow"),
                Yellow2 = dataReader.GetIntNullable("toner_level_yellow2"),
                Waste = dataReader.GetIntNullable("toner_level_waste"),
                Added = DateTime.SpecifyKind(dataReader.GetDateTime(dataReader.GetOrdinal("added_time")), DateTimeKind.Utc)
            };
        }

        /// <summary>
        /// Property-keyed variant of the grid builders. It applies the same per-column formatting,
        /// but keys come from a reverse lookup in PropertyToDbColumnConverter.Map and values are
        /// plain strings. As in ReadDevicePage, requested columns must resolve to distinct keys or
        /// Add throws.
        /// </summary>
        internal static IEnumerable<PropertyRow> ReadPropertyRows(IDataReader dataReader,
                                                                  IEnumerable<string> columns)
        {
            var rows = new List<PropertyRow>();

            while (dataReader.Read())
            {
                var deviceRow = new PropertyRow();
                deviceRow.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));

                var newRow = new Dictionary<DevicePropertiesEnum, string>();

                foreach (var column in columns)
                {
                    var dbFieldValue = dataReader.GetValue(dataReader.GetOrdinal(column));
                    dbFieldValue = FormatValue(column, dbFieldValue);

                    newRow.Add(PropertyToDbColumnConverter.Map
                        .FirstOrDefault(x => x.Value == column).Key,
                        dbFieldValue != null ? dbFieldValue.ToString() : string.Empty);
                }

                deviceRow.Properties = newRow;
                rows.Add(deviceRow);
            }

            return rows;
        }

        /// <summary>
        /// Like ReadDevicePage with ColumnsTypes keys, but it stores each formatted value as a
        /// plain string instead of a PropertyValue that carries the id.
        /// </summary>
        internal static IEnumerable<DevicePropertyRow> ReadDevicePropertyRows(IDataReader dataReader, IEnumerable<string> columns)
        {
            var rows = new List<DevicePropertyRow>();

            while (dataReader.Read())
            {
                var deviceRow = new DevicePropertyRow();
                deviceRow.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));

                var newRow = new Dictionary<ColumnsTypes, string>();

                foreach (var column in columns)
                {
                    var dbFieldValue = dataReader.GetValue(dataReader.GetOrdinal(column));
                    dbFieldValue = FormatValue(column, dbFieldValue);

                    newRow.Add(ColumnIdToDbNameConverter.Map
                        .FirstOrDefault(x => x.Value == column).Key,
                        dbFieldValue != null ? dbFieldValue.ToString() : string.Empty);
                }

                deviceRow.Properties = newRow;
                rows.Add(deviceRow);
            }

            return rows;
        }

        /// <summary>
        /// Reads the first row into any DeviceConsumables subtype, filling levels, container names
        /// and DateAdded; null when the reader is empty. The reader stays on that row, which lets
        /// GetTonersGateway read more columns from it.
        /// </summary>
        internal static T ReadConsumables<T>(IDataReader dataReader)
            where T : DeviceConsumables, new() 
        {
            if (!dataReader.Read())
            {
                return null;
            }

            var result = new T
            {
                Black = dataReader.GetIntNullable("toner_level_black"),
                Black2 = dataReader.GetIntNullable("toner_level_black2"),
                Cyan = dataReader.GetIntNullable("toner_level_cyan"),
                Cyan2 = dataReader.GetIntNullable("toner_level_cyan2"),
                Magenta = dataReader.GetIntNullable("toner_level_magenta"),
                Magenta2 = dataReader.GetIntNullable("toner_level_magenta2"),
                Yellow = dataReader.GetIntNullable("toner_level_yellow"),
                Yellow2 = dataReader.GetIntNullable("toner_level_yellow2"),
                Waste = dataReader.GetIntNullable("toner_level_waste"),
                BlackTonerName = dataReader.GetStringNullable("toner_container_name_black"),
                Black2TonerName = dataReader.GetStringNullable("toner_container_name_black2"),
                CyanTonerName = dataReader.GetStringNullable("toner_container_name_cyan"),
                Cyan2TonerName = dataReader.GetStringNullable("toner_container_name_cyan2"),
                MagentaTonerName = dataReader.GetStringNullable("toner_container_name_magenta"),
                Magenta2TonerName = dataReader.GetStringNullable("toner_container_name_magenta2"),
                YellowTonerName = dataReader.GetStringNullable("toner_container_name_yellow"),
                Yellow2TonerName = dataReader.GetStringNullable("toner_container_name_yellow2"),
                WasteTonerName = dataReader.GetStringNullable("toner_container_name_waste"),
                DateAdded = dataReader.GetDateTime(dataReader.GetOrdinal("added_time")),
            };

            return result;
        }

        /// <summary>
        /// Gateway form of the consumables read. ReadConsumables positions on the first row and
        /// fills the shared fields, then the usage and average columns are read from that same row.
        /// A null from ReadConsumables means there was no row and is passed on.
        /// </summary>
        public static TonersGateway GetTonersGateway(IDataReader dataReader)
        {
            TonersGateway result = ReadConsumables<TonersGateway>(dataReader);

            if (result == null)
            {
                return null;
            }

            // The period bounds are read as longs rather than DateTime values, so they keep the
            // numeric form the column stores.
            result.PeriodStartDate = dataReader.GetLongNullable("period_start_date");
            result.PeriodEndDate = dataReader.GetLongNullable("period_end_date");
            result.TotalBlackTotalAvg = dataReader.GetLongNullable("total_black_total_avg");
            result.TotalBlackTotalUsage = dataReader.GetLongNullable("total_black_total_usage");
            result.TotalBlackColorAvg = dataReader.GetLongNullable("total_black_color_avg");
            result.TotalBlackColorUsage = dataReader.GetLongNullable("total_black_color_usage");
            result.TotalBlackMonochromeAvg = dataReader.GetLongNullable("total_black_monochrome_avg");
            result.TotalBlackMonochromeUsage = dataReader.GetLongNullable("total_black_monochrome_usage");
            result.TotalCyanAvg = dataReader.GetLongNullable("total_cyan_avg");
            result.TotalCyanUsage = dataReader.GetLongNullable("total_cyan_usage");
            result.TotalMagentaAvg = dataReader.GetLongNullable("total_magenta_avg");
            result.TotalMagentaUsage = dataReader.GetLongNullable("total_magenta_usage");
            result.TotalYellowAvg = dataReader.GetLongNullable("total_yellow_avg");
            result.TotalYellowUsage = dataReader.GetLongNullable("total_yellow_usage");
            result.CopyBlackTotalAvg = dataReader.GetLongNullable("copy_black_total_avg");
            result.CopyBlackTotalUsage = dataReader.GetLongNullable("copy_black_total_usage");
            result.CopyBlackColorAvg = dataReader.GetLongNullable("copy_black_color_avg");
            result.CopyBlackColorUsage = dataReader.GetLongNullable("copy_black_color_usage");
            result.CopyBlackMonochromeAvg = dataReader.GetLongNullable("copy_black_monochrome_avg");
            result.CopyBlackMonochromeUsage = dataReader.GetLongNullable("copy_black_monochrome_usage");
            result.CopyCyanAvg = dataReader.GetLongNullable("copy_cyan_avg");
            result.CopyCyanUsage = dataReader.GetLongNullable("copy_cyan_usage");
            result.CopyMagentaAvg = dataReader.GetLongNullable("copy_magenta_avg");
            result.CopyMagentaUsage = dataReader.GetLongNullable("copy_magenta_usage");
            result.CopyYellowAvg = dataReader.GetLongNullable("copy_yellow_avg");
            result.CopyYellowUsage = dataReader.GetLongNullable("copy_yellow_usage");
            result.PrinterBlackTotalAvg = dataReader.GetLongNullable("printer_black_total_avg");
            result.PrinterBlackTotalUsage = dataReader.GetLongNullable("printer_black_total_usage");
            result.PrinterBlackColorAvg = dataReader.GetLongNullable("printer_black_color_avg");
            result.PrinterBlackColorUsage = dataReader.GetLongNullable("printer_black_color_usage");
            result.PrinterBlackMonochromeAvg = dataReader.GetLongNullable("printer_black_monochrome_avg");
            result.PrinterBlackMonochromeUsage = dataReader.GetLongNullable("printer_black_monochrome_usage");
            result.PrinterCyanAvg = dataReader.GetLongNullable("printer_cyan_avg");
            result.PrinterCyanUsage = dataReader.GetLongNullable("printer_cyan_usage");
            result.PrinterMagentaAvg = dataReader.GetLongNullable("printer_magenta_avg");
            result.PrinterMagentaUsage = dataReader.GetLongNullable("printer_magenta_usage");
            result.PrinterYellowAvg = dataReader.GetLongNullable("printer_yellow_avg");
            result.PrinterYellowUsage = dataReader.GetLongNullable("printer_yellow_usage");
            result.FaxBlackTotalAvg = dataReader.GetLongNullable("fax_black_total_avg");
            result.FaxBlackTotalUsage = dataReader.GetLongNullable("fax_black_total_usage");
            result.FaxBlackColorAvg = dataReader.GetLongNullable("fax_black_color_avg");
            result.FaxBlackColorUsage = dataReader.GetLongNullable("fax_black_color_usage");
            result.FaxBlackMonochromeAvg = dataReader.GetLongNullable("fax_black_monochrome_avg");
            result.FaxBlackMonochromeUsage = dataReader.GetLongNullable("fax_black_monochrome_usage");
            result.FaxCyanAvg = dataReader.GetLongNullable("fax_cyan_avg");
            result.FaxCyanUsage = dataReader.GetLongNullable("fax_cyan_usage");
            result.FaxMagentaAvg = dataReader.GetLongNullable("fax_magenta_avg");
            result.FaxMagentaUsage = dataReader.GetLongNullable("fax_magenta_usage");
            result.FaxYellowAvg = dataReader.GetLongNullable("fax_yellow_avg");
            result.FaxYellowUsage = dataReader.GetLongNullable("fax_yellow_usage");
            // color_mono is read as a nullable flag; it is the same column that
            // GetDeviceCapability maps to IsColor.
            result.IsColor = dataReader.GetBooleanNullable("color_mono");

            return result;
        }

        /// <summary>
        /// Advances to the first row and maps it with GetBaseInfoLight; null when the reader is
        /// empty.
        /// </summary>
        public static DeviceBaseInfoLight GetDeviceBaseInfoLight(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return null;
            }

            return GetBaseInfoLight(dataReader);
        }

        /// <summary>
        /// Maps the id, description, address, model and serial fields; every other
        /// DeviceBaseInfoLight member keeps its default.
        /// </summary>
        private static DeviceBaseInfoLight GetBaseInfoLight(IDataReader dataReader)
        {
            var result = new DeviceBaseInfoLight();


            result.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
            result.Description = dataReader.GetStringNullable("sys_description");
            result.IpAddress = dataReader.GetStringNullable("ip_address");
            result.ModelName = dataReader.GetStringNullable("model_name");
            result.SerialNumber = dataReader.GetStringNullable("serial_number");
            result.BaseModelName = dataReader.GetStringNullable("base_model_name");
            // is_local_device_agent is optional here and checked with HasColumn. When present, it
            // is read through the indexer and Convert.ToBoolean, so it needs a non-null value that
            // Convert can turn into a bool, such as 1, 0 or true.
            if (HasColumn(dataReader, "is_local_device_agent"))
            {
                result.IsLocalDeviceAgent = Convert.ToBoolean(dataReader["is_local_device_agent"]);
            }

            return result;
        }

        /// <summary>
        /// Media name, size and type are required strings; capacity and level go through the
        /// nullable helper.
        /// </summary>
        private static DeviceMediaInput GetDeviceMediaInput(IDataReader dataReader)
        {
            return new DeviceMediaInput
            {
                MediaName = dataReader.GetString(dataReader.GetOrdinal("media_name")),
                MediaSize = dataReader.GetString(dataReader.GetOrdinal("media_size")),
                MediaType = dataReader.GetString(dataReader.GetOrdinal("media_type")),
                MediaCapacity = dataReader.GetIntNullable("media_capacity"),
                MediaLevel = dataReader.GetIntNullable("media_level")
            };
        }

        /// <summary>
        /// All five columns are read with the non-nullable accessors and must hold values; the kit
        /// type is kept as a raw int.
        /// </summary>
        private static DeviceMaintenanceKit GetDeviceMaintenanceKit(IDataReader dataReader)
        {
            return new DeviceMaintenanceKit
            {
                MKitName = dataReader.GetString(dataReader.GetOrdinal("maintenance_kit_name")),
                MKitType = dataReader.GetInt32(dataReader.GetOrdinal("maintenance_kit_type")),
                MKitUtilization = dataReader.GetInt32(dataReader.GetOrdinal("maintenance_kit_utilization")),
                MKitCurrentCounter = dataReader.GetInt32(dataReader.GetOrdinal("maintenance_kit_current_counter")),
                MKitPresetCounter = dataReader.GetInt32(dataReader.GetOrdinal("maintenance_kit_preset_counter"))
            };
        }


        /// <summary>
        /// Reads the first row into a ThresholdSettings, or returns null when the reader is empty.
        /// It takes id, the nine toner level columns, added_time and value_updated; of the two
        /// times, only value_updated goes through the nullable helper.
        /// </summary>
        internal static ThresholdSettings ReadTonerLevelsRecord(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return null;
            }
            var result = new ThresholdSettings();

            result.Priority = dataReader.GetInt32(dataReader.GetOrdinal("id"));
            result.WarningThreshold = dataReader.GetIntNullable("toner_level_black");
            result.MinimumValue = dataReader.GetIntNullable("toner_level_magenta");
            result.RetryCount = dataReader.GetIntNullable("toner_level_cyan");
            result.IntervalMinutes = dataReader.GetIntNullable("toner_level_yellow");
            result.CriticalThreshold = dataReader.GetIntNullable("toner_level_black2");
            result.MaximumValue = dataReader.GetIntNullable("toner_level_magenta2");
            result.TimeoutSeconds = dataReader.GetIntNullable("toner_level_cyan2");
            result.ExpirationDays = dataReader.GetIntNullable("toner_level_yellow2");
            result.LimitCount = dataReader.GetIntNullable("toner_level_waste");
            result.LastChecked = dataReader.GetDateTime(dataReader.GetOrdinal("added_time"));
            result.NextScheduled = dataReader.GetDateTimeNullable("value_updated");


            return result;
        }

        /// <summary>
        /// Walks the rows, keeping the latest non-null value_updated, and stops at the first null,
        /// returning what it had before. Rows t1, t2, NULL, t4 give t2; a null in the first row or
        /// an empty reader gives null.
        /// </summary>
        internal static DateTime? ReadValueUpdated(IDataReader dataReader)
        {
            DateTime? result = null;

            while (dataReader.Read())
            {
                int ordinal = dataReader.GetOrdinal("value_updated");

                // Returning here leaves any later rows unread, so the first null ends the scan.
                if(dataReader.IsDBNull(ordinal))
                {
                    return result;
                }

                result = dataReader.GetDateTime(ordinal);
            }

            return result;
        }

        /// <summary>
        /// Same scan as ReadValueUpdated, applied to added_time: the last value before the first
        /// null, or null.
        /// </summary>
        internal static DateTime? ReadAddedTime(IDataReader dataReader)
        {
            DateTime? result = null;

            while (dataReader.Read())
            {
                int ordinal = dataReader.GetOrdinal("added_time");

                if (dataReader.IsDBNull(ordinal))
                {
                    return result;
                }

                result = dataReader.GetDateTime(ordinal);
            }

            return result;
        }

        /// <summary>
        /// Same scan applied to post_counter_result_time.
        /// </summary>
        internal static DateTime? ReadPostCounterResultTime(IDataReader dataReader)
        {
            DateTime? result = null;

            while (dataReader.Read())
            {
                int ordinal = dataReader.GetOrdinal("post_counter_result_time");

                if (dataReader.IsDBNull(ordinal))
                {
                    return result;
                }

                result = dataReader.GetDateTime(ordinal);
            }

            return result;
        }

        /// <summary>
        /// Same scan applied to post_consumable_result_time.
        /// </summary>
        internal static DateTime? ReadPostConsumableResultTime(IDataReader dataReader)
        {
            DateTime? result = null;

            while (dataReader.Read())
            {
                int ordinal = dataReader.GetOrdinal("post_consumable_result_time");

                if (dataReader.IsDBNull(ordinal))
                {
                    return result;
                }

                result = dataReader.GetDateTime(ordinal);
            }

            return result;
        }

        internal static bool ReadIsJalrovikDevice(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                // No row means the device is treated as not a Jalrovik device.
                return false;
            }
            return dataReader.GetBoolean(dataReader.GetOrdinal("is_jalrovik_device"));
        }

        /// <summary>
        /// Reads count from the first row; 0 when the reader is empty.
        /// </summary>
        internal static int ReadCount(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return 0;
            }
            return dataReader.GetInt32(dataReader.GetOrdinal("count"));
        }

        /// <summary>
        /// Unlike the other single-row readers, an empty result is an error here and raises
        /// DataException. When a row exists, it returns whatever GetEnumNullable yields for
        /// da_version.
        /// </summary>
        internal static DeviceAgentVersionSupport? ReadDeviceAgentVersion(IDataReader dataReader)
        {
            if (dataReader.Read())
            {
                return dataReader.GetEnumNullable<DeviceAgentVersionSupport>("da_version");
            }

            throw new DataException("Unable to retrieve device agent version");
        }

        /// <summary>
        /// Linear scan of the result set's column names, used for columns that only some queries
        /// select. The comparison uses ==, which is ordinal and case-sensitive, so
        /// 'System_Firmware' would not match 'system_firmware'.
        /// </summary>
        private static bool HasColumn(IDataReader dr, string columnName)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (dr.GetName(i) == columnName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps the filter fields. is_deleted must be present, while a null is_local_device_agent
        /// counts as false through GetValueOrDefault.
        /// </summary>
        private static DeviceFilterInfo GetDeviceFilterInfo(IDataReader dataReader)
        {
            var result = new DeviceFilterInfo();

            result.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
            result.ModelName = dataReader.GetStringNullable("model_name");
            result.Status = dataReader.GetEnum<DeviceStatus>("status");
            result.BaseModelName = dataReader.GetStringNullable("base_model_name");
            result.BrandName = dataReader.GetStringNullable("brand_name");
            result.IsDeleted = dataReader.GetBoolean(dataReader.GetOrdinal("is_deleted"));
            result.IsConnectedViaLocalDeviceAgent = dataReader.GetBooleanNullable("is_local_device_agent").GetValueOrDefault();
            return result;
        }

        /// <summary>
        /// Takes the leading part of a model name up to the first whitespace or '-', used as the
        /// group label in ReadGroupedDevices. 'AB-100 x' gives 'AB', a name starting with '-' gives
        /// an empty string, and null gives an empty string.
        /// </summary>
        private static string GetModelName(string deviceModel)
        {
            var builder = new StringBuilder();

            // The ?? fallback lets a null model name produce an empty label instead of failing in
            // the foreach.
            foreach (char item in deviceModel ?? string.Empty)
            {
                // break on any tab, whitespace or minus
                if (Char.IsWhiteSpace(item) || item == '-')
                {
                    break;
                }

                builder.Append(item);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Returns the id column of the first row as a string, or null for an empty result.
        /// </summary>
        internal static string ReadDeviceIdValue(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return null;
            }

            return dataReader.GetString(dataReader.GetOrdinal("id"));
        }

        /// <summary>
        /// Maps each offline log row. Serial, host, address and offline time must be present,
        /// online_time goes through the nullable helper, and a null model_name becomes an empty
        /// string.
        /// </summary>
        internal static IEnumerable<DeviceOfflineLog> ReadOfflineLogs(IDataReader dataReader)
        {
            var result = new List<DeviceOfflineLog>();

            while (dataReader.Read())
            {
                var log = new DeviceOfflineLog();
                log.SerialNumber = dataReader.GetString(dataReader.GetOrdinal("serial_number"));
                log.OfflineReason = dataReader.GetEnum<OfflineReason>("reason");
                log.OfflineTime = dataReader.GetDateTime(dataReader.GetOrdinal("offline_time"));
                log.OnlineTime = dataReader.GetDateTimeNullable("online_time");
                log.HostName = dataReader.GetString(dataReader.GetOrdinal("host_name"));
                log.IpAddress = dataReader.GetString(dataReader.GetOrdinal("ip_address"));
                log.ModelName = dataReader.GetStringNullable("model_name") ?? string.Empty;
                result.Add(log);
            }

            return result;
        }
    }
}
