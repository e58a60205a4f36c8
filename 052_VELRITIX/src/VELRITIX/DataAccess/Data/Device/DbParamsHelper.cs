/*
 * Builds the ADO.NET parameter sets that the device data layer binds to its SQL statements, one
 * builder per statement shape, each creating its parameters through the IDbController it is given.
 * Most builders map the fields of a domain object one-to-one onto named parameters. Larger sets
 * are composed by concatenating smaller ones: gateway counters wrap the size counters, which wrap
 * the general counters, and gateway toners add coverage values to the plain toner levels. Filters
 * on lists of ids either use the list helpers inherited from BaseDbParamsHelper, which return
 * parameters together with the query, or append WHERE text to a query string passed by ref.
 * Selected secrets pass through the shared static Encryptor before they are bound, and that
 * encryptor is the only state the class holds itself.
 */
namespace VELRITIX.DataAccess.Data.Device
{
    #region Using Directives

    using OBROVIK.DataAccess.DbController.Common;
    using OBROVIK.DataAccess.DbController.Controller;
    using OBROVIK.DataAccess.DbController.Models;
    using VELRITIX.Utility.DomainModel.Device;
    using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
    using VELRITIX.Utility.DomainModel.Device.Enums;
    using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
    using OBROVIK.Utility.Common.Security;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Net;
    using System.Text;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using Toners = VELRITIX.Utility.DomainModel.Device.Toners;

    #endregion

    /// <summary>
    /// A static-only helper whose builders have no side effects beyond creating parameter objects
    /// and, in the two ref-query methods, extending the caller's SQL text. It relies on the base
    /// class for the list helpers AddListCriteria, CreateListParams and CreateListParamsFirebird,
    /// which expand an array of values into several parameters. Parameter names must match the
    /// placeholders in the statement text exactly. Because the naming style differs between
    /// builders (ip_address here, ipAddress there, device_id versus deviceId), copy the name from
    /// the builder that serves the statement you are editing rather than from a neighbouring one.
    /// </summary>
    internal class DbParamsHelper : BaseDbParamsHelper
    {
        /// <summary>
        /// This single encryptor instance is shared by every builder that stores a secret. That
        /// covers activation keys, device login passwords, SNMPv3 passwords and privacy passwords,
        /// command-center passwords and per-serial-number passwords, so those columns receive the
        /// encrypted form of the value. Other sensitive-looking values are bound as given and do
        /// not go through it, for example community strings and the Wi-Fi pre-shared key. Anything
        /// that reads these columns back has to apply the matching decryption through the same
        /// abstraction.
        /// </summary>
        private static readonly OBROVIK.Utility.Common.Security.Abstract.IEncryption Encryptor =
            EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// Builds on the plain alert set from CreateInsertDeviceAlertParams and appends three
        /// counter readings carried by the alert: total_total, life_count_total and
        /// color_life_count_total. The array is turned into a list so the extra parameters can be
        /// appended, then turned back into an array. A statement using this set therefore needs
        /// every placeholder of the plain alert insert plus these three names. Any field added to
        /// CreateInsertDeviceAlertParams also appears here automatically.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertDeviceAlertWithCountersParams(IDbController dbController,
            string deviceId, VELRITIX.Utility.DomainModel.Device.Alerts.DeviceAlert alert)
        {
            var result = CreateInsertDeviceAlertParams(dbController, deviceId, alert).ToList();

            result.Add(dbController.CreateParameter("total_total", alert.TotalTotal));
            result.Add(dbController.CreateParameter("life_count_total", alert.LifeCountTotal));
            result.Add(dbController.CreateParameter("color_life_count_total", alert.ColorLifeCountTotal));

            return result.ToArray();
        }

        /// <summary>
        /// Parameters for writing one application's activation state into the activation cache. The
        /// activation key passes through Encryptor, so the cache column holds ciphertext and the
        /// plain key never becomes a parameter value. The device id, the application id and the
        /// licence-type flag are bound unchanged.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateHyPASActivationCacheParams(IDbController dbController,
                                                                                  string deviceId,
                                                                                  string applicationId,
                                                                                  string activationKey,
                                                                                  bool isOfficialLicenseType) =>
            new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("application_id", applicationId),
                dbController.CreateParameter("activation_key", Encryptor.Encrypt(activationKey)),
                dbController.CreateParameter("is_official_license_type", isOfficialLicenseType)
            };

        /// <summary>
        /// Extends the caller's SELECT text in place with a WHERE clause built from whichever
        /// filters have items, and returns the parameters for that clause. Either list may be null
        /// or empty. If both are, the query is left untouched and an empty array is returned.
        /// Example: with two device ids and one application id, the query gains " WHERE ", then the
        /// device-id criterion written by AddListCriteria, then " AND ", then the application-id
        /// criterion, and the returned array holds the parameters of both criteria.
        /// </summary>
        internal static IDbDataParameter[] CreateSelectHyPASActivationCacheParams(IDbController dbController,
                                                                                  IEnumerable<string> deviceIds,
                                                                                  IEnumerable<string> applicationIds,
                                                                                  ref string query)
        {
            // The parameters of both criteria are collected here in the order their conditions are
            // appended to the query.
            var idbDataParameters = new List<IDbDataParameter>();

            // " WHERE " is written only when at least one filter has items, so an unfiltered call
            // leaves valid SQL behind. Count() enumerates the sequence each time it is called, so
            // a lazily evaluated argument is walked several times in this method, and its contents
            // must not change between those walks.
            if ((deviceIds != null && deviceIds.Count() > 0) ||
                (applicationIds != null && applicationIds.Count() > 0))
            {
                // The keyword is followed by a trailing space so that the criterion text appended
                // next can follow it directly.
                query += " WHERE ";

                if (deviceIds != null && deviceIds.Count() > 0)
                {
                    // AddListCriteria receives the query by ref and writes the device-id condition
                    // into it itself; only the parameters it returns are collected here.
                    idbDataParameters.AddRange(AddListCriteria(dbController, deviceIds, "device_id", ref query));
                }

                if (applicationIds != null && applicationIds.Count() > 0)
                {
                    // If no device filter was applied, the query still ends with the " WHERE "
                    // written above, and adding AND would produce invalid SQL. After a device
                    // condition was appended, the application condition has to be joined with AND.
                    // The check relies on AddListCriteria having written something after " WHERE
                    // ".
                    if (!query.EndsWith(" WHERE "))
                    {
                        query += " AND ";
                    }

                    // The application-id condition is appended the same way as the device-id one,
                    // under its own column name, so its parameters follow the device parameters in
                    // the returned array.
                    idbDataParameters.AddRange(AddListCriteria(dbController, applicationIds,
                        "application_id", ref query));
                }
            }

            // An empty array tells the caller that no filter was added and the query is unchanged.
            return idbDataParameters.ToArray();
        }

        internal static IDbDataParameter[] CreateSelectOptionalFunctionsActivationInfoParams(
                                              IDbController dbController, string[] deviceIds,
                                              IEnumerable<OptionalFunctionType> types,
                                              ref string query)
        {
            var idbDataParameters = new List<IDbDataParameter>();
            // Collects the comma-separated type placeholders for the second IN list; the device
            // placeholders get their own builder, so the two lists are assembled independently.
            var typesQueryBuilder = new StringBuilder();

            foreach (OptionalFunctionType type in types)
            {
                // The placeholder is named after the enum value's name, while the parameter's
                // value is the enum itself, so every distinct type maps to its own unique
                // placeholder.
                string typeName = $"@{type}";
                var typesParam = dbController.CreateParameter(typeName, type);

                idbDataParameters.Add(typesParam);
                // A comma is appended after every name, including the last one; the extra comma is
                // removed after both loops finish.
                typesQueryBuilder.AppendFormat("{0},", typeName);
            }

            var deviceIdsQueryBuilder = new StringBuilder();

            // Runs over indexes 0 to Count()-1, so three ids produce @0_device_id, @1_device_id
            // and @2_device_id. Using the index rather than the id text keeps the names unique and
            // valid even when an id repeats or contains characters that are not allowed in a
            // parameter name.
            for (int i = 0; i <= deviceIds.Count() - 1; i++)
            {
                string deviceIdName = $"@{i}_device_id";
                var deviceIdsParam = dbController.CreateParameter(deviceIdName, deviceIds[i]);

                idbDataParameters.Add(deviceIdsParam);
                deviceIdsQueryBuilder.AppendFormat("{0},", deviceIdName);
            }

            // Both loops leave a trailing comma, so dropping the last character turns "@a,@b,"
            // into "@a,@b". This step is the reason both inputs must be non-empty.
            typesQueryBuilder.Length--;
            deviceIdsQueryBuilder.Length--;

            // Example: a base text "SELECT ... FROM t" with ids [x, y] and one type named N
            // becomes "SELECT ... FROM t WHERE "device_id" IN (@0_device_id,@1_device_id) AND
            // "type" IN (@N)". A WHERE is always inserted, so the base text must not already end
            // with a WHERE clause of its own.
            query = $"{query} WHERE \"device_id\" IN ({deviceIdsQueryBuilder.ToString()}) " +
                    $"AND \"type\" IN ({typesQueryBuilder.ToString()})";

            return idbDataParameters.ToArray();
        }

        /// <summary>
        /// Binds an optional function's activation key for one device under the same rule as the
        /// HyPAS activation cache: the key is encrypted through Encryptor. The device id and the
        /// function type are bound unchanged.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateOptionalFunctionActivationInfoParams(IDbController dbController,
                                                                                           string deviceId,
                                                                                           OptionalFunctionType type,
                                                                                           string activationKey)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("type", type),
                dbController.CreateParameter("activation_key",
                    Encryptor.Encrypt(activationKey))
            };
        }

        /// <summary>
        /// The smallest set, for statements whose only placeholder is device_id. Its name matches
        /// the device_id parameter used by most other builders here, so statements can share that
        /// placeholder.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceIdDbParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// The parameter is named ipAddress in camel case, unlike the ip_address used by most
        /// builders here, so statements using this set must use exactly that placeholder.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceIpAddressDbParams(IDbController dbController, string ipAddress)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("ipAddress", ipAddress)
            };
        }

        /// <summary>
        /// Pairs a device with the time of its last posting. The DateTime is bound as passed, with
        /// no UTC conversion, so the caller decides which kind of time is stored.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceIdLastPostTimeParameters(IDbController dbController,
            string deviceId, DateTime lastPostingTime)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("last_posting_time", lastPostingTime)
            };
        }

        /// <summary>
        /// for_day carries the DateTime exactly as given. It is not truncated to a date here, so
        /// any time-of-day part reaches the query and is matched there.
        /// </summary>
        internal static IDbDataParameter[] CreateCountersForDayParams(IDbController dbController, string deviceId, DateTime day)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("for_day", day)
            };
        }

        /// <summary>
        /// The whole tags string is bound to the single tag parameter without splitting, so a value
        /// holding several tags is stored or matched as one text.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceTagDbParams(IDbController dbController, string deviceId, string tags)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("tag", tags)
            };
        }

        /// <summary>
        /// A null description is replaced by an empty string, so the statement writes "" rather
        /// than a null value into sys_description.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDescriptionParams(IDbController dbController, string deviceId, string description)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("sys_description", description != null ? description : string.Empty)
            };
        }

        internal static IDbDataParameterForList CreateGetDeviceIdByIpAddress(IDbController dbController, string[] ipAddresses,
            string query)
        {
            return CreateListParams(dbController, ipAddresses, "@ipAddresses", query, null);
        }

        /// <summary>
        /// Combines the device-id list with one fixed discoveredOn parameter, which
        /// CreateListParams carries alongside the expanded ids. The time is converted with
        /// ToUniversalTime: a Local or Unspecified value is shifted by the machine's offset, while
        /// a Utc value is kept as it is. An already-UTC value whose Kind is Unspecified would
        /// therefore be shifted.
        /// </summary>
        internal static IDbDataParameterForList CreateGetDeviceDiscoveredAfterTime(IDbController dbController, string[] deviceIds,
            DateTime time, string query)
        {
            var parameters = new IDbDataParameter[] 
            { 
                dbController.CreateParameter("discoveredOn", time.ToUniversalTime()) 
            };
            return CreateListParams(dbController, deviceIds, "@deviceIds", query, parameters);
        }

        /// <summary>
        /// Binds discoveredOn with the same UTC conversion as the list variant above, for
        /// statements that filter by time alone.
        /// </summary>
        internal static IDbDataParameter[] CreateDiscoveredOn(IDbController dbController, DateTime time)
        {
            return new IDbDataParameter[] 
            {
                dbController.CreateParameter("discoveredOn", time.ToUniversalTime())
            };
        }

        /// <summary>
        /// Sets a status by IP address rather than by device id. The ipAddress parameter is camel
        /// case, like in CreateDeviceIpAddressDbParams.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateStatusByIpAddress(IDbController dbController,
            string ipAddress, DeviceStatus status)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("ipAddress", ipAddress),
                dbController.CreateParameter("status", status)
            };
        }

        /// <summary>
        /// The same status update keyed by device_id. The enum is handed to CreateParameter as is,
        /// without the int cast used for some enums elsewhere.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateStatusParams(IDbController dbController, string deviceId, DeviceStatus status)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("status", status)
            };
        }

        /// <summary>
        /// Binds the authentication mode enum for one device unchanged; it uses the same
        /// authenticate_mode name as the full base-info set.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateAuthenticationModeParameters(IDbController dbController,
                                                                             string deviceId,
                                                                             AuthenticateMode mode)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("authenticate_mode", mode)
            };
        }

        /// <summary>
        /// Updates status and registration state together. isRegistered may be null, and that
        /// nullable value is handed to CreateParameter unchanged.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateStatusesParams(IDbController dbController,
            string deviceId, DeviceStatus status, bool? isRegistered)
        {
            return new IDbDataParameter[] 
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("status", status),
                dbController.CreateParameter("registered_to_dordalix", isRegistered)
            };
        }

        /// <summary>
        /// Network-interface row for one device. nic_firmware is read with ?., so a model without
        /// Firmware yields a null parameter value instead of a NullReferenceException. The
        /// remaining values come straight from the model.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertOrUpdateDeviceNetworkInterfaceQueryParams(IDbController dbController, DeviceModel info)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", info.DeviceId),
                dbController.CreateParameter("ip_address", info.IpAddress),
                dbController.CreateParameter("host_name", info.HostName),
                dbController.CreateParameter("mac_address", info.MACAddress),
                dbController.CreateParameter("sys_description", info.Description),
                dbController.CreateParameter("sys_location", info.Location),
                dbController.CreateParameter("sortable_ip", info.SortableIpAddress),
                dbController.CreateParameter("nic_firmware", info.Firmware?.NicFirmware),
            };
        }

        /// <summary>
        /// Reuses the shared connection-settings mapping and appends device_id and ip_address for
        /// the interface being inserted. The interface address comes from a separate argument, not
        /// from the settings object.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertConnSettParams(IDbController dbController, 
            string deviceId, string networkInterfaceIpAddress, DeviceConnectionParams connectionParams)
        {
            // The array from CreateConnSettParams is turned into a list only so the two key
            // parameters can be appended after the settings.
            var result = CreateConnSettParams(dbController, connectionParams).ToList();

            result.Add(dbController.CreateParameter("device_id", deviceId));
            result.Add(dbController.CreateParameter("ip_address", networkInterfaceIpAddress)); 

            return result.ToArray();
        }

        /// <summary>
        /// Core connection-settings mapping shared by three builders: the insert, the bulk update
        /// by device list and the network-interface update. Enum-valued settings are cast to int,
        /// so their numeric values are stored. Four secrets pass through Encryptor: the login
        /// password, the SNMPv3 password, the SNMPv3 privacy password and the command-center
        /// password. Community strings and user names are bound as given. A column added here
        /// changes the parameter sets of all three callers at once.
        /// </summary>
        internal static IDbDataParameter[] CreateConnSettParams(IDbController dbController,
                DeviceConnectionParams connectionParams) =>
            new IDbDataParameter[]
            {
                dbController.CreateParameter("tcp_ip_port", connectionParams.TcpPort),
                dbController.CreateParameter("snmp_timeout", connectionParams.SnmpTimeout),
                dbController.CreateParameter("snmp_retries", connectionParams.SnmpRetries),
                dbController.CreateParameter("use_snmpv1_v2", connectionParams.IsUseSnmpv1v2),
                dbController.CreateParameter("use_snmpv3", connectionParams.IsUseSnmpv3),
                dbController.CreateParameter("is_use_ssl", connectionParams.IsUseSSL),
                dbController.CreateParameter("login_type", (int)connectionParams.AuthenticationType),
                dbController.CreateParameter("read_community", connectionParams.ReadCommunity),
                dbController.CreateParameter("write_community", connectionParams.WriteCommunity),
                dbController.CreateParameter("username", connectionParams.LoginUserName),
                dbController.CreateParameter("password", Encryptor.Encrypt(connectionParams.LoginPassword)),
                dbController.CreateParameter("v3_username", connectionParams.SnmpV3UserName),
                dbController.CreateParameter("v3_password", Encryptor.Encrypt(connectionParams.SnmpV3Password)),
                dbController.CreateParameter("v3_privacy_password", Encryptor.Encrypt(connectionParams.SnmpV3PrivacyPassword)),
                dbController.CreateParameter("v3_authentication", connectionParams.SnmpV3Authentycation),
                dbController.CreateParameter("v3_authentication_method", (int)connectionParams.SnmpV3AuthentycationMethod),
                dbController.CreateParameter("v3_is_encription", connectionParams.SnmpV3IsEncryption),
                dbController.CreateParameter("v3_encription_type", (int)connectionParams.SnmpV3EncryptionType),
                dbController.CreateParameter("command_center_password", Encryptor.Encrypt(connectionParams.CommandCenterPassword)),
                dbController.CreateParameter("v3_context_name", connectionParams.SnmpV3ContextName)
            };

        /// <summary>
        /// Field-for-field mirror of CreateConnSettParams for UpdateDeviceConnectionParams, with
        /// the device id placed first under the name deviceIds. Because the list is written out
        /// rather than shared, a column added to one of the two mappings has to be added to the
        /// other by hand, or the statements drift apart.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateConnectionSettParams(IDbController dbController, 
            string deviceId, UpdateDeviceConnectionParams connectionParams)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceIds", deviceId),
                dbController.CreateParameter("tcp_ip_port", connectionParams.TcpPort),
                dbController.CreateParameter("snmp_timeout", connectionParams.SnmpTimeout),
                dbController.CreateParameter("snmp_retries", connectionParams.SnmpRetries),
                dbController.CreateParameter("use_snmpv1_v2", connectionParams.IsUseSnmpv1v2),
                dbController.CreateParameter("use_snmpv3", connectionParams.IsUseSnmpv3),
                dbController.CreateParameter("is_use_ssl", connectionParams.IsUseSSL),
                dbController.CreateParameter("login_type", (int)connectionParams.AuthenticationType),
                dbController.CreateParameter("read_community", connectionParams.ReadCommunity),
                dbController.CreateParameter("write_community", connectionParams.WriteCommunity),
                dbController.CreateParameter("username", connectionParams.LoginUserName),
                dbController.CreateParameter("password", Encryptor.Encrypt(connectionParams.LoginPassword)),
                dbController.CreateParameter("v3_username", connectionParams.SnmpV3UserName),
                dbController.CreateParameter("v3_password", Encryptor.Encrypt(connectionParams.SnmpV3Password)),
                dbController.CreateParameter("v3_privacy_password", Encryptor.Encrypt(connectionParams.SnmpV3PrivacyPassword)),
                dbController.CreateParameter("v3_authentication", connectionParams.SnmpV3Authentycation),
                dbController.CreateParameter("v3_authentication_method", (int)connectionParams.SnmpV3AuthentycationMethod),
                dbController.CreateParameter("v3_is_encription", connectionParams.SnmpV3IsEncryption),
                dbController.CreateParameter("v3_encription_type", (int)connectionParams.SnmpV3EncryptionType),
                dbController.CreateParameter("command_center_password", Encryptor.Encrypt(connectionParams.CommandCenterPassword)),
                dbController.CreateParameter("v3_context_name", connectionParams.SnmpV3ContextName)
            };
        }

        internal static IDbDataParameterForList CreateUpdateConnSettParams(IDbController dbController, 
            IEnumerable<string> deviceIds, DeviceConnectionParams connectionParams, string query)
        {
            var parameters = CreateConnSettParams(dbController, connectionParams);

            // The enumerable is materialised with ToArray, so a lazy sequence is enumerated once
            // at this point.
            return CreateListParams(dbController, deviceIds.ToArray(), "@deviceIds", query, parameters);
        }

        /// <summary>
        /// NetworkInterfaceSettings is accepted where DeviceConnectionParams is expected, so the
        /// same mapping is reused. The interface's own IpAddress is appended together with the
        /// device id.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateNetworkInterfaceSettings(IDbController dbController, 
            string deviceId, NetworkInterfaceSettings niSettings)
        {
            // The base mapping comes first, then the two key parameters, the same order
            // CreateInsertConnSettParams produces.
            var result = CreateConnSettParams(dbController, niSettings).ToList();

            result.Add(dbController.CreateParameter("device_id", deviceId));
            result.Add(dbController.CreateParameter("ip_address", niSettings.IpAddress));

            return result.ToArray();
        }

        /// <summary>
        /// Records which interface address a device uses, plus the prohibit_auto_nic_change flag
        /// that is stored with that choice.
        /// </summary>
        internal static IDbDataParameter[] CreateSetUsedNetworkInterface(IDbController dbController,
                                                 string deviceId,
                                                 string niIpAddress,
                                                 bool prohibitAutoNicChange)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("ip_address", niIpAddress),
                dbController.CreateParameter("prohibit_auto_nic_change", prohibitAutoNicChange)
            };
        }

        /// <summary>
        /// Narrow overload that updates only the login credentials of one interface. The password
        /// is encrypted exactly as in the full settings set, so both paths write the same form into
        /// the password column.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateConnSettParams(IDbController dbController, string deviceId,
            string deviceIp, string login, string pass)
        {
            return new IDbDataParameter[] 
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("ip_address", deviceIp),
                dbController.CreateParameter("username", login),
                dbController.CreateParameter("password",  Encryptor.Encrypt(pass))
            };
        }

        /// <summary>
        /// Full device row for insert-or-update. discovered_on and last_seen are both stamped with
        /// DateTime.UtcNow when this runs, read separately, so they can differ by a tick; the
        /// model's own time values are not used for them. nic_firmware falls back to null when the
        /// model has no Firmware. registered_to_dordalix receives the model's RegistrationStatus
        /// value.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertOrUpdateDeviceBaseInfoQueryParams(IDbController dbController, DeviceModel info)
        {
            return new IDbDataParameter[] 
            {
                dbController.CreateParameter("serial_number", info.SerialNumber),
                dbController.CreateParameter("device_id", info.DeviceId),
                dbController.CreateParameter("status", info.Status),
                dbController.CreateParameter("model_name", info.ModelName),
                dbController.CreateParameter("base_model_name", info.BaseModelName),
                dbController.CreateParameter("ip_address", info.IpAddress),
                dbController.CreateParameter("subnet_mask", info.SubnetMask),
                dbController.CreateParameter("host_name", info.HostName),
                dbController.CreateParameter("mac_address", info.MACAddress),
                dbController.CreateParameter("sys_description", info.Description),
                dbController.CreateParameter("discovered_on", DateTime.UtcNow),
                dbController.CreateParameter("brand_name", info.BrandName),
                dbController.CreateParameter("oem_brand_name", info.OemBrandName),
                dbController.CreateParameter("sys_location", info.Location),
                dbController.CreateParameter("print_speed", info.PrintSpeed),
                dbController.CreateParameter("sortable_ip", info.SortableIpAddress),
                dbController.CreateParameter("authenticate_mode", info.AuthenticationMode),
                dbController.CreateParameter("support_hdd_ssd", info.IsHddSsdSupported),
                dbController.CreateParameter("support_fax", info.IsFaxSupported),
                dbController.CreateParameter("is_optional_hdd_installed", info.IsOptionalHddInstalled),
                dbController.CreateParameter("is_scan_extension_activated", info.IsScanExtensionActivated),
                dbController.CreateParameter("is_pdf_searchable", info.IsPdfSearchable),
                dbController.CreateParameter("registered_to_dordalix", info.RegistrationStatus),
                dbController.CreateParameter("server_url", info.ServerUrl),
                dbController.CreateParameter("is_local_device_agent", info.IsConnectedViaLocalDeviceAgent),
                dbController.CreateParameter("equipment_id", info.EquipmentId),
                dbController.CreateParameter("time_zone", info.TimeZone),
                dbController.CreateParameter("support_duplexer", info.IsDuplexSupported),
                dbController.CreateParameter("color_mono", info.IsColorSupported),

                dbController.CreateParameter("is_location_writable", info.IsLocationWritable),
                dbController.CreateParameter("is_asset_number_writable", info.IsAssetNumberWritable),
                dbController.CreateParameter("is_wifi_connected", info.IsWifiConnected),

                dbController.CreateParameter("last_seen", DateTime.UtcNow),

                dbController.CreateParameter("nic_firmware", info.Firmware?.NicFirmware),

                dbController.CreateParameter("support_dual_container", info.IsDualContainerSupported)
            };
        }

        /// <summary>
        /// Refreshes last_seen with the current UTC time. The time is read here, not supplied by
        /// the caller.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceLastSeenQueryParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("last_seen", DateTime.UtcNow)
            };
        }

        /// <summary>
        /// Maps every firmware and application version of a device onto its column, and adds the
        /// interface IP address last. optional_languages_firmware is the only value created with
        /// CreateBlobParameter, so its column takes binary or large content while all other values
        /// go through the ordinary CreateParameter.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateOrInsertFirmwareParams(IDbController dbController,
            string deviceId, string deviceIp, DeviceFirmware firmware)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                 dbController.CreateParameter("system_firmware", firmware.SystemFirmware),
                 dbController.CreateParameter("scanner_firmware", firmware.ScannerFirmware),
                 dbController.CreateParameter("fax_firmware_port1", firmware.FaxFirmwarePort1),
                 dbController.CreateParameter("fax_firmware_port2", firmware.FaxFirmwarePort2),
                 dbController.CreateParameter("panel_firmware", firmware.PanelFirmware),
                 dbController.CreateParameter("nic_firmware", firmware.NicFirmware),
                 dbController.CreateParameter("hypas_emd_firmware", firmware.HyPasFirmware),
                 dbController.CreateParameter("browser_firmware", firmware.BrowserFirmware),
                 dbController.CreateParameter("engine_firmware", firmware.EngineFirmware),
                 dbController.CreateParameter("enhancement_package", firmware.EnhancementPackage),
                 dbController.CreateParameter("color1_firmware", firmware.ColorFirmware1),
                 dbController.CreateParameter("color2_firmware", firmware.ColorFirmware2),
                 dbController.CreateParameter("fax_system_firmware", firmware.FaxSystemFirmware),
                 dbController.CreateParameter("motor_firmware", firmware.MotorFirmware),
                 dbController.CreateParameter("highvolt_firmware", firmware.HighVoltFirmware),
                 dbController.CreateParameter("mailbox3000_firmware", firmware.Mailbox3000Firmware),
                 dbController.CreateParameter("finisher1000_firmware", firmware.Finisher1000Firmware),
                 dbController.CreateParameter("finisher3000_mainframe_firmware", firmware.Finisher3000MainframeFirmware),
                 dbController.CreateParameter("feeder3000_firmware", firmware.Feeder3000Firmware),
                 dbController.CreateParameter("finisher4000_booklet_firmware", firmware.Finisher4000BookletFirmware),
                 dbController.CreateParameter("document_finisher_firmware", firmware.DocumentFinisherFirmware),
                 dbController.CreateParameter("sleep_firmware", firmware.SleepFirmware),
                 dbController.CreateParameter("panel_optional_language_fw", firmware.PanelOptionalLanguageFirmware),
                 dbController.CreateBlobParameter("optional_languages_firmware", firmware.OptionalLanguagesFirmware),
                 dbController.CreateParameter("panel_dictionary_firmware", firmware.PanelDictionaryFirmware),
                 dbController.CreateParameter("feeder500_firmware", firmware.Feeder500Firmware),
                 dbController.CreateParameter("finisher3000_middle_firmware", firmware.Finisher3000MiddleFirmware),
                 dbController.CreateParameter("color_table1_for_copy_firmware", firmware.ColorTable1ForCopyFirmware),
                 dbController.CreateParameter("color_table2_for_copy_firmware", firmware.ColorTable2ForCopyFirmware),
                 dbController.CreateParameter("solution_firmware", firmware.SolutionFirmware),
                 dbController.CreateParameter("document_processor_firmware", firmware.DocumentProcessorFirmware),
                 dbController.CreateParameter("duplex_document_processor", firmware.DuplexDocumentProcessor),

                 dbController.CreateParameter("feeder500_ex_firmware", firmware.Feeder500ExFirmware),
                 dbController.CreateParameter("subpanel_firmware", firmware.SubPanelFirmware),
                 dbController.CreateParameter("ocr_firmware", firmware.OCRFirmware),
                 dbController.CreateParameter("ecm_firmware", firmware.ECMFirmware),
                 dbController.CreateParameter("finisher300_inner_firmware", firmware.Finisher300InnerFirmware),
                 dbController.CreateParameter("feeder_common_firmware", firmware.FeederCommonFirmware),
                 dbController.CreateParameter("finisher10003000_main_firmware", firmware.Finisher10003000MainFirmware),
                 dbController.CreateParameter("optional_cassette2_firmware", firmware.OptionalCassette2Firmware),
                 dbController.CreateParameter("optional_cassette3_firmware", firmware.OptionalCassette3Firmware),
                 dbController.CreateParameter("optional_cassette4_firmware", firmware.OptionalCassette4Firmware),

                 dbController.CreateParameter("product_line_platform", firmware.ProductLinePlatform),
                 dbController.CreateParameter("extension_service_platform", firmware.ExtensionServicePlatform),
                 dbController.CreateParameter("common_basic_app", firmware.CommonBasicApp),
                 dbController.CreateParameter("system_setting_app", firmware.SystemSettingApp),
                 dbController.CreateParameter("maintenance_app", firmware.MaintenaceApp),
                 dbController.CreateParameter("copy_app", firmware.CopyApp),
                 dbController.CreateParameter("print_app", firmware.PrintApp),
                 dbController.CreateParameter("send_app", firmware.SendApp),
                 dbController.CreateParameter("box_app", firmware.BoxApp),
                 dbController.CreateParameter("fax_app", firmware.FaxApp),
                 dbController.CreateParameter("web_page_app", firmware.WebPageApp),
                 dbController.CreateParameter("auth_app", firmware.AUTHApp),
                 dbController.CreateParameter("panel_control_system_app", firmware.PanelControlSystemApp),
                 dbController.CreateParameter("service_cooperation_app", firmware.ServiceCooperationApp),

                 dbController.CreateParameter("card_reader_firmware", firmware.CardReaderFirmware),
                 dbController.CreateParameter("card_reader_app", firmware.CardReaderApp),
                 dbController.CreateParameter("package_version_info", firmware.PackageVersionInfo),

                 dbController.CreateParameter("firmware_fromtable", firmware.FirmwareFromTable),
                 dbController.CreateParameter("firmware_details_fromtable", firmware.FirmwareDetailsFromTable),

                 dbController.CreateParameter("ip_address", deviceIp)

            };
        }

        /// <summary>
        /// Binds one option unit of a device: its category, name, type and maximum capacity.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceOptionUnitParams(IDbController dbController,
                                                                        string deviceId,
                                                                        DeviceOptionUnit unit)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("unit_category", unit.Category),
                dbController.CreateParameter("unit_name", unit.Name),
                dbController.CreateParameter("type", unit.Type),
                dbController.CreateParameter("max_capacity", unit.MaxCapacity)
            };
        }

        /// <summary>
        /// Binds one HyPAS application of a device. Its category collection is flattened into a
        /// single comma-separated text before binding.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertUpdateHyPASParams(IDbController dbController,
                                                                         string deviceId,
                                                                         VELRITIX.Utility.DomainModel.HyPASApplications.HyPASApplication hypas)
        {
            // string.Join with "," turns categories ["A", "B"] into "A,B"; a single category gives
            // just "A" with no separator, and an empty collection gives an empty string.
            string categories = string.Join(",", hypas.Category);

            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id",  deviceId),
                dbController.CreateParameter("application_id", hypas.Id),
                dbController.CreateParameter("name", hypas.Name),
                dbController.CreateParameter("status", hypas.Status),
                dbController.CreateParameter("category", categories),
                dbController.CreateParameter("license",  hypas.LicenseType),
                dbController.CreateParameter("license_date",  hypas.LicenseDate),
                dbController.CreateParameter("type",  hypas.Type),
                dbController.CreateParameter("version",  hypas.Version),
                dbController.CreateParameter("remaining_trial_counts", hypas.RemainingTrialCounts),
                dbController.CreateParameter("expiration_date_of_trial", hypas.TrialExpirationDate),
                dbController.CreateParameter("application_state", hypas.StateType)
            };
        }

        /// <summary>
        /// A null location becomes an empty string, so sys_location is cleared rather than set to a
        /// null value. The IP address identifies the interface for this update together with the
        /// device id.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceSysLocationParams(IDbController dbController,
                                                                               string deviceId,
                                                                               string deviceIp,
                                                                               string location)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("ip_address", deviceIp),
                dbController.CreateParameter("sys_location", location ?? string.Empty)
            };
        }

        /// <summary>
        /// A null asset number is replaced by an empty string, the same rule as for location and
        /// description.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceAssetNumberParams(IDbController dbController,
                                                                               string deviceId,
                                                                               string assetNumber)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("asset_number", assetNumber == null ? string.Empty : assetNumber)
            };
        }

        /// <summary>
        /// The status is nullable, and a missing waste-toner state is passed to CreateParameter as
        /// null.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceWasteTonerStatusParams(IDbController dbController,
                                                                                    string deviceId,
                                                                                    WasteTonerStatus? wasteTonerStatus)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("waste_toner_box_status", wasteTonerStatus)
            };
        }

        /// <summary>
        /// Writes the toner container names and predicted exchange dates, plus added_time. The
        /// overload of the same name that takes an int id writes toner levels instead, so the
        /// argument type decides which set is built.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateTonersParams(IDbController dbController,
                                                                    string deviceId,
                                                                    Toners toners)
        {
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("device_id", deviceId),

                dbController.CreateParameter("toner_container_name_black", toners.BlackTonerName),
                dbController.CreateParameter("toner_container_name_black2", toners.Black2TonerName),
                dbController.CreateParameter("toner_container_name_cyan", toners.CyanTonerName),
                dbController.CreateParameter("toner_container_name_cyan2", toners.Cyan2TonerName),
                dbController.CreateParameter("toner_container_name_yellow", toners.YellowTonerName),
                dbController.CreateParameter("toner_container_name_yellow2", toners.Yellow2TonerName),
                dbController.CreateParameter("toner_container_name_magenta", toners.MagentaTonerName),
                dbController.CreateParameter("toner_container_name_magenta2", toners.Magenta2TonerName),
                dbController.CreateParameter("toner_container_name_waste", toners.WasteTonerName),

                dbController.CreateParameter("toner_exch_perd_black", toners.BlackExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_black2", toners.Black2ExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_cyan", toners.CyanExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_cyan2", toners.Cyan2ExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_yellow", toners.YellowExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_yellow2", toners.Yellow2ExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_magenta", toners.MagentaExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_magenta2", toners.Magenta2ExchangePredictedDate),
                dbController.CreateParameter("added_time", toners.Added)
            }.ToArray();
        }

        /// <summary>
        /// Parameters for the device-table update built from extracted properties. import_status is
        /// always bound as Status.Waiting, whatever the properties contain, so every update through
        /// this set places that status into the statement.
        /// </summary>
        internal static IDbDataParameter[] GetUpdateDeviceTableParameters(IDbController dbController,
                                                                    string deviceId,
                                           GeneralDeviceExtractionProperties properties)
        {
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("print_speed", properties.PrintSpeed),
                dbController.CreateParameter("asset_number", properties.AssetNumber),
                dbController.CreateParameter("authenticate_mode", properties.AuthenticationMode),
                dbController.CreateParameter("equipment_id", properties.EquipmentId),
                dbController.CreateParameter("import_status", VELRITIX.Utility.DomainModel.ImportMinezo.Status.Waiting),
                dbController.CreateParameter("pnp_id", properties.PnpId),
                dbController.CreateParameter("is_tdrs_device", properties.IsTdrsDevice),
                dbController.CreateParameter("time_zone", properties.TimeZone),
                dbController.CreateParameter("display_language", properties.DisplayLanguage),
                dbController.CreateParameter("brand_name", properties.BrandName),
                dbController.CreateParameter("oem_brand_name", properties.OEMBrandName),
            }.ToArray();
        }

        /// <summary>
        /// Binds one media input (paper source) of a device: its name, size, type, capacity and
        /// current level.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceMediaInputParams(IDbController dbController,
                                                                        string deviceId,
                                                                        DeviceMediaInput mediaInput)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("media_name", mediaInput.MediaName),
                dbController.CreateParameter("media_size", mediaInput.MediaSize),
                dbController.CreateParameter("media_type", mediaInput.MediaType),
                dbController.CreateParameter("media_capacity", mediaInput.MediaCapacity),
                dbController.CreateParameter("media_level", mediaInput.MediaLevel)
            };
        }

        /// <summary>
        /// Binds one maintenance kit of a device: its name, type, utilization, and current and
        /// preset counters.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceMaintenanceKitParams(IDbController dbController,
                                                                            string deviceId,
                                                                            DeviceMaintenanceKit maintenanceKit) =>
            new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("maintenance_kit_name", maintenanceKit.MKitName),
                dbController.CreateParameter("maintenance_kit_type", maintenanceKit.MKitType),
                dbController.CreateParameter("maintenance_kit_utilization", maintenanceKit.MKitUtilization),
                dbController.CreateParameter("maintenance_kit_current_counter", maintenanceKit.MKitCurrentCounter),
                dbController.CreateParameter("maintenance_kit_preset_counter", maintenanceKit.MKitPresetCounter),
            };

        /// <summary>
        /// Updates a device's host name; the IP address is bound alongside it so the statement can
        /// address one interface.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceHostNameParams(IDbController dbController,
                                                                            string deviceId,
                                                                            string deviceIp,
                                                                            string hostName)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("ip_address", deviceIp),
                dbController.CreateParameter("host_name", hostName)
            };
        }

        /// <summary>
        /// Binds the wireless summary of a device: whether Wi-Fi is supported, the connection
        /// status, the network name and the signal strength.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceWirelessPropertiesParams(IDbController dbController,
                                                                               string deviceId,
                                                                               DeviceWirelessProperties wirelessProperties)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("wifi_supported", wirelessProperties.WiFiSupported),
                dbController.CreateParameter("connection_status", wirelessProperties.ConnectionStatus),
                dbController.CreateParameter("network_name", wirelessProperties.NetworkName),
                dbController.CreateParameter("signal_strength", wirelessProperties.SignalStrength)
            };
        }

        /// <summary>
        /// Capability flags of a device, with device_id bound last. The order does not matter when
        /// parameters are matched by name; it would only matter to a provider that binds them by
        /// position.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertOrUpdateDeviceCapabilityParams(IDbController dbController,
                                                                                      string deviceId,
                                                                                      DeviceCapability capability)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("color_mono", capability.IsColor),
                dbController.CreateParameter("support_duplexer", capability.IsSupportDuplex),
                dbController.CreateParameter("support_hdd_ssd", capability.IsSupportHddSsd),
                dbController.CreateParameter("support_scanner", capability.IsSupportScanner),
                dbController.CreateParameter("support_fax", capability.IsSupportFax),
                dbController.CreateParameter("support_staple", capability.IsSupportStaple),
                dbController.CreateParameter("support_punch", capability.IsSupportPunch),
                dbController.CreateParameter("support_card_reader", capability.IsSupportCardReader),
                dbController.CreateParameter("allowlisting_value", capability.AllowlistingValue),
                dbController.CreateParameter("secureboot_value", capability.SecureBootValue),
                dbController.CreateParameter("secureboot_fw_value", capability.SecureBootFWValue),
                dbController.CreateParameter("support_address_book", capability.IsSupportAddressBook),
                dbController.CreateParameter("support_document_box", capability.IsSupportDocumentBox),
                dbController.CreateParameter("support_user_list", capability.IsSupportUserList),
                dbController.CreateParameter("support_job_log", capability.IsSupportJobLog),
                dbController.CreateParameter("is_optional_hdd_installed", capability.IsOptionalHddInstalled),
                dbController.CreateParameter("is_scan_extension_activated", capability.IsScanExtensionActivated),
                dbController.CreateParameter("is_pdf_searchable", capability.IsPdfSearchable),
                dbController.CreateParameter("is_ssl_supported", capability.IsSslSupported),
                dbController.CreateParameter("is_ssl_enabled", capability.IsSslEnabled),
                dbController.CreateParameter("is_wifi_connected", capability.IsWifiConnected),
                dbController.CreateParameter("is_mfp", capability.IsMFPSupported),
                dbController.CreateParameter("support_maintenance_kit", capability.IsSupportMaintenanceKit),
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Memory and storage figures of a device. The names mix camel case (totalMemory,
        /// hddSsdFreeSpace, memoryCardFreeSpace, optionRomCapacity, ramDisk, ramDiskCapacity,
        /// deviceId) with underscore names, and the statement must use each one exactly as written.
        /// optionRomCapacity is fed from OperationRomCapacity.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertOrUpdateDeviceMemoryParams(IDbController dbController,
                                                                                  string deviceId,
                                                                                  DeviceMemory memory)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("totalMemory", memory.TotalMemory),
                dbController.CreateParameter("total_memory_used_size", memory.TotalMemoryUsedSize),
                dbController.CreateParameter("total_memory_write_protect", memory.TotalMemoryWriteProtect),
                dbController.CreateParameter("hddSsdFreeSpace", memory.HddssdFreeSpace),
                dbController.CreateParameter("hdd_ssd_capacity", memory.HddssdCapacity),
                dbController.CreateParameter("memoryCardFreeSpace", memory.MemoryCardFreeSpace),
                dbController.CreateParameter("memory_card_capacity", memory.MemoryCardCapacity),
                dbController.CreateParameter("memory_card_used_size", memory.MemoryCardUsedSize),
                dbController.CreateParameter("memory_card_write_protect", memory.MemoryCardWriteProtect),
                dbController.CreateParameter("optionRomCapacity", memory.OperationRomCapacity),
                dbController.CreateParameter("ramDisk", memory.RamDisk),
                dbController.CreateParameter("ramDiskCapacity", memory.RamDiskCapacity),
                dbController.CreateParameter("ram_disk_used_size", memory.RamDiskUsedSize),
                dbController.CreateParameter("ram_disk_write_protect", memory.RamDiskWriteProtect),
                dbController.CreateParameter("sd_card_free_space", memory.SdCardFreeSpace),
                dbController.CreateParameter("sd_card_capacity", memory.SdCardCapacity),
                dbController.CreateParameter("sd_card_used_size", memory.SdCardUsedSize),
                dbController.CreateParameter("sd_card_write_protect", memory.SdCardWriteProtect),
                dbController.CreateParameter("hdd_capacity", memory.HddCapacity),
                dbController.CreateParameter("hdd_used_size", memory.HddUsedSize),
                dbController.CreateParameter("hdd_write_protect", memory.HddWriteProtect),
                dbController.CreateParameter("ssd_capacity", memory.SsdCapacity),
                dbController.CreateParameter("ssd_used_size", memory.SsdUsedSize),
                dbController.CreateParameter("ssd_write_protect", memory.SsdWriteProtect),
                dbController.CreateParameter("usb_capacity", memory.UsbCapacity),
                dbController.CreateParameter("usb_used_size", memory.UsbUsedSize),
                dbController.CreateParameter("usb_write_protect", memory.UsbWriteProtect),
                dbController.CreateParameter("deviceId", deviceId)
            };
        }

        /// <summary>
        /// General totals of a device's counters. This is the innermost counter set:
        /// CreateInsertCountersParams appends it after the size counters, so it also ends up in the
        /// gateway and update variants.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertGeneralCountersParams(IDbController dbController,
                                                                      string deviceId,
                                                                      DeviceCounters counters)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("total_black_white", counters.TotalBlackWhiteResult),
                dbController.CreateParameter("total_copier", counters.TotalCopierPagesResult),
                dbController.CreateParameter("fax_black_and_white", counters.FaxBlackAndWhite),
                dbController.CreateParameter("total_printed", counters.TotalPrintedPagesResult),
                dbController.CreateParameter("total_total", counters.TotalTotal),
                dbController.CreateParameter("total_scanned", counters.TotalScannedPagesResult),
                dbController.CreateParameter("total_full_color", counters.TotalFullColorResult),
                dbController.CreateParameter("full_color_level1", counters.FullColorPrintedPagesLevel1),
                dbController.CreateParameter("full_color_level2", counters.FullColorPrintedPagesLevel2),
                dbController.CreateParameter("full_color_level3", counters.FullColorPrintedPagesLevel3),
                dbController.CreateParameter("total_single_color", counters.TotalSingleColorResult),

                dbController.CreateParameter("copier_total_scaned", counters.CopierTotalScaned),
                dbController.CreateParameter("fax_total_scaned", counters.FaxTotalScaned),
                dbController.CreateParameter("other_total_scaned", counters.OtherTotalScaned),
                dbController.CreateParameter("copier_black_and_white", counters.CopierBlackAndWhite),
                dbController.CreateParameter("printer_black_and_white", counters.PrinterBlackAndWhite),
            };
        }
        /// <summary>
        /// Gateway counter set. It is composed as the gateway-only values first, then everything
        /// from CreateInsertCountersParams, which in turn ends with the general counters. None of
        /// the three lists repeats a parameter name, so the concatenation holds no duplicate names.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertCountersGatewayParams(IDbController dbController,
                                                                      string deviceId,
                                                                      DeviceCountersGateway counters, DateTime? lastUpdate = null)
        {
            // value_updated takes lastUpdate when one is given and otherwise the counters' own
            // Added time. For example, the update variant passes nothing, so it always stores
            // counters.Added.
            var additional = new IDbDataParameter[]
            {
                dbController.CreateParameter("value_updated", lastUpdate ?? counters.Added),
                dbController.CreateParameter("copier_sum", counters.CopierSum),
                dbController.CreateParameter("copier_two_color", counters.CopierTwoColor),
                dbController.CreateParameter("printer_sum", counters.PrinterSum),
                dbController.CreateParameter("printer_two_color", counters.PrinterTwoColor),
                dbController.CreateParameter("printer_single_color", counters.PrinterSingleColor),
                dbController.CreateParameter("fax_total", counters.FaxTotal),
                dbController.CreateParameter("fax_sum", counters.FaxSum),
                dbController.CreateParameter("other_total", counters.OtherTotal),
                dbController.CreateParameter("other_sum", counters.OtherSum),
                dbController.CreateParameter("other_full_color", counters.OtherFullColor),
                dbController.CreateParameter("other_two_color", counters.OtherTwoColor),
                dbController.CreateParameter("other_single_color", counters.OtherSingleColor),
                dbController.CreateParameter("total_sum", counters.TotalSum),
                dbController.CreateParameter("total_two_color", counters.TotalTwoColor),
                dbController.CreateParameter("total_low", counters.TotalLow),
                dbController.CreateParameter("total_middle", counters.TotalMiddle),
                dbController.CreateParameter("total_high", counters.TotalHigh),
                dbController.CreateParameter("large_total", counters.LargeTotal),
                dbController.CreateParameter("large_black_white", counters.LargeBlackAndWhite),
                dbController.CreateParameter("large_sum", counters.LargeSum),
                dbController.CreateParameter("large_full_color", counters.LargeFullColor),
                dbController.CreateParameter("large_two_color", counters.LargeTwoColor),
                dbController.CreateParameter("large_single_color", counters.LargeSingleColor),
                dbController.CreateParameter("duplex_large", counters.DuplexLarge),
                dbController.CreateParameter("duplex_double_click", counters.DuplexDoubleClick),
                dbController.CreateParameter("scanned_copier_black_white", counters.ScannedCopierBlackAndWhite),
                dbController.CreateParameter("scanned_copier_sum", counters.ScannedCopierSum),
                dbController.CreateParameter("scanned_fax_black_white", counters.ScannedFaxBlackAndWhite),
                dbController.CreateParameter("scanned_fax_sum", counters.ScannedFaxSum),
                dbController.CreateParameter("scanned_email_total", counters.ScannedEmailTotal),
                dbController.CreateParameter("scanned_email_black_white", counters.ScannedEmailBlackAndWhite),
                dbController.CreateParameter("scanned_email_sum", counters.ScannedEmailSum),
                dbController.CreateParameter("scanned_net_total", counters.ScannedNetTotal),
                dbController.CreateParameter("scanned_net_black_white", counters.ScannedNetBlackAndWhite),
                dbController.CreateParameter("scanned_net_sum", counters.ScannedNetSum),
                dbController.CreateParameter("scanned_total_black_white", counters.ScannedTotalBlackAndWhite),
                dbController.CreateParameter("scanned_total_sum", counters.ScannedTotalSum),
                dbController.CreateParameter("usage_print_total", counters.UsagePrintTotal),
                dbController.CreateParameter("usage_print_black_white", counters.UsagePrintBlackAndWhite),
                dbController.CreateParameter("usage_print_sum", counters.UsagePrintSum),
                dbController.CreateParameter("usage_print_full_color", counters.UsagePrintFullColor),
                dbController.CreateParameter("usage_print_two_color", counters.UsagePrintTwoColor),
                dbController.CreateParameter("usage_print_single_color", counters.UsagePrintSingleColor),
                dbController.CreateParameter("usage_scan_total", counters.UsageScanTotal),
                dbController.CreateParameter("usage_scan_black_white", counters.UsageScanBlackAndWhite),
                dbController.CreateParameter("usage_scan_sum", counters.UsageScanSum),
                dbController.CreateParameter("usage_professional_total", counters.UsageProfessionalTotal),
                dbController.CreateParameter("usage_professional_accent_total", counters.UsageProfessionalAccentTotal),
                dbController.CreateParameter("usage_office_total", counters.UsageOfficeTotal),
                dbController.CreateParameter("usage_office_accent_total", counters.UsageOfficeAccentTotal),
                dbController.CreateParameter("other_develop_total", counters.OtherDevelopTotal),
                dbController.CreateParameter("other_develop_black_white", counters.OtherDevelopBlackAndWhite),
                dbController.CreateParameter("other_develop_sum", counters.OtherDevelopSum),
                dbController.CreateParameter("other_staple_total", counters.OtherStapleTotal),
                dbController.CreateParameter("other_double_click_total", counters.OtherDoubleClickTotal),
                dbController.CreateParameter("other_double_click_black_white", counters.OtherDoubleClickBlackAndWhite),
                dbController.CreateParameter("other_double_click_sum", counters.OtherDoubleClickSum),
                dbController.CreateParameter("other_double_click_full_color", counters.OtherDoubleClickFullColor),
                dbController.CreateParameter("other_double_click_two_color", counters.OtherDoubleClickTwoColor),
                dbController.CreateParameter("other_double_click_single_color", counters.OtherDoubleClickSingleColor),
                dbController.CreateParameter("other_fax_send_total", counters.OtherFaxSendTotal),
                dbController.CreateParameter("other_fax_receive_total", counters.OtherFaxReceiveTotal),
                dbController.CreateParameter("other_configuration_total", counters.OtherConfigurationTotal),
                dbController.CreateParameter("other_linear_feet_total", counters.OtherLinearFeetTotal),
                dbController.CreateParameter("life_count_total", counters.LifeCountTotal),
                dbController.CreateParameter("color_life_count_total", counters.ColorLifeCountTotal),
                dbController.CreateParameter("other_black_white", counters.OtherBlackAndWhite)
            };

            // The gateway counters are passed where DeviceCounters is expected, so the size and
            // general counters come from the same object.
            var result = CreateInsertCountersParams(dbController, deviceId, counters);

            // Concat keeps the gateway values first and the size and general counters after them,
            // without removing anything.
            return additional.Concat(result).ToArray();
        }

        /// <summary>
        /// Per-paper-size counters (colour, single colour and black-and-white per size, plus
        /// per-size totals), duplex and N-in-1 totals, and added_time. The general counters are
        /// appended afterwards, so this set is a superset of CreateInsertGeneralCountersParams.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertCountersParams(IDbController dbController,
                                                                      string deviceId,
                                                                      DeviceCounters counters)
        {
            var additional = new IDbDataParameter[]
            {
                dbController.CreateParameter("a3_black_and_white", counters.A3BlackAndWhite),
                dbController.CreateParameter("a3_full_color", counters.A3FullColor),
                dbController.CreateParameter("a3_full_color_high", counters.A3FullColorHigh),
                dbController.CreateParameter("a3_full_color_low", counters.A3FullColorLow),
                dbController.CreateParameter("a3_full_color_middle", counters.A3FullColorMiddle),
                dbController.CreateParameter("a3_single_color", counters.A3SingleColor),
                dbController.CreateParameter("a4_black_and_white", counters.A4BlackAndWhite),
                dbController.CreateParameter("a4_full_color", counters.A4FullColor),
                dbController.CreateParameter("a4_full_color_high", counters.A4FullColorHigh),
                dbController.CreateParameter("a4_full_color_low", counters.A4FullColorLow),
                dbController.CreateParameter("a4_full_color_middle", counters.A4FullColorMiddle),
                dbController.CreateParameter("a4_single_color", counters.A4SingleColor),
                dbController.CreateParameter("a5_black_and_white", counters.A5BlackAndWhite),
                dbController.CreateParameter("a5_full_color", counters.A5FullColor),
                dbController.CreateParameter("a5_full_color_high", counters.A5FullColorHigh),
                dbController.CreateParameter("a5_full_color_low", counters.A5FullColorLow),
                dbController.CreateParameter("a5_full_color_middle", counters.A5FullColorMiddle),
                dbController.CreateParameter("a5_single_color", counters.A5SingleColor),
                dbController.CreateParameter("b4_black_and_white", counters.B4BlackAndWhite),
                dbController.CreateParameter("b4_full_color", counters.B4FullColor),
                dbController.CreateParameter("b4_full_color_high", counters.B4FullColorHigh),
                dbController.CreateParameter("b4_full_color_low", counters.B4FullColorLow),
                dbController.CreateParameter("b4_full_color_middle", counters.B4FullColorMiddle),
                dbController.CreateParameter("b4_single_color", counters.B4SingleColor),
                dbController.CreateParameter("b5_black_and_white", counters.B5BlackAndWhite),
                dbController.CreateParameter("b5_full_color", counters.B5FullColor),
                dbController.CreateParameter("b5_full_color_high", counters.B5FullColorHigh),
                dbController.CreateParameter("b5_full_color_low", counters.B5FullColorLow),
                dbController.CreateParameter("b5_full_color_middle", counters.B5FullColorMiddle),
                dbController.CreateParameter("b5_single_color", counters.B5SingleColor),
                dbController.CreateParameter("banner1_black_and_white", counters.Banner1BlackAndWhite),
                dbController.CreateParameter("banner1_full_color", counters.Banner1FullColor),
                dbController.CreateParameter("banner1_full_color_high", counters.Banner1FullColorHigh),
                dbController.CreateParameter("banner1_full_color_low", counters.Banner1FullColorLow),
                dbController.CreateParameter("banner1_full_color_middle", counters.Banner1FullColorMiddle),
                dbController.CreateParameter("banner1_single_color", counters.Banner1SingleColor),
                dbController.CreateParameter("banner2_black_and_white", counters.Banner2BlackAndWhite),
                dbController.CreateParameter("banner2_full_color", counters.Banner2FullColor),
                dbController.CreateParameter("banner2_full_color_high", counters.Banner2FullColorHigh),
                dbController.CreateParameter("banner2_full_color_low", counters.Banner2FullColorLow),
                dbController.CreateParameter("banner2_full_color_middle", counters.Banner2FullColorMiddle),
                dbController.CreateParameter("banner2_single_color", counters.Banner2SingleColor),
                dbController.CreateParameter("copier_full_color", counters.CopierFullColor),
                dbController.CreateParameter("copier_full_color_high", counters.CopierFullColorHigh),
                dbController.CreateParameter("copier_full_color_low", counters.CopierFullColorLow),
                dbController.CreateParameter("copier_full_color_middle", counters.CopierFullColorMiddle),
                dbController.CreateParameter("copier_single_color", counters.CopierSingleColor),
                dbController.CreateParameter("duplex_one_side", counters.DuplexOneSided),
                dbController.CreateParameter("duplex_two_side", counters.DuplexTwoSided),
                dbController.CreateParameter("duplex_total", counters.DuplexTotal),
                dbController.CreateParameter("folio_black_and_white", counters.FolioBlackAndWhite),
                dbController.CreateParameter("folio_full_color", counters.FolioFullColor),
                dbController.CreateParameter("folio_full_color_high", counters.FolioFullColorHigh),
                dbController.CreateParameter("folio_full_color_low", counters.FolioFullColorLow),
                dbController.CreateParameter("folio_full_color_middle", counters.FolioFullColorMiddle),
                dbController.CreateParameter("folio_single_color", counters.FolioSingleColor),
                dbController.CreateParameter("fourinone_total", counters.FourInOneTotal),
                dbController.CreateParameter("oneinone_total", counters.OneInOneTotal),
                dbController.CreateParameter("twoinone_total", counters.TwoInOneTotal),
                dbController.CreateParameter("ledger_black_and_white", counters.LedgerBlackAndWhite),
                dbController.CreateParameter("ledger_full_color", counters.LedgerFullColor),
                dbController.CreateParameter("ledger_full_color_high", counters.LedgerFullColorHigh),
                dbController.CreateParameter("ledger_full_color_low", counters.LedgerFullColorLow),
                dbController.CreateParameter("ledger_full_color_middle", counters.LedgerFullColorMiddle),
                dbController.CreateParameter("ledger_single_color", counters.LedgerSingleColor),
                dbController.CreateParameter("letter_black_and_white", counters.LetterBlackAndWhite),
                dbController.CreateParameter("letter_full_color", counters.LetterFullColor),
                dbController.CreateParameter("letter_full_color_high", counters.LetterFullColorHigh),
                dbController.CreateParameter("letter_full_color_low", counters.LetterFullColorLow),
                dbController.CreateParameter("letter_full_color_middle", counters.LetterFullColorMiddle),
                dbController.CreateParameter("letter_single_color", counters.LetterSingleColor),
                dbController.CreateParameter("other1_black_and_white", counters.Other1BlackAndWhite),
                dbController.CreateParameter("other1_full_color", counters.Other1FullColor),
                dbController.CreateParameter("other1_full_color_high", counters.Other1FullColorHigh),
                dbController.CreateParameter("other1_full_color_low", counters.Other1FullColorLow),
                dbController.CreateParameter("other1_full_color_middle", counters.Other1FullColorMiddle),
                dbController.CreateParameter("other1_single_color", counters.Other1SingleColor),
                dbController.CreateParameter("other2_black_and_white", counters.Other2BlackAndWhite),
                dbController.CreateParameter("other2_full_color", counters.Other2FullColor),
                dbController.CreateParameter("other2_full_color_high", counters.Other2FullColorHigh),
                dbController.CreateParameter("other2_full_color_low", counters.Other2FullColorLow),
                dbController.CreateParameter("other2_full_color_middle", counters.Other2FullColorMiddle),
                dbController.CreateParameter("other2_single_color", counters.Other2SingleColor),
                dbController.CreateParameter("legal_black_and_white", counters.LegalBlackAndWhite),
                dbController.CreateParameter("legal_full_color", counters.LegalFullColor),
                dbController.CreateParameter("legal_full_color_high", counters.LegalFullColorHigh),
                dbController.CreateParameter("legal_full_color_low", counters.LegalFullColorLow),
                dbController.CreateParameter("legal_full_color_middle", counters.LegalFullColorMiddle),
                dbController.CreateParameter("legal_single_color", counters.LegalSingleColor),
                dbController.CreateParameter("printer_full_color", counters.PrinterFullColor),
                dbController.CreateParameter("printer_full_color_high", counters.PrinterFullColorHigh),
                dbController.CreateParameter("printer_full_color_low", counters.PrinterFullColorLow),
                dbController.CreateParameter("printer_full_color_middle", counters.PrinterFullColorMiddle),
                dbController.CreateParameter("simplex_total", counters.SimplexTotal),
                dbController.CreateParameter("statement_black_and_white", counters.StatementBlackAndWhite),
                dbController.CreateParameter("statement_full_color", counters.StatementFullColor),
                dbController.CreateParameter("statement_full_color_high", counters.StatementFullColorHigh),
                dbController.CreateParameter("statement_full_color_low", counters.StatementFullColorLow),
                dbController.CreateParameter("statement_full_color_middle", counters.StatementFullColorMiddle),
                dbController.CreateParameter("statement_single_color", counters.StatementSingleColor),
                dbController.CreateParameter("a3_total", counters.A3Total),
                dbController.CreateParameter("b4_total", counters.B4Total),
                dbController.CreateParameter("a4_total", counters.A4Total),
                dbController.CreateParameter("b5_total", counters.B5Total),
                dbController.CreateParameter("a5_total", counters.A5Total),
                dbController.CreateParameter("folio_total", counters.FolioTotal),
                dbController.CreateParameter("ledger_total", counters.LedgerTotal),
                dbController.CreateParameter("legal_total", counters.LegalTotal),
                dbController.CreateParameter("letter_total", counters.LetterTotal),
                dbController.CreateParameter("statement_total", counters.StatementTotal),
                dbController.CreateParameter("banner1_total", counters.Banner1Total),
                dbController.CreateParameter("banner2_total", counters.Banner2Total),
                dbController.CreateParameter("other1_total", counters.Other1Total),
                dbController.CreateParameter("other2_total", counters.Other2Total),
                dbController.CreateParameter("added_time", counters.Added),
            };

            // The general counters are built from the same counters object and concatenated after
            // the size counters.
            var result = CreateInsertGeneralCountersParams(dbController, deviceId, counters);

            return additional.Concat(result).ToArray();
        }

        /// <summary>
        /// Update form of the counter set: the full insert set plus an id parameter appended last,
        /// which names the row to change.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateCountersParams(IDbController dbController,
                                                                      string deviceId,
                                                                      int id,
                                                                      DeviceCounters counters)
        {
            var result = CreateInsertCountersParams(dbController, deviceId, counters);

            // Appending id after the insert set keeps the insert builder reusable for updates
            // without duplicating its fields.
            return result.Concat(new IDbDataParameter[] { dbController.CreateParameter("id", id) }).ToArray();
        }

        /// <summary>
        /// Gateway counterpart of the counter update. It calls the insert builder without
        /// lastUpdate, so value_updated is always counters.Added here, and the id is appended last.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateCountersGatewayParams(IDbController dbController,
                                                                      string deviceId,
                                                                      int id,
                                                                      DeviceCountersGateway counters)
        {
            var result = CreateInsertCountersGatewayParams(dbController, deviceId, counters);

            return result.Concat(new IDbDataParameter[] { dbController.CreateParameter("id", id) }).ToArray();
        }

        /// <summary>
        /// Binds one certificate of a device. Status and SCEP enrollment status are cast to int,
        /// and the assigned protocols are folded into a single flags value.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertCertificateParams(IDbController dbController,
                                                                         string deviceId,
                                                                         VELRITIX.Utility.DomainModel.Device.Certificates.DeviceCertificate certificate)
        {
            // Combines the assigned protocols with bitwise OR into one flags value; for example,
            // flags whose values are 1 and 4 give 5. A single entry is returned unchanged. When
            // the list is null, ?.Count yields null and the comparison with 0 is false, so null is
            // bound, the same result as an empty list.
            AssignmentProtocolType? protocolType = certificate.AssignedProtocols?.Count > 0 ?
                certificate.AssignedProtocols.Aggregate((x, y) => x | y) : null;

            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("thumbprint", certificate.Thumbprint),
                dbController.CreateParameter("certificate_number", certificate.CertificateNumber),
                dbController.CreateParameter("status", (int)certificate.Status),
                dbController.CreateParameter("scep_status", (int)certificate.ScepEnrollmentStatus),
                dbController.CreateParameter("assigned_protocols", protocolType),
                dbController.CreateParameter("subject", certificate.Subject),
                dbController.CreateParameter("expiration_date", certificate.Expiration),
                dbController.CreateParameter("content", certificate.CertificateContent)
            };
        }

        /// <summary>
        /// Parameters for inserting one device alert. All of them come from the alert itself,
        /// including receive_time and end_time, so nothing is stamped with the current time here.
        /// The group parameter is named group, which the statement has to use as a placeholder
        /// name.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertDeviceAlertParams(IDbController dbController, string deviceId,
                                                                         VELRITIX.Utility.DomainModel.Device.Alerts.DeviceAlert alert) =>
            new IDbDataParameter[] 
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("is_completed", alert.IsCompleted),
                dbController.CreateParameter("severity_level", alert.SeverityLevel),
                dbController.CreateParameter("training_level", alert.TrainingLevel),
                dbController.CreateParameter("group", alert.Group),
                dbController.CreateParameter("group_index", alert.GroupIndex),
                dbController.CreateParameter("location", alert.Location),
                dbController.CreateParameter("code", alert.Code),
                dbController.CreateParameter("code_decoded", alert.DecodedCode),
                dbController.CreateParameter("decoded_parameter", alert.AlertMessageParameter),
                dbController.CreateParameter("description", alert.Description),
                dbController.CreateParameter("receive_time", alert.ReceiveTime),
                dbController.CreateParameter("end_time", alert.EndTime),
                dbController.CreateParameter("total_pages", alert.TotalPageCount),
                dbController.CreateParameter("sys_up_time", alert.SysUpTime),
                dbController.CreateParameter("sub_summary", alert.SubSummary),
            };

        /// <summary>
        /// Selects the alerts of one device together with the number of completed alerts the
        /// statement may return.
        /// </summary>
        internal static IDbDataParameter[] CreateSelectDeviceAlertParams(IDbController dbController, string deviceId, int maximumCompletedAlerts) =>
            new IDbDataParameter[] 
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("maximum_completed_alerts", maximumCompletedAlerts)
            };

        /// <summary>
        /// Marks a matching alert as completed. It binds the alert's severity, training level,
        /// group, group index, location and code, and stamps end_time with DateTime.UtcNow rather
        /// than taking the alert's own EndTime.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateToCompletedDeviceAlertParams(IDbController dbController, string deviceId,
                                                                                    VELRITIX.Utility.DomainModel.Device.Alerts.DeviceAlert alert) =>
            new IDbDataParameter[] 
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("severity_level", alert.SeverityLevel),
                dbController.CreateParameter("training_level", alert.TrainingLevel),
                dbController.CreateParameter("group", alert.Group),
                dbController.CreateParameter("group_index", alert.GroupIndex),
                dbController.CreateParameter("location", alert.Location),
                dbController.CreateParameter("code", alert.Code),
                dbController.CreateParameter("end_time", DateTime.UtcNow),
            };

        /// <summary>
        /// Closes all alerts of a device at once, using the same current-UTC end time rule.
        /// </summary>
        internal static IDbDataParameter[] CreateSetAllCompletedDeviceAlertsParams(IDbController dbController, string deviceId) =>
            new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("end_time", DateTime.UtcNow)
            };

        /// <summary>
        /// Toner level snapshot of a device with its added_time. The gateway builder includes this
        /// set, so a change here also alters the gateway parameters.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertDeviceTonersParams(IDbController dbController,
                                                                          string deviceId,
                                                                          Toners toners)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("toner_level_black", toners.Black),
                dbController.CreateParameter("toner_level_black2", toners.Black2),
                dbController.CreateParameter("toner_level_cyan", toners.Cyan),
                dbController.CreateParameter("toner_level_cyan2", toners.Cyan2),
                dbController.CreateParameter("toner_level_yellow", toners.Yellow),
                dbController.CreateParameter("toner_level_yellow2", toners.Yellow2),
                dbController.CreateParameter("toner_level_magenta", toners.Magenta),
                dbController.CreateParameter("toner_level_magenta2", toners.Magenta2),
                dbController.CreateParameter("toner_level_waste", toners.Waste),
                dbController.CreateParameter("added_time", toners.Added)
            };
        }

        /// <summary>
        /// Consumable coverage values of a gateway reading: period dates, average and usage per
        /// colour for the total, copy, printer and fax functions, and the maximum capacity per
        /// colour. value_updated uses lastUpdate when one is given and otherwise the reading's
        /// Added time. No device_id or id is included; the wrapping builders supply the key.
        /// </summary>
        internal static IDbDataParameter[] CreateTonersGatewayParams(IDbController dbController,
                                                                          TonersGateway consumableCoverage, DateTime? lastUpdate = null)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("value_updated", lastUpdate ?? consumableCoverage.Added),
                dbController.CreateParameter("period_start_date", consumableCoverage.PeriodStartDate),
                dbController.CreateParameter("period_end_date", consumableCoverage.PeriodEndDate),
                dbController.CreateParameter("total_black_total_avg",consumableCoverage.TotalBlackTotalAvg),
                dbController.CreateParameter("total_black_total_usage", consumableCoverage.TotalBlackTotalUsage),
                dbController.CreateParameter("total_black_color_avg", consumableCoverage.TotalBlackColorAvg),
                dbController.CreateParameter("total_black_color_usage", consumableCoverage.TotalBlackColorUsage),
                dbController.CreateParameter("total_black_monochrome_avg", consumableCoverage.TotalBlackMonochromeAvg),
                dbController.CreateParameter("total_black_monochrome_usage", consumableCoverage.TotalBlackMonochromeUsage),
                dbController.CreateParameter("total_cyan_avg", consumableCoverage.TotalCyanAvg),
                dbController.CreateParameter("total_cyan_usage", consumableCoverage.TotalCyanUsage),
                dbController.CreateParameter("total_magenta_avg", consumableCoverage.TotalMagentaAvg),
                dbController.CreateParameter("total_magenta_usage", consumableCoverage.TotalMagentaUsage),
                dbController.CreateParameter("total_yellow_avg", consumableCoverage.TotalYellowAvg),
                dbController.CreateParameter("total_yellow_usage", consumableCoverage.TotalYellowUsage),
                dbController.CreateParameter("copy_black_total_avg", consumableCoverage.CopyBlackTotalAvg),
                dbController.CreateParameter("copy_black_total_usage", consumableCoverage.CopyBlackTotalUsage),
                dbController.CreateParameter("copy_black_color_avg", consumableCoverage.CopyBlackColorAvg),
                dbController.CreateParameter("copy_black_color_usage", consumableCoverage.CopyBlackColorUsage),
                dbController.CreateParameter("copy_black_monochrome_avg", consumableCoverage.CopyBlackMonochromeAvg),
                dbController.CreateParameter("copy_black_monochrome_usage", consumableCoverage.CopyBlackMonochromeUsage),
                dbController.CreateParameter("copy_cyan_avg", consumableCoverage.CopyCyanAvg),
                dbController.CreateParameter("copy_cyan_usage", consumableCoverage.CopyCyanUsage),
                dbController.CreateParameter("copy_magenta_avg", consumableCoverage.CopyMagentaAvg),
                dbController.CreateParameter("copy_magenta_usage", consumableCoverage.CopyMagentaUsage),
                dbController.CreateParameter("copy_yellow_avg", consumableCoverage.CopyYellowAvg),
                dbController.CreateParameter("copy_yellow_usage", consumableCoverage.CopyYellowUsage),
                dbController.CreateParameter("printer_black_total_avg", consumableCoverage.PrinterBlackTotalAvg),
                dbController.CreateParameter("printer_black_total_usage", consumableCoverage.PrinterBlackTotalUsage),
                dbController.CreateParameter("printer_black_color_avg", consumableCoverage.PrinterBlackColorAvg),
                dbController.CreateParameter("printer_black_color_usage", consumableCoverage.PrinterBlackColorUsage),
                dbController.CreateParameter("printer_black_monochrome_avg", consumableCoverage.PrinterBlackMonochromeAvg),
                dbController.CreateParameter("printer_black_monochrome_usage", consumableCoverage.PrinterBlackMonochromeUsage),
                dbController.CreateParameter("printer_cyan_avg", consumableCoverage.PrinterCyanAvg),
                dbController.CreateParameter("printer_cyan_usage", consumableCoverage.PrinterCyanUsage),
                dbController.CreateParameter("printer_magenta_avg", consumableCoverage.PrinterMagentaAvg),
                dbController.CreateParameter("printer_magenta_usage", consumableCoverage.PrinterMagentaUsage),
                dbController.CreateParameter("printer_yellow_avg", consumableCoverage.PrinterYellowAvg),
                dbController.CreateParameter("printer_yellow_usage", consumableCoverage.PrinterYellowUsage),
                dbController.CreateParameter("fax_black_total_avg", consumableCoverage.FaxBlackTotalAvg),
                dbController.CreateParameter("fax_black_total_usage", consumableCoverage.FaxBlackTotalUsage),
                dbController.CreateParameter("fax_black_color_avg", consumableCoverage.FaxBlackColorAvg),
                dbController.CreateParameter("fax_black_color_usage", consumableCoverage.FaxBlackColorUsage),
                dbController.CreateParameter("fax_black_monochrome_avg", consumableCoverage.FaxBlackMonochromeAvg),
                dbController.CreateParameter("fax_black_monochrome_usage", consumableCoverage.FaxBlackMonochromeUsage),
                dbController.CreateParameter("fax_cyan_avg", consumableCoverage.FaxCyanAvg),
                dbController.CreateParameter("fax_cyan_usage", consumableCoverage.FaxCyanUsage),
                dbController.CreateParameter("fax_magenta_avg", consumableCoverage.FaxMagentaAvg),
                dbController.CreateParameter("fax_magenta_usage", consumableCoverage.FaxMagentaUsage),
                dbController.CreateParameter("fax_yellow_avg", consumableCoverage.FaxYellowAvg),
                dbController.CreateParameter("fax_yellow_usage", consumableCoverage.FaxYellowUsage),
                dbController.CreateParameter("max_capacity_black", consumableCoverage.MaxCapacityBlack),
                dbController.CreateParameter("max_capacity_cyan", consumableCoverage.MaxCapacityCyan),
                dbController.CreateParameter("max_capacity_yellow", consumableCoverage.MaxCapacityYellow),
                dbController.CreateParameter("max_capacity_magenta", consumableCoverage.MaxCapacityMagenta),
            };
        }

        /// <summary>
        /// Gateway toner insert: the plain toner levels with device_id, then the coverage values.
        /// TonersGateway is accepted where Toners is expected, so both sets read from the same
        /// object.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertTonersGatewayParams(IDbController dbController,
                                                                      string deviceId,
                                                                      TonersGateway toners, DateTime? lastUpdate = null)
        {            
            var additional = CreateInsertDeviceTonersParams(dbController, deviceId, toners);            
            var result = CreateTonersGatewayParams(dbController, toners, lastUpdate);

            // Union removes elements that compare equal rather than simply concatenating. Neither
            // set repeats a parameter name from the other, so the result is expected to contain
            // both lists in full, with the levels first.
            return additional.Union(result).ToArray();
        }

        /// <summary>
        /// Updates toner levels by row id rather than by device id. The id is bound first here,
        /// while the counter update builders append it last.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateTonersParams(IDbController dbController,
                                                                    int id,
                                                                    Toners toners)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("id", id),
                dbController.CreateParameter("toner_level_black", toners.Black),
                dbController.CreateParameter("toner_level_black2", toners.Black2),
                dbController.CreateParameter("toner_level_cyan", toners.Cyan),
                dbController.CreateParameter("toner_level_cyan2", toners.Cyan2),
                dbController.CreateParameter("toner_level_yellow", toners.Yellow),
                dbController.CreateParameter("toner_level_yellow2", toners.Yellow2),
                dbController.CreateParameter("toner_level_magenta",toners.Magenta),
                dbController.CreateParameter("toner_level_magenta2", toners.Magenta2),
                dbController.CreateParameter("toner_level_waste",toners.Waste),
                dbController.CreateParameter("added_time", toners.Added),
            };
        }

        /// <summary>
        /// Gateway toner update: the id-keyed level update plus the coverage values. lastUpdate is
        /// not passed, so value_updated is taken from toners.Added.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateTonersGatewayParams(IDbController dbController, int id,
                                                                                    TonersGateway toners)
        {
            var result = CreateUpdateTonersParams(dbController, id, toners);
            var tonerParams = CreateTonersGatewayParams(dbController, toners);

            // As in the insert variant, Union joins two sets whose parameter names do not overlap,
            // keeping the level parameters before the coverage ones.
            return result.Union(tonerParams).ToArray();
        }

        /// <summary>
        /// A set that holds only the row id, for statements that address a row by its id.
        /// </summary>
        internal static IDbDataParameter[] UpdateByIdParams(IDbController dbController, int id) =>
            new IDbDataParameter[] { dbController.CreateParameter("id", id) };

        /// <summary>
        /// Turns a named range into a day count for the days_shift parameter. For example,
        /// ThreeMonths binds 90, so the statement can look back 90 days from its own reference
        /// date.
        /// </summary>
        internal static IDbDataParameter[] CreateTonersSpecificPeriodParams(IDbController dbController, string deviceId, DataRange range)
        {
            // GetDaysNumber throws for ranges it does not list, so an unsupported range fails here
            // before any parameter exists.
            int days = GetDaysNumber(range);

            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("days_shift", days)
            };
        }

        internal static IDbDataParameterForList CreateSelectDevicesParams(IDbController dbController, string[] deviceIds,
            string query)
        {
            return CreateListParams(dbController, deviceIds, "@deviceIds", query, null);
        }

        /// <summary>
        /// Device-id list filter combined with one fixed type parameter. The ids are materialised
        /// with ToArray before they are expanded.
        /// </summary>
        internal static IDbDataParameterForList CreateSelectFunctionsByTypeParams(IDbController dbController,
                                                                                  IEnumerable<string> deviceIds,
                                                                                  OptionalFunctionType type,
                                                                                  string query)
        {
            var parameters = CreateFunctionsTypeParams(dbController, type);

            return CreateListParams(dbController, deviceIds.ToArray(), "@deviceIds", query, parameters);
        }

        /// <summary>
        /// Reused as the fixed part of CreateSelectFunctionsByTypeParams; the enum is bound without
        /// a cast.
        /// </summary>
        internal static IDbDataParameter[] CreateFunctionsTypeParams(IDbController dbController, OptionalFunctionType type)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("type", type)
            };
        }

        internal static IDbDataParameterForList CreateSelectSerialNumbersParams(IDbController dbController, string[] serialNumbers,
            string query)
        {
            return CreateListParams(dbController, serialNumbers, "@serialNumbers", query, null);
        }

        /// <summary>
        /// Binds the state of one optional function: type, status, licence type, remaining counts,
        /// expiration date, whether activation needs a key, and whether trial activation is
        /// supported.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertUpdateOptionalFunctionParams(IDbController dbController,
                                                                             string deviceId,
                                                                             OptionalFunction optionalFunction)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("type", optionalFunction.Type),
                dbController.CreateParameter("status", optionalFunction.Status),
                dbController.CreateParameter("license_type", optionalFunction.LicenseType),
                dbController.CreateParameter("remaining_counts", optionalFunction.RemainingCounts),
                dbController.CreateParameter("expiration_date", optionalFunction.ExpirationDate),
                dbController.CreateParameter("is_key_required", optionalFunction.IsKeyRequiredForActivation),
                dbController.CreateParameter("is_trial_activation_supported", optionalFunction.IsTrialActivationSupported)
            };
        }

        /// <summary>
        /// Binds a panel message text for one device; the message is bound as given, with no null
        /// replacement.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertPanelMessageParams(IDbController dbController, string deviceId, string panelMessage) =>
            new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("panel_message", panelMessage)
            };

        /// <summary>
        /// Shares one list expansion for delete and include statements, which differ only in the
        /// query text the caller passes.
        /// </summary>
        internal static IDbDataParameterForList CreateDeleteOrIncludeDevicesParams(IDbController dbController, IEnumerable<string> deviceIds, 
            string query) => 
            CreateListParams(dbController, deviceIds.ToArray(), "@deviceIds", query, null);

        /// <summary>
        /// Firebird variant of the same list. CreateListParamsFirebird takes the column type
        /// declaration VARCHAR(64) where the generic helper takes additional parameters, so the ids
        /// are declared with that type in the generated SQL.
        /// </summary>
        internal static IDbDataParameterForList CreateDeleteOrIncludeDevicesParamsFirebird(IDbController dbController, IEnumerable<string> deviceIds, 
            string query) => 
            CreateListParamsFirebird(dbController, deviceIds.ToArray(), "@deviceIds", query, "VARCHAR(64)");

        /// <summary>
        /// Sets the registration flag and the server URL together. The status here is a
        /// non-nullable bool, unlike the nullable flag in CreateUpdateStatusesParams.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceManagementStatusParams(IDbController dbController,
            string deviceId, bool status, string serverUrl)
        {
            return new IDbDataParameter[] 
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("registered_to_dordalix", status),
                dbController.CreateParameter("server_url", serverUrl)
            };
        }

        /// <summary>
        /// Updates only the server URL, leaving the registration flag to other statements.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceServerUrlParams(IDbController dbController, string deviceId,
            string serverUrl)
        {
            return new IDbDataParameter[] 
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("server_url", serverUrl)
            };
        }

        /// <summary>
        /// One toner prediction row. The names emptyDate, lowDate, pagesToEmpty and addedTime are
        /// camel case and must appear that way in the statement.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertTonerPredictionInfo(IDbController dbController, string deviceId,
            DeviceTonerPrediction tonerPrediction)
        {
            return new IDbDataParameter[] 
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("color", tonerPrediction.TonerColor),
                dbController.CreateParameter("level", tonerPrediction.TonerLevel),
                dbController.CreateParameter("emptyDate", tonerPrediction.DateOfEmpty),
                dbController.CreateParameter("lowDate", tonerPrediction.DateOfLow),
                dbController.CreateParameter("pagesToEmpty", tonerPrediction.PagesToEmpty),
                dbController.CreateParameter("addedTime", tonerPrediction.AddedTime)
            };
        }

        internal static IDbDataParameterForList CreateUpdateTimePredictionInfo(IDbController dbController, IEnumerable<int> ids, string query)
        {
            return CreateListParams(dbController, ids.Select(id => (object)id).ToArray(), "@ids", query, null);
        }

        /// <summary>
        /// The operation status is cast to int and both names are camel case (deviceId,
        /// operationStatus), unlike the device_id used by most builders.
        /// </summary>
        internal static IDbDataParameter[] CreateOperationsDbParams(IDbController dbController, string deviceId, OperationStatus status)
        {
            return new IDbDataParameter[] 
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("operationStatus", (int)status)
            };
        }

        /// <summary>
        /// Flattens a device's network information into one row: Ethernet mode, IPv4, IPv6,
        /// wireless LAN, Wi-Fi Direct and interface type. Every sub-object is read with ?., so a
        /// missing IpV4, IpV6, WirelessInfo or WiFiInfo block turns all of its columns into null
        /// parameter values. deviceNetInfo itself must not be null, because EthernetMode is read
        /// from it directly. The stateless address list and its prefix lengths are joined with
        /// commas, so ["a", "b"] becomes "a,b".
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceNetworkInfoDbParams(IDbController dbController, string deviceId,
            VELRITIX.Utility.DomainModel.Device.NetworkInfo deviceNetInfo) =>
            new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),

                dbController.CreateParameter("ethernet_mode", deviceNetInfo.EthernetMode),

                dbController.CreateParameter("ipv4_is_used", deviceNetInfo.IpV4?.IsUsed),
                dbController.CreateParameter("ipv4_dhcp", deviceNetInfo.IpV4?.Dhcp),
                dbController.CreateParameter("ipv4_auto_ip", deviceNetInfo.IpV4?.AutoIp),
                dbController.CreateParameter("ipv4_ip_address", deviceNetInfo.IpV4?.IpAddress),
                dbController.CreateParameter("ipv4_subnet_mask", deviceNetInfo.IpV4?.SubnetMask),
                dbController.CreateParameter("ipv4_default_gateway", deviceNetInfo.IpV4?.DefaultGateway),
                dbController.CreateParameter("ipv4_domain_name", deviceNetInfo.IpV4?.DomainName),
                dbController.CreateParameter("ipv4_primary_dns", deviceNetInfo.IpV4?.PrimaryDnsServer),
                dbController.CreateParameter("ipv4_secondary_dns", deviceNetInfo.IpV4?.SecondaryDnsServer),

                dbController.CreateParameter("ipv6_is_used", deviceNetInfo.IpV6?.IsUsed),
                dbController.CreateParameter("ipv6_ra", deviceNetInfo.IpV6?.Ra),
                dbController.CreateParameter("ipv6_dhcp", deviceNetInfo.IpV6?.Dhcp),
                dbController.CreateParameter("ipv6_manual_ip", deviceNetInfo.IpV6?.ManualIpAddress),
                dbController.CreateParameter("ipv6_manual_ip_pref_length", deviceNetInfo.IpV6?.ManualIpAddressPrefixLength),
                dbController.CreateParameter("ipv6_linklocal_ip", deviceNetInfo.IpV6?.LinkLocalIpAddress),
                dbController.CreateParameter("ipv6_stateless_ip", deviceNetInfo.IpV6?.StatelessIpAddress != null ? string.Join(",",
                                                                  deviceNetInfo.IpV6.StatelessIpAddress) : null),
                dbController.CreateParameter("ipv6_stateless_ip_pref_length", deviceNetInfo.IpV6?.StatelessIpAddressPrefixLength != null ?
                                                                              string.Join(",", deviceNetInfo.IpV6?.StatelessIpAddressPrefixLength) : null),
                dbController.CreateParameter("ipv6_stateful_ip", deviceNetInfo.IpV6?.StatefulIpAddress),
                dbController.CreateParameter("ipv6_stateful_ip_pref_length", deviceNetInfo.IpV6?.StatefulIpAddressPrefixLength),
                dbController.CreateParameter("ipv6_default_gateway", deviceNetInfo.IpV6?.DefaultGateway),
                dbController.CreateParameter("ipv6_domain_name", deviceNetInfo.IpV6?.DomainName),
                dbController.CreateParameter("ipv6_primary_dns", deviceNetInfo.IpV6?.PrimaryDnsServer),
                dbController.CreateParameter("ipv6_secondary_dns", deviceNetInfo.IpV6?.SecondaryDnsServer),

                dbController.CreateParameter("wireless_mode", deviceNetInfo.WirelessInfo?.WirelessLanMode),
                dbController.CreateParameter("wireless_connection_status", deviceNetInfo.WirelessInfo?.ConnectionStatus),
                dbController.CreateParameter("wireless_ssid", deviceNetInfo.WirelessInfo?.Ssid),
                dbController.CreateParameter("wireless_security", deviceNetInfo.WirelessInfo?.Security),
                dbController.CreateParameter("wireless_channel", deviceNetInfo.WirelessInfo?.Channel),
                dbController.CreateParameter("wireless_rssi", deviceNetInfo.WirelessInfo?.Rssi),

                dbController.CreateParameter("wifi_mode", deviceNetInfo.WiFiInfo?.WiFiDirectMode),
                dbController.CreateParameter("wifi_device_name", deviceNetInfo.WiFiInfo?.DeviceName),
                dbController.CreateParameter("wifi_ssid", deviceNetInfo.WiFiInfo?.Ssid),
                dbController.CreateParameter("wifi_security", deviceNetInfo.WiFiInfo?.Security),
                dbController.CreateParameter("wifi_pre_shared_key", deviceNetInfo.WiFiInfo?.PreSharedKey),
                dbController.CreateParameter("wifi_channel", deviceNetInfo.WiFiInfo?.Channel),

                dbController.CreateParameter("interface_type", deviceNetInfo.NetworkInterfaceType)
            };

        /// <summary>
        /// Binds one Wi-Fi client seen by a device: its MAC address and its name.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceWiFiClientDbParams(IDbController dbController, string deviceId, WiFiClient client) =>
            new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("mac_address", client.MacAddress),
                dbController.CreateParameter("wifi_device_name", client.DeviceName)
            };

        /// <summary>
        /// Binds functional details of a device. The Fiery names are read with ?., so a device
        /// without FieryInfo yields null values for both; the HyPAS API version and application
        /// limits come straight from the properties.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceFunctionalityDbParams(IDbController dbController,
                                                                             string deviceId,
                                                                             GeneralDeviceExtractionProperties properties) =>
            new IDbDataParameter[] 
            {
                    dbController.CreateParameter("device_id", deviceId),
                    dbController.CreateParameter("fiery_name", properties.FieryInfo?.Name),
                    dbController.CreateParameter("fiery_absolute_name", properties.FieryInfo?.AbsoluteName),
                    dbController.CreateParameter("hypas_api_version", properties.HyPasApiVersion),
                    dbController.CreateParameter("hypas_max_apps", properties.MaxHyPasApps),
                    dbController.CreateParameter("hypas_max_apps_for_mobile", properties.MaxHyPasAppsForMobile)
            };

        /// <summary>
        /// The policy-manager function arrives as a plain int and is bound unchanged, one row per
        /// function type.
        /// </summary>
        internal static IDbDataParameter[] CreateDevicePolicyManagerFunctionDbParams(IDbController dbController,
                                                                                     string deviceId,
                                                                                     int policyManagerFunctionType) =>
            new IDbDataParameter[] 
            {
                    dbController.CreateParameter("device_id", deviceId),
                    dbController.CreateParameter("function_type", policyManagerFunctionType)
            };

        /// <summary>
        /// Binds one emulation entry of a device by its name and number.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceEmulationInfoDbParams(IDbController dbController,
                                                                             string deviceId,
                                                                             EmulationInfo emulationInfo) =>
            new IDbDataParameter[] 
            {
                    dbController.CreateParameter("device_id", deviceId),
                    dbController.CreateParameter("name", emulationInfo.Name),
                    dbController.CreateParameter("emulation_number", emulationInfo.EmulationNumber)
            };

        /// <summary>
        /// Binds the serial number of one installed option together with its type.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceOptionSerialNumberDbParams(IDbController dbController, string deviceId,
                                                                                  OptionSnInfo optionSnInfo) =>
            new IDbDataParameter[] 
            {
                    dbController.CreateParameter("device_id", deviceId),
                    dbController.CreateParameter("type", optionSnInfo.Type),
                    dbController.CreateParameter("serial_number", optionSnInfo.SerialNumber)
            };

        /// <summary>
        /// The remote-maintenance feature is a plain int bound as is, one row per feature.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceRemoteMaintenanceFeatureDbParams(IDbController dbController,
                                                                                        string deviceId,
                                                                                        int remoteMaintenanceFeature) =>
            new IDbDataParameter[] 
            {
                    dbController.CreateParameter("device_id", deviceId),
                    dbController.CreateParameter("feature_type", remoteMaintenanceFeature)
            };

        /// <summary>
        /// The USB device type is a plain int, one row per type.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceUsbDevicesDbParams(IDbController dbController,
                                                                          string deviceId,
                                                                          int usbDevice) =>
            new IDbDataParameter[] 
            {
                    dbController.CreateParameter("device_id", deviceId),
                    dbController.CreateParameter("usb_device_type", usbDevice)
            };

        /// <summary>
        /// Binds a default unit's type and serial number for one device.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceDefaultUnitDbParams(IDbController dbController,
                                                                           string deviceId,
                                                                           DefaultUnit defaultUnit) =>
            new IDbDataParameter[] 
            {
                    dbController.CreateParameter("device_id", deviceId),
                    dbController.CreateParameter("unit_type", defaultUnit.DefaultUnitType),
                    dbController.CreateParameter("serial_number", defaultUnit.SerialNumber),
            };

        /// <summary>
        /// Updates the domain name of one device interface, keyed by the device id and the IP
        /// address.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceDomainNameParameters(IDbController dbController,
                                                                                  string deviceId,
                                                                                  string deviceIp,
                                                                                  string domainName) =>
            new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("ip_address", deviceIp),
                dbController.CreateParameter("domain_name", domainName)
            };

        /// <summary>
        /// Moves a device from its current address to a new one. Both addresses are bound as
        /// IPAddress.ToString() text, and the sortable form is derived from the new address only,
        /// so it always matches the address being written. Neither IPAddress argument may be null,
        /// since ToString is called on each.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceIpAddressParameters(IDbController dbController,
                                                                                 string deviceId,
                                                                                 IPAddress currentIpAddress,
                                                                                 IPAddress newIpAddress) =>
            new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("current_ip_address", currentIpAddress.ToString()),
                dbController.CreateParameter("ip_address", newIpAddress.ToString()),
                dbController.CreateParameter("sortable_ip", OBROVIK.Utility.Common.Common.IpHelper.GetConvertedIpAddress(newIpAddress))
            };

        /// <summary>
        /// Binds the authentication, optional-function and HyPAS support flags of a device. The
        /// authentication flag is read from the model's IsAthenticated property as spelled there.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateKslpDeviceInfo(IDbController dbController,
                                                                      string deviceId,
                                                                      DeviceModel device) =>
            new IDbDataParameter[] 
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("is_authenticated", device.IsAthenticated),
                dbController.CreateParameter("is_of_supported", device.IsOfSupported),
                dbController.CreateParameter("is_hy_pas_supported", device.IsHyPasSupported)
            };

        /// <summary>
        /// Maps each supported range to a fixed day count, treating a month as 30 days: SingleMonth
        /// 30, ThreeMonths 90, SixMonths 180 and LastYear 360 (12 × 30). OneWeek is 7. Any other
        /// value, including ranges added to the enum later, throws.
        /// </summary>
        private static int GetDaysNumber(DataRange range)
        {
            switch (range)
            {
                case DataRange.LastYear:
                    return 360;
                case DataRange.SixMonths:
                    return 180;
                case DataRange.ThreeMonths:
                    return 90;
                case DataRange.SingleMonth:
                    return 30;
                case DataRange.OneWeek:
                    return 7;
                default:
                    // The exception names the range argument, so a caller passing an unlisted enum
                    // value learns which input was rejected.
                    throw new ArgumentOutOfRangeException("range");
            }
        }

        /// <summary>
        /// Opens an offline-log entry with its reason and the current UTC time, read here, not
        /// supplied by the caller.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertDeviceOflineLog(IDbController dbController,
            string deviceId, OfflineReason reason) =>
            new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("reason", reason),
                dbController.CreateParameter("time", DateTime.UtcNow)
            };

        /// <summary>
        /// The counterpart call for an existing offline entry; it binds only the device and a fresh
        /// UTC time.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateDeviceOflineLog(IDbController dbController, string deviceId) =>
           new IDbDataParameter[]
           {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("time", DateTime.UtcNow)
           };

        /// <summary>
        /// The pair's key is bound as the serial number and its value as the password, which is
        /// encrypted through Encryptor before binding.
        /// </summary>
        internal static IDbDataParameter[] CreatePasswordForDeviceParameters(IDbController dbController,
                                                                             KeyValuePair<string, string> kvp) =>
            new IDbDataParameter[]
            {
                dbController.CreateParameter("serial_number", kvp.Key),
                dbController.CreateParameter("password", Encryptor.Encrypt(kvp.Value))
            };

    }
}
