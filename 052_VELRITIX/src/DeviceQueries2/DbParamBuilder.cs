/*
 * Static helpers that turn device-management domain objects into arrays of ADO.NET parameters, one
 * method per statement shape, each creating named values through the IDbController the caller
 * passes in. Most methods map model properties one-to-one onto column names, and larger sets are
 * built by joining smaller ones; for example, gateway counters are followed by media counters and
 * then base counters. Passwords and activation keys go through one shared encryption instance
 * before they become parameter values. A few methods also change the SQL text, either through a
 * ref argument or by handing it to list helpers from the base class, so that IN clauses get one
 * placeholder per element. Nothing is cached: each call builds new parameter objects and reads the
 * UTC clock for columns such as last_seen.
 */
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using System.Net;
using OBROVIK.Utility.Common.Common;


namespace DeviceQueries2
{
    /// <summary>
    /// All members are static and the class keeps no mutable state, so methods can be called in any
    /// order. The list builders used below (CreateListParams, CreateListParamsFirebird,
    /// AddListCriteria) come from BaseDbParamsHelper. Parameter names must match the placeholders
    /// in the statements that consume them, which is why the spelling varies (device_id, deviceId,
    /// ipAddress, ip_address).
    /// </summary>
    internal class DbParamBuilder : BaseDbParamsHelper
    {
        /// <summary>
        /// One shared Rijndael-based encryptor, taken from the library's singleton Instance and
        /// used by every method here that stores a secret: activation keys, login, SNMPv3 and
        /// command-center passwords, device credentials and backup passwords. Values written
        /// through it must be decrypted with the same algorithm and key when read back.
        /// </summary>
        private static readonly IEncryption _encryption = EncryptWithRijndaelAlgorithm.Instance;

        #region Alerts

        /// <summary>
        /// Builds the parameters for an alert row that also carries counter totals, by reusing the
        /// alert detail set rather than listing those columns again.
        /// </summary>
        internal static IDbDataParameter[] AlertTotalsParams(IDbController dbController, string deviceId, DeviceAlert deviceAlert)
        {
            // Gets the 16 detail parameters, device_id through sub_summary. ToList turns the fixed
            // array into a list so the totals can be appended.
            var parameters = AlertDetailParams(dbController, deviceId, deviceAlert).ToList();

            // The three totals are appended after the detail set, giving 19 parameters. They take
            // their values from the same DeviceAlert, so the alert must already carry its counter
            // totals when this is called.
            parameters.Add(dbController.CreateParameter("total_total", deviceAlert.TotalTotal));
            parameters.Add(dbController.CreateParameter("life_count_total", deviceAlert.LifeCountTotal));
            parameters.Add(dbController.CreateParameter("color_life_count_total", deviceAlert.ColorLifeCountTotal));

            // The list is copied back into an array because every caller in this class works with
            // IDbDataParameter[].
            return parameters.ToArray();
        }

        #endregion

        #region Optional Functions

        /// <summary>
        /// Four parameters for a device license row. The activation key is encrypted before it is
        /// stored, while the device id, application id and the official-license flag are stored as
        /// given.
        /// </summary>
        internal static IDbDataParameter[] DeviceLicenseParams(IDbController dbController, string deviceId, string applicationId, string activationKey, bool isOfficialLicenseType)
        {
            // Encrypt runs while the array is built, so any exception it throws surfaces here
            // before a parameter array exists.
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("application_id", applicationId),
                dbController.CreateParameter("activation_key", _encryption.Encrypt(activationKey)),
                dbController.CreateParameter("is_official_license_type", isOfficialLicenseType),
            };
        }
        #endregion

        #region DeviceApplication
        /// <summary>
        /// Adds an optional WHERE clause to selectQuery, passed by ref, that filters on device ids,
        /// application ids or both. It returns the parameters the base-class AddListCriteria
        /// creates for each list. The caller must use the changed query together with the returned
        /// array.
        /// </summary>
        internal static IDbDataParameter[] DeviceAndApplicationFilter(IDbController dbController, IEnumerable<string> deviceIds, IEnumerable<string> appIds, ref string selectQuery)
        {
            var parameters = new List<IDbDataParameter>();

            // Null and empty lists are treated alike. If neither list has elements, the query is
            // left untouched and an empty array comes back, so the statement runs unfiltered.
            if ((deviceIds != null && deviceIds.Count() > 0) || (appIds != null && appIds.Count() > 0))
            {
                // The keyword is added once, before either criterion. Its surrounding spaces are
                // what the EndsWith check below looks for.
                selectQuery += " WHERE ";

                if (deviceIds != null && deviceIds.Count() > 0)
                {
                    // AddListCriteria appends the device_id condition to selectQuery through the
                    // ref argument and returns the matching parameters, which are collected in
                    // order.
                    parameters.AddRange(AddListCriteria(dbController, deviceIds, "device_id", ref selectQuery));
                }

                if (appIds != null && appIds.Count() > 0)
                {
                    // This step checks the text itself. If device criteria were appended, the
                    // query no longer ends with " WHERE ", so " AND " joins the two conditions. If
                    // only application ids were given, the condition follows WHERE directly.
                    // Example: both lists non-empty gives "... WHERE <device condition> AND
                    // <application condition>".
                    if (!selectQuery.EndsWith(" WHERE "))
                    {
                        selectQuery += " AND ";
                    }

                    // The application condition is appended the same way, and its parameters
                    // follow the device parameters in the returned array.
                    parameters.AddRange(AddListCriteria(dbController, appIds, "application_id", ref selectQuery));
                }
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Replaces selectQuery with the incoming text plus a WHERE clause that restricts both
        /// device_id and type to the given lists, using one named placeholder per element. Both
        /// lists need at least one entry, because the trailing comma is removed by shortening each
        /// builder by one.
        /// </summary>
        internal static IDbDataParameter[] OptionalFunctionFilter(IDbController dbController, string[] deviceIds, IEnumerable<OptionalFunctionType> functionType, ref string selectQuery)
        {
            var parameters = new List<IDbDataParameter>();

            var typeBuilder = new StringBuilder();

            // The loop enumerates functionType once, adding one parameter per enum value and
            // collecting its name for the type IN list.
            foreach (OptionalFunctionType type in functionType)
            {
                // The placeholder is "@" plus the enum value's ToString, so it carries the member
                // name, and it also serves as the parameter name.
                var name = $"@{type}";
                // The value is the enum itself; how it is stored is up to the controller's
                // CreateParameter.
                var parameter = dbController.CreateParameter(name, type);
                parameters.Add(parameter);
                // Every name is followed by a comma, and the last one is removed below.
                typeBuilder.AppendFormat("{0},", name);
            }
            var idBuilder = new StringBuilder();

            // The loop runs from 0 to Count()-1, covering every array element once. A null
            // deviceIds throws in Count() before any parameter for it is made.
            for (int index = 0; index <= deviceIds.Count() - 1; index++)
            {
                // Placeholders are numbered by position. Example: ids "d1" and "d2" give
                // @0_device_id and @1_device_id, each bound to its id.
                var name = $"@{index}_device_id";
                var parameter = dbController.CreateParameter(name, deviceIds[index]);
                parameters.Add(parameter);
                idBuilder.AppendFormat("{0},", name);
            }

            // Shortening by one removes the trailing comma. With an empty list the builder is
            // already empty, and setting Length to -1 throws ArgumentOutOfRangeException.
            typeBuilder.Length--;
            idBuilder.Length--;
            // Argument {2} is the original query, so the clause is appended to it. Example: query
            // Q, ids d1 and d2 give "Q WHERE "device_id" IN (@0_device_id,@1_device_id) AND "type"
            // IN (...)" with the type placeholders inside the second list. The column names are
            // double-quoted.
            selectQuery = string.Format("{2} WHERE \"device_id\" IN ({0}) AND \"type\" IN ({1})", idBuilder.ToString(), typeBuilder.ToString(), selectQuery);
            return parameters.ToArray();
        }

        /// <summary>
        /// Three parameters for storing an activation of one optional function on one device. The
        /// key is encrypted with the shared encryptor before it becomes the activation_key value.
        /// </summary>
        internal static IDbDataParameter[] OptionalFunctionActivationParams(IDbController dbController, string deviceId, OptionalFunctionType type, string key)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("type", type),
                dbController.CreateParameter("activation_key", _encryption.Encrypt(key))
            };
        }
        #endregion

        #region Alerts

        /// <summary>
        /// A single device_id parameter for statements keyed only by device.
        /// </summary>
        internal static IDbDataParameter[] DeviceIdParams(IDbController dbController, string deviceId)
        {
            return new[] { dbController.CreateParameter("device_id", deviceId) };
        }

		/// <summary>
		/// A single parameter named ipAddress, camel-cased to match the statements that look
		/// devices up by address, unlike the ip_address name used elsewhere.
		/// </summary>
		internal static IDbDataParameter[] IpAddressParams(IDbController dbController, string ipAddress)
        {
            return new[] { dbController.CreateParameter("ipAddress", ipAddress) };
        }

        /// <summary>
        /// Device id plus the time of the last posting, passed as given with no UTC conversion.
        /// </summary>
        internal static IDbDataParameter[] LastPostingTimeParams(IDbController dbController, string deviceId, DateTime lastPostingTime)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("last_posting_time", lastPostingTime),
            };
        }

        /// <summary>
        /// Device id plus a day value for per-day queries, passed as given. Any truncation to the
        /// date happens in the statement, not here.
        /// </summary>
        internal static IDbDataParameter[] ForDayParams(IDbController dbController, string deviceId, DateTime forDay)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("for_day", forDay)
            };
        }
        #endregion

        #region DeviceSysDescription
        /// <summary>
        /// Device id plus a tag string. No null substitution is done here, so a null tag reaches
        /// the controller as null.
        /// </summary>
        internal static IDbDataParameter[] DeviceTagParams(IDbController dbController, string deviceId, string tag)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("tag", tag)
            };
        }

        /// <summary>
        /// Device id plus the system description. A null description becomes an empty string, so
        /// the column receives "" rather than null.
        /// </summary>
        internal static IDbDataParameter[] SysDescriptionParams(IDbController dbController, string deviceId, string sysDescription)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("sys_description", sysDescription ?? string.Empty)
            };
        }
        #endregion

        #region Device

        internal static IDbDataParameterForList DeviceIpListParams(IDbController dbController, string[] ipAddresses, string selectQuery)
        {
            // The returned IDbDataParameterForList comes from CreateListParams, which receives
            // selectQuery here; use the result from it, not the original query string.
            return CreateListParams(dbController, ipAddresses, "@ipAddresses", selectQuery, null);
        }

        /// <summary>
        /// Combines a discovery time with a device id list, so a statement can filter on both. The
        /// time is the fixed parameter that is handed over alongside the list.
        /// </summary>
        internal static IDbDataParameterForList DiscoveredOnListParams(IDbController dbController, string[] deviceIds, DateTime discoveredOn, string selectQuery)
        {
            var firstParams = new IDbDataParameter[]
            {
                dbController.CreateParameter("discoveredOn", discoveredOn.ToUniversalTime()),
            };

            // The device ids go under the placeholder @deviceIds, with the discoveredOn parameter
            // passed as the fixed set.
            return CreateListParams(dbController, deviceIds, "@deviceIds", selectQuery, firstParams);
        }
        /// <summary>
        /// The same UTC-converted discovery time as above, without a device list.
        /// </summary>
        internal static IDbDataParameter[] DiscoveredOnParams(IDbController dbController, DateTime discoveredOn)
        {
            return new[] { dbController.CreateParameter("discoveredOn", discoveredOn.ToUniversalTime()) };
        }

        /// <summary>
        /// Address plus status for statements that find the device by IP. The address uses the
        /// ipAddress spelling, as in IpAddressParams.
        /// </summary>
        internal static IDbDataParameter[] IpStatusParams(IDbController dbController, string ipAddress, DeviceStatus status)
        {
            return new[]
            {
                dbController.CreateParameter("ipAddress", ipAddress),
                dbController.CreateParameter("status", status)
            };
        }

        /// <summary>
        /// Device id plus a DeviceStatus value, passed as the enum itself rather than cast to int.
        /// </summary>
        internal static IDbDataParameter[] DeviceStatusParams(IDbController dbController, string deviceId, DeviceStatus status)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("status", status)
            };
        }

        /// <summary>
        /// Device id plus the authentication mode, passed as the enum.
        /// </summary>
        internal static IDbDataParameter[] AuthenticateModeParams(IDbController dbController, string deviceId, AuthenticateMode mode)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("authenticate_mode", mode)
            };
        }

        /// <summary>
        /// Status plus a nullable registration flag. When registered is null, the
        /// registered_to_dordalix parameter carries null; the statement decides whether that clears
        /// or keeps the column.
        /// </summary>
        internal static IDbDataParameter[] DeviceStatusRegistrationParams(IDbController dbController, string deviceId, DeviceStatus status, bool? registered)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("status", status),
                dbController.CreateParameter("registered_to_dordalix", registered)
            };
        }

        /// <summary>
        /// The identity and network columns of a device, a smaller set than DeviceDetailParams with
        /// no timestamps and no capability flags.
        /// </summary>
        internal static IDbDataParameter[] DeviceModelParams(IDbController dbController, DeviceModel device)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", device.DeviceId),
                dbController.CreateParameter("ip_address", device.IpAddress),
                dbController.CreateParameter("host_name", device.HostName),
                dbController.CreateParameter("mac_address", device.MACAddress),
                dbController.CreateParameter("sys_description", device.Description),
                dbController.CreateParameter("sys_location", device.Location),
                dbController.CreateParameter("sortable_ip", device.SortableIpAddress),
                dbController.CreateParameter("nic_firmware", device.Firmware?.NicFirmware),
            };
        }

        /// <summary>
        /// Connection settings for a device at one address: the 20 ConnectionParams values followed
        /// by device_id and ip_address, 22 parameters in all.
        /// </summary>
        internal static IDbDataParameter[] DeviceConnectionIpParams(IDbController dbController, string deviceId, string ipAddress, DeviceConnectionParams model)
        {
            // ConnectionParams supplies the shared column set, so inserts and updates of
            // connection rows cannot drift apart in their names.
            var parameters = ConnectionParams(dbController, model).ToList();
            parameters.Add(dbController.CreateParameter("device_id", deviceId));
            parameters.Add(dbController.CreateParameter("ip_address", ipAddress));
            return parameters.ToArray();
        }

        /// <summary>
        /// Maps one DeviceConnectionParams onto 20 connection columns. Enum settings (login type,
        /// SNMPv3 authentication method and encryption type) are cast to int. The login, SNMPv3,
        /// privacy and command-center passwords are encrypted. Community strings, user names and
        /// the context name are stored as given.
        /// </summary>
        internal static IDbDataParameter[] ConnectionParams(IDbController dbController, DeviceConnectionParams model)
        {
            return new[]
            {
                dbController.CreateParameter("tcp_ip_port", model.TcpPort),
                dbController.CreateParameter("snmp_timeout", model.SnmpTimeout),
                dbController.CreateParameter("snmp_retries", model.SnmpRetries),
                dbController.CreateParameter("use_snmpv1_v2", model.IsUseSnmpv1v2),
                dbController.CreateParameter("use_snmpv3", model.IsUseSnmpv3),
                dbController.CreateParameter("is_use_ssl", model.IsUseSSL),
                dbController.CreateParameter("login_type", (int)model.AuthenticationType),
                dbController.CreateParameter("read_community", model.ReadCommunity),
                dbController.CreateParameter("write_community", model.WriteCommunity),
                dbController.CreateParameter("username", model.LoginUserName),
                dbController.CreateParameter("password", _encryption.Encrypt(model.LoginPassword)),
                dbController.CreateParameter("v3_username", model.SnmpV3UserName),
                dbController.CreateParameter("v3_password", _encryption.Encrypt(model.SnmpV3Password)),
                dbController.CreateParameter("v3_privacy_password", _encryption.Encrypt(model.SnmpV3PrivacyPassword)),
                dbController.CreateParameter("v3_authentication", model.SnmpV3Authentycation),
                dbController.CreateParameter("v3_authentication_method", (int)model.SnmpV3AuthentycationMethod),
                dbController.CreateParameter("v3_is_encription", model.SnmpV3IsEncryption),
                dbController.CreateParameter("v3_encription_type", (int)model.SnmpV3EncryptionType),
                dbController.CreateParameter("command_center_password", _encryption.Encrypt(model.CommandCenterPassword)),
                dbController.CreateParameter("v3_context_name", model.SnmpV3ContextName)
            };
        }

        /// <summary>
        /// The same 20 columns as ConnectionParams, taken from an UpdateDeviceConnectionParams,
        /// preceded by deviceIds. deviceIds is a single string, so a statement that targets several
        /// devices must receive them already combined in whatever form that statement expects.
        /// </summary>
        internal static IDbDataParameter[] UpdateConnectionParams(IDbController dbController, string deviceIds, UpdateDeviceConnectionParams model)
        {
            return new[]
            {
                dbController.CreateParameter("deviceIds", deviceIds),
                dbController.CreateParameter("tcp_ip_port", model.TcpPort),
                dbController.CreateParameter("snmp_timeout", model.SnmpTimeout),
                dbController.CreateParameter("snmp_retries", model.SnmpRetries),
                dbController.CreateParameter("use_snmpv1_v2", model.IsUseSnmpv1v2),
                dbController.CreateParameter("use_snmpv3", model.IsUseSnmpv3),
                dbController.CreateParameter("is_use_ssl", model.IsUseSSL),
                dbController.CreateParameter("login_type", (int)model.AuthenticationType),
                dbController.CreateParameter("read_community", model.ReadCommunity),
                dbController.CreateParameter("write_community", model.WriteCommunity),
                dbController.CreateParameter("username", model.LoginUserName),
                dbController.CreateParameter("password", _encryption.Encrypt(model.LoginPassword)),
                dbController.CreateParameter("v3_username", model.SnmpV3UserName),
                dbController.CreateParameter("v3_password", _encryption.Encrypt(model.SnmpV3Password)),
                dbController.CreateParameter("v3_privacy_password", _encryption.Encrypt(model.SnmpV3PrivacyPassword)),
                dbController.CreateParameter("v3_authentication", model.SnmpV3Authentycation),
                dbController.CreateParameter("v3_authentication_method", (int)model.SnmpV3AuthentycationMethod),
                dbController.CreateParameter("v3_is_encription", model.SnmpV3IsEncryption),
                dbController.CreateParameter("v3_encription_type", (int)model.SnmpV3EncryptionType),
                dbController.CreateParameter("command_center_password", _encryption.Encrypt(model.CommandCenterPassword)),
                dbController.CreateParameter("v3_context_name", model.SnmpV3ContextName)
            };
        }

        internal static IDbDataParameterForList DeviceConnectionListParams(IDbController dbController, IEnumerable<string> deviceIds, DeviceConnectionParams model, string selectQuery)
        {
            // Built once, then shared by every device in the list.
            IDbDataParameter[] firstParams = ConnectionParams(dbController, model);

            // ToArray materialises the sequence, because the base builder takes an array. A null
            // sequence throws here.
            return CreateListParams(dbController, deviceIds.ToArray(), "@deviceIds", selectQuery, firstParams);
        }
        #endregion

        #region Network Interface Settings

        /// <summary>
        /// Network interface settings are stored as connection parameters plus device_id and the
        /// interface's own ip_address. NetworkInterfaceSettings is accepted wherever
        /// ConnectionParams expects a DeviceConnectionParams.
        /// </summary>
        internal static IDbDataParameter[] NetworkInterfaceParams(IDbController dbController, string deviceId, NetworkInterfaceSettings networkInterface)
        {
            // Reuses the 20-column connection mapping, including its password encryption, so the
            // interface row and the device row hold secrets in the same form.
            var parameters = ConnectionParams(dbController, networkInterface).ToList();

            parameters.Add(dbController.CreateParameter("device_id", deviceId));
            parameters.Add(dbController.CreateParameter("ip_address", networkInterface.IpAddress));

            return parameters.ToArray();
        }

        /// <summary>
        /// Device id, address and the flag that blocks automatic NIC changes for that device.
        /// </summary>
        internal static IDbDataParameter[] ProhibitAutoNicParams(IDbController dbController, string deviceId, string ipAddress, bool prohibitAutoNIC)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("ip_address", ipAddress),
                dbController.CreateParameter("prohibit_auto_nic_change", prohibitAutoNIC),
            };
        }

        #endregion

        #region DeviceContactInfo

        /// <summary>
        /// Credentials for a device at one address. Only the password is encrypted; the user name
        /// is stored as given.
        /// </summary>
        internal static IDbDataParameter[] DeviceCredentialParams(IDbController dbController, string deviceId, string ipAddress, string username, string password)
        {
            return new[]
            {
                dbController.CreateParameter("device_id",deviceId),
                dbController.CreateParameter("ip_address",ipAddress),
                dbController.CreateParameter("username",username),
                dbController.CreateParameter("password",_encryption.Encrypt(password))
            };
        }

		#endregion

		#region Device

		/// <summary>
		/// The full column set for saving a discovered device. Both discovered_on and last_seen
		/// read DateTime.UtcNow separately, so the two values can differ by a few ticks.
		/// nic_firmware is null when the device has no Firmware object.
		/// </summary>
		internal static IDbDataParameter[] DeviceDetailParams(IDbController dbController, DeviceModel device)
        {
            return new[]
            {
                dbController.CreateParameter("serial_number", device.SerialNumber),
                dbController.CreateParameter("device_id", device.DeviceId),
                dbController.CreateParameter("status", device.Status),
                dbController.CreateParameter("model_name", device.ModelName),
                dbController.CreateParameter("base_model_name", device.BaseModelName),
                dbController.CreateParameter("ip_address", device.IpAddress),
                dbController.CreateParameter("subnet_mask", device.SubnetMask),
                dbController.CreateParameter("host_name", device.HostName),
                dbController.CreateParameter("mac_address", device.MACAddress),
                dbController.CreateParameter("sys_description", device.Description),
                dbController.CreateParameter("discovered_on", DateTime.UtcNow),
                dbController.CreateParameter("brand_name", device.BrandName),
                dbController.CreateParameter("oem_brand_name", device.OemBrandName),
                dbController.CreateParameter("sys_location", device.Location),
                dbController.CreateParameter("print_speed", device.PrintSpeed),
                dbController.CreateParameter("sortable_ip", device.SortableIpAddress),
                dbController.CreateParameter("authenticate_mode", device.AuthenticationMode),
                dbController.CreateParameter("support_hdd_ssd", device.IsHddSsdSupported),
                dbController.CreateParameter("support_fax", device.IsFaxSupported),
                dbController.CreateParameter("is_optional_hdd_installed", device.IsOptionalHddInstalled),
                dbController.CreateParameter("is_scan_extension_activated", device.IsScanExtensionActivated),
                dbController.CreateParameter("is_pdf_searchable", device.IsPdfSearchable),
                dbController.CreateParameter("registered_to_dordalix", device.RegistrationStatus),
                dbController.CreateParameter("server_url", device.ServerUrl),
                dbController.CreateParameter("is_local_device_agent", device.IsConnectedViaLocalDeviceAgent),
                dbController.CreateParameter("equipment_id", device.EquipmentId),
                dbController.CreateParameter("time_zone", device.TimeZone),
                dbController.CreateParameter("support_duplexer", device.IsDuplexSupported),
                dbController.CreateParameter("color_mono", device.IsColorSupported),
                dbController.CreateParameter("is_location_writable", device.IsLocationWritable),
                dbController.CreateParameter("is_asset_number_writable", device.IsAssetNumberWritable),
                dbController.CreateParameter("is_wifi_connected", device.IsWifiConnected),
                dbController.CreateParameter("last_seen", DateTime.UtcNow),
                dbController.CreateParameter("nic_firmware", device.Firmware?.NicFirmware),
                dbController.CreateParameter("support_dual_container", device.IsDualContainerSupported)
            };
        }

        /// <summary>
        /// Device id and the current UTC time, for updating last_seen without touching other
        /// columns.
        /// </summary>
        internal static IDbDataParameter[] LastSeenParams(IDbController dbController, string deviceId)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("last_seen", DateTime.UtcNow)
            };
        }

        /// <summary>
        /// Maps every firmware string of a DeviceFirmware onto its column, with ip_address last.
        /// Among them, only OptionalLanguagesFirmware goes through CreateBlobParameter.
        /// </summary>
        internal static IDbDataParameter[] FirmwareParams(IDbController dbController, string deviceId, string ipAddress, DeviceFirmware deviceFirmware)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("system_firmware", deviceFirmware.SystemFirmware),
                dbController.CreateParameter("scanner_firmware", deviceFirmware.ScannerFirmware),
                dbController.CreateParameter("fax_firmware_port1", deviceFirmware.FaxFirmwarePort1),
                dbController.CreateParameter("fax_firmware_port2", deviceFirmware.FaxFirmwarePort2),
                dbController.CreateParameter("panel_firmware", deviceFirmware.PanelFirmware),
                dbController.CreateParameter("nic_firmware", deviceFirmware.NicFirmware),
                dbController.CreateParameter("hypas_emd_firmware", deviceFirmware.HyPasFirmware),
                dbController.CreateParameter("browser_firmware", deviceFirmware.BrowserFirmware),
                dbController.CreateParameter("engine_firmware", deviceFirmware.EngineFirmware),
                dbController.CreateParameter("enhancement_package", deviceFirmware.EnhancementPackage),
                dbController.CreateParameter("color1_firmware", deviceFirmware.ColorFirmware1),
                dbController.CreateParameter("color2_firmware", deviceFirmware.ColorFirmware2),
                dbController.CreateParameter("fax_system_firmware", deviceFirmware.FaxSystemFirmware),
                dbController.CreateParameter("motor_firmware", deviceFirmware.MotorFirmware),
                dbController.CreateParameter("highvolt_firmware", deviceFirmware.HighVoltFirmware),
                dbController.CreateParameter("mailbox3000_firmware", deviceFirmware.Mailbox3000Firmware),
                dbController.CreateParameter("finisher1000_firmware", deviceFirmware.Finisher1000Firmware),
                dbController.CreateParameter("finisher3000_mainframe_firmware", deviceFirmware.Finisher3000MainframeFirmware),
                dbController.CreateParameter("feeder3000_firmware", deviceFirmware.Feeder3000Firmware),
                dbController.CreateParameter("finisher4000_booklet_firmware", deviceFirmware.Finisher4000BookletFirmware),
                dbController.CreateParameter("document_finisher_firmware", deviceFirmware.DocumentFinisherFirmware),
                dbController.CreateParameter("sleep_firmware", deviceFirmware.SleepFirmware),
                dbController.CreateParameter("panel_optional_language_fw", deviceFirmware.PanelOptionalLanguageFirmware),
                dbController.CreateBlobParameter("optional_languages_firmware", deviceFirmware.OptionalLanguagesFirmware),
                dbController.CreateParameter("panel_dictionary_firmware", deviceFirmware.PanelDictionaryFirmware),
                dbController.CreateParameter("feeder500_firmware", deviceFirmware.Feeder500Firmware),
                dbController.CreateParameter("finisher3000_middle_firmware", deviceFirmware.Finisher3000MiddleFirmware),
                dbController.CreateParameter("color_table1_for_copy_firmware", deviceFirmware.ColorTable1ForCopyFirmware),
                dbController.CreateParameter("color_table2_for_copy_firmware", deviceFirmware.ColorTable2ForCopyFirmware),
                dbController.CreateParameter("solution_firmware", deviceFirmware.SolutionFirmware),
                dbController.CreateParameter("document_processor_firmware", deviceFirmware.DocumentProcessorFirmware),
                dbController.CreateParameter("duplex_document_processor", deviceFirmware.DuplexDocumentProcessor),
                dbController.CreateParameter("feeder500_ex_firmware", deviceFirmware.Feeder500ExFirmware),
                dbController.CreateParameter("subpanel_firmware", deviceFirmware.SubPanelFirmware),
                dbController.CreateParameter("ocr_firmware", deviceFirmware.OCRFirmware),
                dbController.CreateParameter("ecm_firmware", deviceFirmware.ECMFirmware),
                dbController.CreateParameter("finisher300_inner_firmware", deviceFirmware.Finisher300InnerFirmware),
                dbController.CreateParameter("feeder_common_firmware", deviceFirmware.FeederCommonFirmware),
                dbController.CreateParameter("finisher10003000_main_firmware", deviceFirmware.Finisher10003000MainFirmware),
                dbController.CreateParameter("optional_cassette2_firmware", deviceFirmware.OptionalCassette2Firmware),
                dbController.CreateParameter("optional_cassette3_firmware", deviceFirmware.OptionalCassette3Firmware),
                dbController.CreateParameter("optional_cassette4_firmware", deviceFirmware.OptionalCassette4Firmware),
                dbController.CreateParameter("product_line_platform", deviceFirmware.ProductLinePlatform),
                dbController.CreateParameter("extension_service_platform", deviceFirmware.ExtensionServicePlatform),
                dbController.CreateParameter("common_basic_app", deviceFirmware.CommonBasicApp),
                dbController.CreateParameter("system_setting_app", deviceFirmware.SystemSettingApp),
                dbController.CreateParameter("maintenance_app", deviceFirmware.MaintenaceApp),
                dbController.CreateParameter("copy_app", deviceFirmware.CopyApp),
                dbController.CreateParameter("print_app", deviceFirmware.PrintApp),
                dbController.CreateParameter("send_app", deviceFirmware.SendApp),
                dbController.CreateParameter("box_app", deviceFirmware.BoxApp),
                dbController.CreateParameter("fax_app", deviceFirmware.FaxApp),
                dbController.CreateParameter("web_page_app", deviceFirmware.WebPageApp),
                dbController.CreateParameter("auth_app", deviceFirmware.AUTHApp),
                dbController.CreateParameter("panel_control_system_app", deviceFirmware.PanelControlSystemApp),
                dbController.CreateParameter("service_cooperation_app", deviceFirmware.ServiceCooperationApp),
                dbController.CreateParameter("card_reader_firmware", deviceFirmware.CardReaderFirmware),
                dbController.CreateParameter("card_reader_app", deviceFirmware.CardReaderApp),
                dbController.CreateParameter("package_version_info", deviceFirmware.PackageVersionInfo),
                dbController.CreateParameter("firmware_fromtable", deviceFirmware.FirmwareFromTable),
                dbController.CreateParameter("firmware_details_fromtable", deviceFirmware.FirmwareDetailsFromTable),
                dbController.CreateParameter("ip_address", ipAddress)
            };
        }

        /// <summary>
        /// One option unit of a device: category, name, type and maximum capacity, each copied from
        /// the model.
        /// </summary>
        internal static IDbDataParameter[] OptionUnitParams(IDbController dbController, string deviceId, DeviceOptionUnit optionUnit)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("unit_category", optionUnit.Category),
                dbController.CreateParameter("unit_name", optionUnit.Name),
                dbController.CreateParameter("type", optionUnit.Type),
                dbController.CreateParameter("max_capacity", optionUnit.MaxCapacity)
            };
        }

        #endregion

        #region HyPAS application

        /// <summary>
        /// One HyPAS application installed on a device, covering identity, license, trial and state
        /// columns.
        /// </summary>
        internal static IDbDataParameter[] HyPasApplicationParams(IDbController dbController, string deviceId, HyPASApplication hyPasApp)
        {
            // The category collection is flattened into one comma-separated string. Example: two
            // categories "a" and "b" become "a,b", and an empty collection becomes "".
            string category = string.Join(",", hyPasApp.Category);

            return new[]
            {
                 dbController.CreateParameter("device_id", deviceId),
                 dbController.CreateParameter("application_id", hyPasApp.Id),
                 dbController.CreateParameter("name", hyPasApp.Name),
                 dbController.CreateParameter("status", hyPasApp.Status),
                 dbController.CreateParameter("category", category),
                 dbController.CreateParameter("license", hyPasApp.LicenseType),
                 dbController.CreateParameter("license_date", hyPasApp.LicenseDate),
                 dbController.CreateParameter("type", hyPasApp.Type),
                 dbController.CreateParameter("version", hyPasApp.Version),
                 dbController.CreateParameter("remaining_trial_counts", hyPasApp.RemainingTrialCounts),
                 dbController.CreateParameter("expiration_date_of_trial", hyPasApp.TrialExpirationDate),
                 dbController.CreateParameter("application_state", hyPasApp.StateType)
             };
        }

        #endregion

        #region CommunityLocation


        /// <summary>
        /// Device location for a device at one address. A null location becomes an empty string.
        /// </summary>
        internal static IDbDataParameter[] DeviceLocationParams(IDbController dbController, string deviceId, string ipAddress, string location)
        {
            return new[]
            {
                dbController.CreateParameter("device_id",deviceId),
                dbController.CreateParameter("ip_address",ipAddress),
                dbController.CreateParameter("sys_location",location ?? string.Empty),
            };
        }

        #endregion

        #region OptionalAssetNumber

        /// <summary>
        /// Asset number for a device. A null value becomes an empty string, as with the location.
        /// </summary>
        internal static IDbDataParameter[] AssetNumberParams(IDbController dbController, string deviceId, string assetNumber)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("asset_number", assetNumber ?? string.Empty)
            };
        }
        #endregion

        #region WasteTonerBoxStatus

        /// <summary>
        /// The waste toner box status is nullable. When it is null, the parameter carries null
        /// rather than a default enum member.
        /// </summary>
        internal static IDbDataParameter[] WasteTonerParams(IDbController dbController, string deviceId, WasteTonerStatus? wasteTonerBoxStatus)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("waste_toner_box_status", wasteTonerBoxStatus)
            };
        }

        #endregion

        #region Device Consumables

        /// <summary>
        /// Toner container names and predicted exchange dates for each black, cyan, yellow and
        /// magenta slot (two of each), plus the waste container name and the time the reading was
        /// added.
        /// </summary>
        internal static IDbDataParameter[] TonerContainerParams(IDbController dbController, string deviceId, Toners consumbales)
        {
            var list = new List<IDbDataParameter>()
            {
                dbController.CreateParameter("device_id",deviceId),
                dbController.CreateParameter("toner_container_name_black",consumbales.BlackTonerName),
                dbController.CreateParameter("toner_container_name_black2",consumbales.Black2TonerName),
                dbController.CreateParameter("toner_container_name_cyan",consumbales.CyanTonerName),
                dbController.CreateParameter("toner_container_name_cyan2",consumbales.Cyan2TonerName),
                dbController.CreateParameter("toner_container_name_yellow",consumbales.YellowTonerName),
                dbController.CreateParameter("toner_container_name_yellow2",consumbales.Yellow2TonerName),
                dbController.CreateParameter("toner_container_name_magenta",consumbales.MagentaTonerName),
                dbController.CreateParameter("toner_container_name_magenta2",consumbales.Magenta2TonerName),
                dbController.CreateParameter("toner_container_name_waste",consumbales.WasteTonerName),
                dbController.CreateParameter("toner_exch_perd_black",consumbales.BlackExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_black2",consumbales.Black2ExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_cyan",consumbales.CyanExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_cyan2",consumbales.Cyan2ExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_yellow",consumbales.YellowExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_yellow2",consumbales.Yellow2ExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_magenta",consumbales.MagentaExchangePredictedDate),
                dbController.CreateParameter("toner_exch_perd_magenta2",consumbales.Magenta2ExchangePredictedDate),
                dbController.CreateParameter("added_time",consumbales.Added),
            };

            // The list initializer is only an intermediate step; the caller receives a plain
            // array.
            return list.ToArray();
        }
        #endregion

        #region GeneralDeviceProperties
        /// <summary>
        /// General properties read from a device. The list is built first and then copied to an
        /// array, as in TonerContainerParams.
        /// </summary>
        internal static IDbDataParameter[] GeneralPropertiesParams(IDbController dbController, string deviceId, GeneralDeviceExtractionProperties generalProperties)
        {
            var list = new List<IDbDataParameter>()
            {
                dbController.CreateParameter("device_id" , deviceId),
                dbController.CreateParameter("print_speed",generalProperties.PrintSpeed),
                dbController.CreateParameter("asset_number",generalProperties.AssetNumber),
                dbController.CreateParameter("authenticate_mode",generalProperties.AuthenticationMode),
                dbController.CreateParameter("equipment_id",generalProperties.EquipmentId),
                dbController.CreateParameter("import_status",VELRITIX.Utility.DomainModel.ImportMinezo.Status.None),
                dbController.CreateParameter("pnp_id",generalProperties.PnpId),
                dbController.CreateParameter("is_tdrs_device",generalProperties.IsTdrsDevice),
                dbController.CreateParameter("time_zone",generalProperties.TimeZone),
                dbController.CreateParameter("display_language",generalProperties.DisplayLanguage),
                dbController.CreateParameter("brand_name",generalProperties.BrandName),
                dbController.CreateParameter("oem_brand_name",generalProperties.OEMBrandName)
            };

            return list.ToArray();
        }

        #endregion

        #region DeviceMediaInput

        /// <summary>
        /// One media input tray: name, size, type, capacity and current level.
        /// </summary>
        internal static IDbDataParameter[] MediaInputParams(IDbController dbController, string deviceId, DeviceMediaInput mediaInput)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("media_name", mediaInput.MediaName),
                dbController.CreateParameter("media_size", mediaInput.MediaSize),
                dbController.CreateParameter("media_type", mediaInput.MediaType),
                dbController.CreateParameter("media_capacity", mediaInput.MediaCapacity),
                dbController.CreateParameter("media_level", mediaInput.MediaLevel)
            };
        }

        #endregion

        #region DeviceMaintenanceKit
        /// <summary>
        /// One maintenance kit: name, type, utilization and the current and preset counters, each
        /// copied from the MKit properties.
        /// </summary>
        internal static IDbDataParameter[] MaintenanceKitParams(IDbController dbController, string deviceId, DeviceMaintenanceKit maintenanceKit)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("maintenance_kit_name", maintenanceKit.MKitName),
                dbController.CreateParameter("maintenance_kit_type", maintenanceKit.MKitType),
                dbController.CreateParameter("maintenance_kit_utilization", maintenanceKit.MKitUtilization),
                dbController.CreateParameter("maintenance_kit_current_counter", maintenanceKit.MKitCurrentCounter),
                dbController.CreateParameter("maintenance_kit_preset_counter", maintenanceKit.MKitPresetCounter)
            };
        }
        #endregion

        #region DeviceHostName

        /// <summary>
        /// Host name for a device at one address, stored as given with no null substitution.
        /// </summary>
        internal static IDbDataParameter[] DeviceHostParams(IDbController dbController, string deviceId, string ipAddress, string hostName)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("ip_address", ipAddress),
                dbController.CreateParameter("host_name", hostName)
            };
        }
        #endregion

        #region DeviceWirelessProperties
        /// <summary>
        /// Wireless state of a device: Wi-Fi support, connection status, network name and signal
        /// strength.
        /// </summary>
        internal static IDbDataParameter[] WirelessParams(IDbController dbController, string deviceId, DeviceWirelessProperties properties)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("wifi_supported", properties.WiFiSupported),
                dbController.CreateParameter("connection_status",properties.ConnectionStatus),
                dbController.CreateParameter("network_name",properties.NetworkName),
                dbController.CreateParameter("signal_strength", properties.SignalStrength)
            };
        }
        #endregion

        #region DeviceCapability

        /// <summary>
        /// Capability flags and security values of a device. device_id comes last, after the 23
        /// capability values.
        /// </summary>
        internal static IDbDataParameter[] CapabilityParams(IDbController dbController, string deviceId, DeviceCapability deviceCapability)
        {
            return new[]
            {
                dbController.CreateParameter("color_mono", deviceCapability.IsColor),
                dbController.CreateParameter("support_duplexer", deviceCapability.IsSupportDuplex),
                dbController.CreateParameter("support_hdd_ssd", deviceCapability.IsSupportHddSsd),
                dbController.CreateParameter("support_scanner", deviceCapability.IsSupportScanner),
                dbController.CreateParameter("support_fax", deviceCapability.IsSupportFax),
                dbController.CreateParameter("support_staple", deviceCapability.IsSupportStaple),
                dbController.CreateParameter("support_punch", deviceCapability.IsSupportPunch),
                dbController.CreateParameter("support_card_reader", deviceCapability.IsSupportCardReader),
                dbController.CreateParameter("allowlisting_value", deviceCapability.AllowlistingValue),
                dbController.CreateParameter("secureboot_value", deviceCapability.SecureBootValue),
                dbController.CreateParameter("secureboot_fw_value", deviceCapability.SecureBootFWValue),
                dbController.CreateParameter("support_address_book", deviceCapability.IsSupportAddressBook),
                dbController.CreateParameter("support_document_box", deviceCapability.IsSupportDocumentBox),
                dbController.CreateParameter("support_user_list", deviceCapability.IsSupportUserList),
                dbController.CreateParameter("support_job_log", deviceCapability.IsSupportJobLog),
                dbController.CreateParameter("is_optional_hdd_installed", deviceCapability.IsOptionalHddInstalled),
                dbController.CreateParameter("is_scan_extension_activated", deviceCapability.IsScanExtensionActivated),
                dbController.CreateParameter("is_pdf_searchable", deviceCapability.IsPdfSearchable),
                dbController.CreateParameter("is_ssl_supported", deviceCapability.IsSslSupported),
                dbController.CreateParameter("is_ssl_enabled", deviceCapability.IsSslEnabled),
                dbController.CreateParameter("is_wifi_connected", deviceCapability.IsWifiConnected),
                dbController.CreateParameter("is_mfp", deviceCapability.IsMFPSupported),
                dbController.CreateParameter("support_maintenance_kit", deviceCapability.IsSupportMaintenanceKit),
                dbController.CreateParameter("device_id", deviceId)
            };
        }
        #endregion

        #region Device Counters
        /// <summary>
        /// Memory and storage sizes for a device. Names mix camelCase (totalMemory,
        /// hddSsdFreeSpace, ramDisk, deviceId) and snake_case, and each must match its placeholder
        /// in the statement exactly.
        /// </summary>
        internal static IDbDataParameter[] MemoryParams(IDbController dbController, string deviceId, DeviceMemory deviceMemory)
        {
            return new[]
            {
                dbController.CreateParameter("totalMemory", deviceMemory.TotalMemory),
                dbController.CreateParameter("total_memory_used_size", deviceMemory.TotalMemoryUsedSize),
                dbController.CreateParameter("total_memory_write_protect", deviceMemory.TotalMemoryWriteProtect),
                dbController.CreateParameter("hddSsdFreeSpace", deviceMemory.HddssdFreeSpace),
                dbController.CreateParameter("hdd_ssd_capacity", deviceMemory.HddssdCapacity),
                dbController.CreateParameter("memoryCardFreeSpace", deviceMemory.MemoryCardFreeSpace),
                dbController.CreateParameter("memory_card_capacity", deviceMemory.MemoryCardCapacity),
                dbController.CreateParameter("memory_card_used_size", deviceMemory.MemoryCardUsedSize),
                dbController.CreateParameter("memory_card_write_protect", deviceMemory.MemoryCardWriteProtect),
                dbController.CreateParameter("optionRomCapacity", deviceMemory.OperationRomCapacity),
                dbController.CreateParameter("ramDisk", deviceMemory.RamDisk),
                dbController.CreateParameter("ramDiskCapacity", deviceMemory.RamDiskCapacity),
                dbController.CreateParameter("ram_disk_used_size", deviceMemory.RamDiskUsedSize),
                dbController.CreateParameter("ram_disk_write_protect", deviceMemory.RamDiskWriteProtect),
                dbController.CreateParameter("sd_card_free_space", deviceMemory.SdCardFreeSpace),
                dbController.CreateParameter("sd_card_capacity", deviceMemory.SdCardCapacity),
                dbController.CreateParameter("sd_card_used_size", deviceMemory.SdCardUsedSize),
                dbController.CreateParameter("sd_card_write_protect", deviceMemory.SdCardWriteProtect),
                dbController.CreateParameter("hdd_capacity", deviceMemory.HddCapacity),
                dbController.CreateParameter("hdd_used_size", deviceMemory.HddUsedSize),
                dbController.CreateParameter("hdd_write_protect", deviceMemory.HddWriteProtect),
                dbController.CreateParameter("ssd_capacity", deviceMemory.SsdCapacity),
                dbController.CreateParameter("ssd_used_size", deviceMemory.SsdUsedSize),
                dbController.CreateParameter("ssd_write_protect", deviceMemory.SsdWriteProtect),
                dbController.CreateParameter("usb_capacity", deviceMemory.UsbCapacity),
                dbController.CreateParameter("usb_used_size", deviceMemory.UsbUsedSize),
                dbController.CreateParameter("usb_write_protect", deviceMemory.UsbWriteProtect),
                dbController.CreateParameter("deviceId", deviceId)
            };
        }

        /// <summary>
        /// The 16 basic counter columns plus device_id first. CountersExtraParams reuses this set
        /// after its media counters.
        /// </summary>
        internal static IDbDataParameter[] CountersParams(IDbController dbController, string deviceId, DeviceCounters counter)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("total_black_white", counter.TotalBlackWhiteResult),
                dbController.CreateParameter("total_copier", counter.TotalCopierPagesResult),
                dbController.CreateParameter("fax_black_and_white", counter.FaxBlackAndWhite),
                dbController.CreateParameter("total_printed", counter.TotalPrintedPagesResult),
                dbController.CreateParameter("total_total", counter.TotalTotal),
                dbController.CreateParameter("total_scanned", counter.TotalScannedPagesResult),
                dbController.CreateParameter("total_full_color", counter.TotalFullColorResult),
                dbController.CreateParameter("full_color_level1", counter.FullColorPrintedPagesLevel1),
                dbController.CreateParameter("full_color_level2", counter.FullColorPrintedPagesLevel2),
                dbController.CreateParameter("full_color_level3", counter.FullColorPrintedPagesLevel3),
                dbController.CreateParameter("total_single_color", counter.TotalSingleColorResult),
                dbController.CreateParameter("copier_total_scaned", counter.CopierTotalScaned),
                dbController.CreateParameter("fax_total_scaned", counter.FaxTotalScaned),
                dbController.CreateParameter("other_total_scaned", counter.OtherTotalScaned),
                dbController.CreateParameter("copier_black_and_white", counter.CopierBlackAndWhite),
                dbController.CreateParameter("printer_black_and_white", counter.PrinterBlackAndWhite)
            };
        }

        /// <summary>
        /// Gateway counters for a device. It combines the gateway-only columns with the media and
        /// basic counters from CountersExtraParams, giving one array that covers every counter
        /// column.
        /// </summary>
        internal static IDbDataParameter[] CountersGatewayParams(IDbController dbController, string deviceId, DeviceCountersGateway counters, DateTime? dateUpdated = null)
        {
			IDbDataParameter[] countersGateway =
                {
			        dbController.CreateParameter("value_updated",dateUpdated ?? counters.Added),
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
			// counters is a DeviceCountersGateway passed where a DeviceCounters is expected, so
			// the same object supplies the media and basic counters as well.
			IDbDataParameter[] deviceParams = CountersExtraParams(dbController, deviceId, counters);

			// The order is gateway columns, then media columns, then basic counters with
			// device_id. Concat keeps every element, with no removal of duplicates.
			return countersGateway.Concat(deviceParams).ToArray();
        }

        /// <summary>
        /// Per-paper-size and per-layout counters followed by the basic counters. added_time takes
        /// counter.Added, so rows built from the same reading share that time.
        /// </summary>
        internal static IDbDataParameter[] CountersExtraParams(IDbController dbController, string deviceId, DeviceCounters counter)
        {
            IDbDataParameter[] mediaParams =
            {
                dbController.CreateParameter("a3_black_and_white", counter.A3BlackAndWhite),
                dbController.CreateParameter("a3_full_color", counter.A3FullColor),
                dbController.CreateParameter("a3_full_color_high", counter.A3FullColorHigh),
                dbController.CreateParameter("a3_full_color_low", counter.A3FullColorLow),
                dbController.CreateParameter("a3_full_color_middle", counter.A3FullColorMiddle),
                dbController.CreateParameter("a3_single_color", counter.A3SingleColor),
                dbController.CreateParameter("a4_black_and_white", counter.A4BlackAndWhite),
                dbController.CreateParameter("a4_full_color", counter.A4FullColor),
                dbController.CreateParameter("a4_full_color_high", counter.A4FullColorHigh),
                dbController.CreateParameter("a4_full_color_low", counter.A4FullColorLow),
                dbController.CreateParameter("a4_full_color_middle", counter.A4FullColorMiddle),
                dbController.CreateParameter("a4_single_color", counter.A4SingleColor),
                dbController.CreateParameter("a5_black_and_white", counter.A5BlackAndWhite),
                dbController.CreateParameter("a5_full_color", counter.A5FullColor),
                dbController.CreateParameter("a5_full_color_high", counter.A5FullColorHigh),
                dbController.CreateParameter("a5_full_color_low", counter.A5FullColorLow),
                dbController.CreateParameter("a5_full_color_middle", counter.A5FullColorMiddle),
                dbController.CreateParameter("a5_single_color", counter.A5SingleColor),
                dbController.CreateParameter("b4_black_and_white", counter.B4BlackAndWhite),
                dbController.CreateParameter("b4_full_color", counter.B4FullColor),
                dbController.CreateParameter("b4_full_color_high", counter.B4FullColorHigh),
                dbController.CreateParameter("b4_full_color_low", counter.B4FullColorLow),
                dbController.CreateParameter("b4_full_color_middle", counter.B4FullColorMiddle),
                dbController.CreateParameter("b4_single_color", counter.B4SingleColor),
                dbController.CreateParameter("b5_black_and_white", counter.B5BlackAndWhite),
                dbController.CreateParameter("b5_full_color", counter.B5FullColor),
                dbController.CreateParameter("b5_full_color_high", counter.B5FullColorHigh),
                dbController.CreateParameter("b5_full_color_low", counter.B5FullColorLow),
                dbController.CreateParameter("b5_full_color_middle", counter.B5FullColorMiddle),
                dbController.CreateParameter("b5_single_color", counter.B5SingleColor),
                dbController.CreateParameter("banner1_black_and_white", counter.Banner1BlackAndWhite),
                dbController.CreateParameter("banner1_full_color", counter.Banner1FullColor),
                dbController.CreateParameter("banner1_full_color_high", counter.Banner1FullColorHigh),
                dbController.CreateParameter("banner1_full_color_low", counter.Banner1FullColorLow),
                dbController.CreateParameter("banner1_full_color_middle", counter.Banner1FullColorMiddle),
                dbController.CreateParameter("banner1_single_color", counter.Banner1SingleColor),
                dbController.CreateParameter("banner2_black_and_white", counter.Banner2BlackAndWhite),
                dbController.CreateParameter("banner2_full_color", counter.Banner2FullColor),
                dbController.CreateParameter("banner2_full_color_high", counter.Banner2FullColorHigh),
                dbController.CreateParameter("banner2_full_color_low", counter.Banner2FullColorLow),
                dbController.CreateParameter("banner2_full_color_middle", counter.Banner2FullColorMiddle),
                dbController.CreateParameter("banner2_single_color", counter.Banner2SingleColor),
                dbController.CreateParameter("copier_full_color", counter.CopierFullColor),
                dbController.CreateParameter("copier_full_color_high", counter.CopierFullColorHigh),
                dbController.CreateParameter("copier_full_color_low", counter.CopierFullColorLow),
                dbController.CreateParameter("copier_full_color_middle", counter.CopierFullColorMiddle),
                dbController.CreateParameter("copier_single_color", counter.CopierSingleColor),
                dbController.CreateParameter("duplex_one_side", counter.DuplexOneSided),
                dbController.CreateParameter("duplex_two_side", counter.DuplexTwoSided),
                dbController.CreateParameter("duplex_total", counter.DuplexTotal),
                dbController.CreateParameter("folio_black_and_white", counter.FolioBlackAndWhite),
                dbController.CreateParameter("folio_full_color", counter.FolioFullColor),
                dbController.CreateParameter("folio_full_color_high", counter.FolioFullColorHigh),
                dbController.CreateParameter("folio_full_color_low", counter.FolioFullColorLow),
                dbController.CreateParameter("folio_full_color_middle", counter.FolioFullColorMiddle),
                dbController.CreateParameter("folio_single_color", counter.FolioSingleColor),
                dbController.CreateParameter("fourinone_total", counter.FourInOneTotal),
                dbController.CreateParameter("oneinone_total", counter.OneInOneTotal),
                dbController.CreateParameter("twoinone_total", counter.TwoInOneTotal),
                dbController.CreateParameter("ledger_black_and_white", counter.LedgerBlackAndWhite),
                dbController.CreateParameter("ledger_full_color", counter.LedgerFullColor),
                dbController.CreateParameter("ledger_full_color_high", counter.LedgerFullColorHigh),
                dbController.CreateParameter("ledger_full_color_low", counter.LedgerFullColorLow),
                dbController.CreateParameter("ledger_full_color_middle", counter.LedgerFullColorMiddle),
                dbController.CreateParameter("ledger_single_color", counter.LedgerSingleColor),
                dbController.CreateParameter("letter_black_and_white", counter.LetterBlackAndWhite),
                dbController.CreateParameter("letter_full_color", counter.LetterFullColor),
                dbController.CreateParameter("letter_full_color_high", counter.LetterFullColorHigh),
                dbController.CreateParameter("letter_full_color_low", counter.LetterFullColorLow),
                dbController.CreateParameter("letter_full_color_middle", counter.LetterFullColorMiddle),
                dbController.CreateParameter("letter_single_color", counter.LetterSingleColor),
                dbController.CreateParameter("other1_black_and_white", counter.Other1BlackAndWhite),
                dbController.CreateParameter("other1_full_color", counter.Other1FullColor),
                dbController.CreateParameter("other1_full_color_high", counter.Other1FullColorHigh),
                dbController.CreateParameter("other1_full_color_low", counter.Other1FullColorLow),
                dbController.CreateParameter("other1_full_color_middle", counter.Other1FullColorMiddle),
                dbController.CreateParameter("other1_single_color", counter.Other1SingleColor),
                dbController.CreateParameter("other2_black_and_white", counter.Other2BlackAndWhite),
                dbController.CreateParameter("other2_full_color", counter.Other2FullColor),
                dbController.CreateParameter("other2_full_color_high", counter.Other2FullColorHigh),
                dbController.CreateParameter("other2_full_color_low", counter.Other2FullColorLow),
                dbController.CreateParameter("other2_full_color_middle", counter.Other2FullColorMiddle),
                dbController.CreateParameter("other2_single_color", counter.Other2SingleColor),
                dbController.CreateParameter("legal_black_and_white", counter.LegalBlackAndWhite),
                dbController.CreateParameter("legal_full_color", counter.LegalFullColor),
                dbController.CreateParameter("legal_full_color_high", counter.LegalFullColorHigh),
                dbController.CreateParameter("legal_full_color_low", counter.LegalFullColorLow),
                dbController.CreateParameter("legal_full_color_middle", counter.LegalFullColorMiddle),
                dbController.CreateParameter("legal_single_color", counter.LegalSingleColor),
                dbController.CreateParameter("printer_full_color", counter.PrinterFullColor),
                dbController.CreateParameter("printer_full_color_high", counter.PrinterFullColorHigh),
                dbController.CreateParameter("printer_full_color_low", counter.PrinterFullColorLow),
                dbController.CreateParameter("printer_full_color_middle", counter.PrinterFullColorMiddle),
                dbController.CreateParameter("simplex_total", counter.SimplexTotal),
                dbController.CreateParameter("statement_black_and_white", counter.StatementBlackAndWhite),
                dbController.CreateParameter("statement_full_color", counter.StatementFullColor),
                dbController.CreateParameter("statement_full_color_high", counter.StatementFullColorHigh),
                dbController.CreateParameter("statement_full_color_low", counter.StatementFullColorLow),
                dbController.CreateParameter("statement_full_color_middle", counter.StatementFullColorMiddle),
                dbController.CreateParameter("statement_single_color", counter.StatementSingleColor),
                dbController.CreateParameter("a3_total", counter.A3Total),
                dbController.CreateParameter("b4_total", counter.B4Total),
                dbController.CreateParameter("a4_total", counter.A4Total),
                dbController.CreateParameter("b5_total", counter.B5Total),
                dbController.CreateParameter("a5_total", counter.A5Total),
                dbController.CreateParameter("folio_total", counter.FolioTotal),
                dbController.CreateParameter("ledger_total", counter.LedgerTotal),
                dbController.CreateParameter("legal_total", counter.LegalTotal),
                dbController.CreateParameter("letter_total", counter.LetterTotal),
                dbController.CreateParameter("statement_total", counter.StatementTotal),
                dbController.CreateParameter("banner1_total", counter.Banner1Total),
                dbController.CreateParameter("banner2_total", counter.Banner2Total),
                dbController.CreateParameter("other1_total", counter.Other1Total),
                dbController.CreateParameter("other2_total", counter.Other2Total),
                dbController.CreateParameter("added_time", counter.Added)
            };
            // The basic set is built from the same counter object and deviceId, so device_id
            // appears once, in the appended part.
            IDbDataParameter[] counterParams = CountersParams(dbController, deviceId, counter);

            // Media parameters come first and basic counters follow. Concat keeps both in full.
            return mediaParams.Concat(counterParams).ToArray();
        }

        /// <summary>
        /// The extended counter set with an id parameter appended last, for statements that address
        /// an existing row by id.
        /// </summary>
        internal static IDbDataParameter[] CountersWithIdParams(IDbController dbController, string deviceId, int id, DeviceCounters deviceCounter)
        {
            return CountersExtraParams(dbController, deviceId, deviceCounter).Concat(new[] { dbController.CreateParameter("id", id) }).ToArray();
        }

        /// <summary>
        /// Gateway counters with an id appended. dateUpdated is not passed, so value_updated falls
        /// back to counter.Added.
        /// </summary>
        internal static IDbDataParameter[] CountersGatewayWithIdParams(IDbController dbController, string deviceId, int id, DeviceCountersGateway counter)
        {
            return CountersGatewayParams(dbController, deviceId, counter).Concat(new[] { dbController.CreateParameter("id", id) }).ToArray();
        }

        #endregion

        #region DeviceCertificates

        /// <summary>
        /// One device certificate. The status values are cast to int, and the list of assigned
        /// protocols is reduced to a single combined value.
        /// </summary>
        internal static IDbDataParameter[] CertificateParams(IDbController dbController, string deviceId, DeviceCertificate certificate)
        {
            // The assigned protocols are combined with bitwise OR. Example: two protocols give
            // their OR. A null or empty list makes Count > 0 false, so the parameter becomes null
            // rather than 0.
            AssignmentProtocolType? assignedProtocolTypes = certificate.AssignedProtocols?.Count > 0 
                ? certificate.AssignedProtocols.Aggregate((x, y) => x | y) 
                : (AssignmentProtocolType?)null;
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("thumbprint", certificate.Thumbprint),
                dbController.CreateParameter("certificate_number", certificate.CertificateNumber),
                dbController.CreateParameter("status", (int)certificate.Status),
                dbController.CreateParameter("scep_status", (int)certificate.ScepEnrollmentStatus),
                dbController.CreateParameter("assigned_protocols", assignedProtocolTypes),
                dbController.CreateParameter("subject", certificate.Subject),
                dbController.CreateParameter("expiration_date", certificate.Expiration),
                dbController.CreateParameter("content", certificate.CertificateContent)
            };
        }

        #endregion

        #region Alerts

        /// <summary>
        /// All stored fields of one device alert, including its receive and end times.
        /// AlertTotalsParams builds on this set.
        /// </summary>
        internal static IDbDataParameter[] AlertDetailParams(IDbController dbController, string deviceId, DeviceAlert alert)
        {
            return new[]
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
                dbController.CreateParameter("sub_summary", alert.SubSummary)
            };
        }

        /// <summary>
        /// Device id plus the number of completed alerts to keep, passed as given.
        /// </summary>
        internal static IDbDataParameter[] MaxCompletedAlertsParams(IDbController dbController, string deviceId, int maximumCompletedAlerts)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("maximum_completed_alerts", maximumCompletedAlerts)
            };
        }

        /// <summary>
        /// The fields that identify an alert (severity, training level, group, group index,
        /// location, code) plus end_time set to the current UTC time, for marking that alert as
        /// finished.
        /// </summary>
        internal static IDbDataParameter[] AlertEndParams(IDbController dbController, string deviceId, DeviceAlert deviceAlert)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("severity_level", deviceAlert.SeverityLevel),
                dbController.CreateParameter("training_level", deviceAlert.TrainingLevel),
                dbController.CreateParameter("group", deviceAlert.Group),
                dbController.CreateParameter("group_index", deviceAlert.GroupIndex),
                dbController.CreateParameter("location", deviceAlert.Location),
                dbController.CreateParameter("code", deviceAlert.Code),
                dbController.CreateParameter("end_time",DateTime.UtcNow)
            };
        }

        /// <summary>
        /// Device id and the current UTC time, for ending alerts by device alone without matching
        /// individual alert fields.
        /// </summary>
        internal static IDbDataParameter[] AlertEndTimeParams(IDbController dbController, string deviceId)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("end_time", DateTime.UtcNow)
            };
        }
        #endregion

        #region DeviceConsumables Gateway

        /// <summary>
        /// Current level of every toner slot, plus waste and the time the reading was added.
        /// </summary>
        internal static IDbDataParameter[] TonerLevelParams(IDbController dbController, string deviceId, Toners counters)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("toner_level_black",counters.Black),
                dbController.CreateParameter("toner_level_black2",counters.Black2),
                dbController.CreateParameter("toner_level_cyan",counters.Cyan),
                dbController.CreateParameter("toner_level_cyan2",counters.Cyan2),
                dbController.CreateParameter("toner_level_yellow",counters.Yellow),
                dbController.CreateParameter("toner_level_yellow2",counters.Yellow2),
                dbController.CreateParameter("toner_level_magenta",counters.Magenta),
                dbController.CreateParameter("toner_level_magenta2",counters.Magenta2),
                dbController.CreateParameter("toner_level_waste",counters.Waste),
                dbController.CreateParameter("added_time", counters.Added)
            };
        }

        /// <summary>
        /// The averages, usage totals and maximum capacities of a toner gateway reading, with no
        /// device id. It is combined with a device or id set by the two methods below.
        /// </summary>
        internal static IDbDataParameter[] TonerGatewayParams(IDbController dbController, TonersGateway counter, DateTime? dateUpdated = null)
        {
            IDbDataParameter[] tonersGateway =
            {
                dbController.CreateParameter("value_updated",dateUpdated ?? counter.Added),
                dbController.CreateParameter("period_start_date",counter.PeriodStartDate),
                dbController.CreateParameter("period_end_date",counter.PeriodEndDate),
                dbController.CreateParameter("total_black_total_avg",counter.TotalBlackTotalAvg),
                dbController.CreateParameter("total_black_total_usage",counter.TotalBlackTotalUsage),
                dbController.CreateParameter("total_black_color_avg",counter.TotalBlackColorAvg),
                dbController.CreateParameter("total_black_color_usage",counter.TotalBlackColorUsage),
                dbController.CreateParameter("total_black_monochrome_avg",counter.TotalBlackMonochromeAvg),
                dbController.CreateParameter("total_black_monochrome_usage",counter.TotalBlackMonochromeUsage),
                dbController.CreateParameter("total_cyan_avg",counter.TotalCyanAvg),
                dbController.CreateParameter("total_cyan_usage",counter.TotalCyanUsage),
                dbController.CreateParameter("total_magenta_avg",counter.TotalMagentaAvg),
                dbController.CreateParameter("total_magenta_usage",counter.TotalMagentaUsage),
                dbController.CreateParameter("total_yellow_avg",counter.TotalYellowAvg),
                dbController.CreateParameter("total_yellow_usage",counter.TotalYellowUsage),
                dbController.CreateParameter("copy_black_total_avg",counter.CopyBlackTotalAvg),
                dbController.CreateParameter("copy_black_total_usage",counter.CopyBlackTotalUsage),
                dbController.CreateParameter("copy_black_color_avg",counter.CopyBlackColorAvg),
                dbController.CreateParameter("copy_black_color_usage",counter.CopyBlackColorUsage),
                dbController.CreateParameter("copy_black_monochrome_avg",counter.CopyBlackMonochromeAvg),
                dbController.CreateParameter("copy_black_monochrome_usage",counter.CopyBlackMonochromeUsage),
                dbController.CreateParameter("copy_cyan_avg",counter.CopyCyanAvg),
                dbController.CreateParameter("copy_cyan_usage",counter.CopyCyanUsage),
                dbController.CreateParameter("copy_magenta_avg",counter.CopyMagentaAvg),
                dbController.CreateParameter("copy_magenta_usage",counter.CopyMagentaUsage),
                dbController.CreateParameter("copy_yellow_avg",counter.CopyYellowAvg),
                dbController.CreateParameter("copy_yellow_usage",counter.CopyYellowUsage),
                dbController.CreateParameter("printer_black_total_avg",counter.PrinterBlackTotalAvg),
                dbController.CreateParameter("printer_black_total_usage",counter.PrinterBlackTotalUsage),
                dbController.CreateParameter("printer_black_color_avg",counter.PrinterBlackColorAvg),
                dbController.CreateParameter("printer_black_color_usage",counter.PrinterBlackColorUsage),
                dbController.CreateParameter("printer_black_monochrome_avg",counter.PrinterBlackMonochromeAvg),
                dbController.CreateParameter("printer_black_monochrome_usage",counter.PrinterBlackMonochromeUsage),
                dbController.CreateParameter("printer_cyan_avg",counter.PrinterCyanAvg),
                dbController.CreateParameter("printer_cyan_usage",counter.PrinterCyanUsage),
                dbController.CreateParameter("printer_magenta_avg",counter.PrinterMagentaAvg),
                dbController.CreateParameter("printer_magenta_usage",counter.PrinterMagentaUsage),
                dbController.CreateParameter("printer_yellow_avg",counter.PrinterYellowAvg),
                dbController.CreateParameter("printer_yellow_usage",counter.PrinterYellowUsage),
                dbController.CreateParameter("fax_black_total_avg",counter.FaxBlackTotalAvg),
                dbController.CreateParameter("fax_black_total_usage",counter.FaxBlackTotalUsage),
                dbController.CreateParameter("fax_black_color_avg",counter.FaxBlackColorAvg),
                dbController.CreateParameter("fax_black_color_usage",counter.FaxBlackColorUsage),
                dbController.CreateParameter("fax_black_monochrome_avg",counter.FaxBlackMonochromeAvg),
                dbController.CreateParameter("fax_black_monochrome_usage",counter.FaxBlackMonochromeUsage),
                dbController.CreateParameter("fax_cyan_avg",counter.FaxCyanAvg),
                dbController.CreateParameter("fax_cyan_usage",counter.FaxCyanUsage),
                dbController.CreateParameter("fax_magenta_avg",counter.FaxMagentaAvg),
                dbController.CreateParameter("fax_magenta_usage",counter.FaxMagentaUsage),
                dbController.CreateParameter("fax_yellow_avg",counter.FaxYellowAvg),
                dbController.CreateParameter("fax_yellow_usage",counter.FaxYellowUsage),
                dbController.CreateParameter("max_capacity_black",counter.MaxCapacityBlack),
                dbController.CreateParameter("max_capacity_cyan", counter.MaxCapacityCyan),
                dbController.CreateParameter("max_capacity_yellow", counter.MaxCapacityYellow),
                dbController.CreateParameter("max_capacity_magenta", counter.MaxCapacityMagenta)
            };
            // The array literal is returned directly, without copying.
            return tonersGateway;
        }

        /// <summary>
        /// Level parameters keyed by device, followed by the gateway columns, built from one
        /// TonersGateway object that also serves as the Toners for the level part.
        /// </summary>
        internal static IDbDataParameter[] TonerGatewayWithDeviceParams(IDbController dbController, string deviceId, TonersGateway consumbales, DateTime? dateUpdated = null)
        {
            IDbDataParameter[] consumablesParams = TonerLevelParams(dbController, deviceId, consumbales);
            IDbDataParameter[] consumablesGatewayParams = TonerGatewayParams(dbController, consumbales, dateUpdated);

            // Union, unlike Concat, drops any element already present according to the parameter
            // type's equality. The two sets share no parameter name.
            return consumablesParams.Union(consumablesGatewayParams).ToArray();
        }

        /// <summary>
        /// The same level columns as TonerLevelParams, but keyed by a row id placed first instead
        /// of a device id.
        /// </summary>
        internal static IDbDataParameter[] TonerLevelWithIdParams(IDbController dbController, int id, Toners counters)
        {
            return new[]
            {
                dbController.CreateParameter("id", id),
                dbController.CreateParameter("toner_level_black",counters.Black),
                dbController.CreateParameter("toner_level_black2",counters.Black2),
                dbController.CreateParameter("toner_level_cyan",counters.Cyan),
                dbController.CreateParameter("toner_level_cyan2",counters.Cyan2),
                dbController.CreateParameter("toner_level_yellow",counters.Yellow),
                dbController.CreateParameter("toner_level_yellow2",counters.Yellow2),
                dbController.CreateParameter("toner_level_magenta",counters.Magenta),
                dbController.CreateParameter("toner_level_magenta2",counters.Magenta2),
                dbController.CreateParameter("toner_level_waste",counters.Waste),
                dbController.CreateParameter("added_time", counters.Added)
            };
        }

        /// <summary>
        /// Level parameters keyed by row id, followed by the gateway columns.
        /// </summary>
        internal static IDbDataParameter[] TonerGatewayWithIdParams(IDbController dbController, int id, TonersGateway consumbales)
        {
            IDbDataParameter[] consumablesParams = TonerLevelWithIdParams(dbController, id, consumbales);
            // default(DateTime?) is null, so value_updated takes consumbales.Added.
            IDbDataParameter[] consumablesGatewayParams = TonerGatewayParams(dbController, consumbales, default(DateTime?));

            return consumablesParams.Union(consumablesGatewayParams).ToArray();
        }

        /// <summary>
        /// A single id parameter.
        /// </summary>
        internal static IDbDataParameter[] IdParams(IDbController dbController, int id)
        {
            return new[]
            {
                dbController.CreateParameter("id", id)
            };
        }
        #endregion

        #region Data Range

        /// <summary>
        /// Device id plus a day count derived from the requested range, so the statement can look
        /// back that many days.
        /// </summary>
        internal static IDbDataParameter[] DataRangeParams(IDbController dbController, string deviceId, DataRange range)
        {
            // Resolved before any parameter is made. An unsupported range throws here, and no
            // array is returned. Example: Quarter gives days_shift = 90.
            int daysShift = GetDaysShift(range);
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("days_shift", daysShift)
            };
        }
        #endregion

        internal static IDbDataParameterForList DeviceIdListParams(IDbController dbController, string[] deviceIds, string selectQuery)
        {
            return CreateListParams(dbController, deviceIds, "@deviceIds", selectQuery, null);
        }

        /// <summary>
        /// A device id list filtered by one optional function type, which is passed to the base
        /// builder as the fixed parameter.
        /// </summary>
        internal static IDbDataParameterForList OptionalFunctionListParams(IDbController dbController, IEnumerable<string> deviceIds, OptionalFunctionType optionalFunctions, string selectQuery)
        {
            var firstParams = OptionalFunctionTypeParams(dbController, optionalFunctions);
            return CreateListParams(dbController, deviceIds.ToArray(), "@deviceIds", selectQuery, firstParams);
        }

        /// <summary>
        /// One type parameter holding the enum value, shared by OptionalFunctionListParams.
        /// </summary>
        internal static IDbDataParameter[] OptionalFunctionTypeParams(IDbController dbController, OptionalFunctionType optionalFunctions)
        {
            return new[]
            {
                dbController.CreateParameter("type", optionalFunctions),
            };
        }

        internal static IDbDataParameterForList SerialNumberListParams(IDbController dbController, string[] serialNumbers, string selectQuery)
        {
            return CreateListParams(dbController, serialNumbers, "@serialNumbers", selectQuery, null);
        }

        /// <summary>
        /// Status, license and trial details of one optional function on a device, copied from the
        /// model.
        /// </summary>
        internal static IDbDataParameter[] OptionalFunctionParams(IDbController dbController, string deviceId, OptionalFunction optionalFunctions)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("type", optionalFunctions.Type),
                dbController.CreateParameter("status", optionalFunctions.Status),
                dbController.CreateParameter("license_type", optionalFunctions.LicenseType),
                dbController.CreateParameter("remaining_counts", optionalFunctions.RemainingCounts),
                dbController.CreateParameter("expiration_date", optionalFunctions.ExpirationDate),
                dbController.CreateParameter("is_key_required", optionalFunctions.IsKeyRequiredForActivation),
                dbController.CreateParameter("is_trial_activation_supported", optionalFunctions.IsTrialActivationSupported)
            };
        }

        #region DevicePanelMessage

        /// <summary>
        /// Device id plus the text shown on the device panel, stored as given.
        /// </summary>
        internal static IDbDataParameter[] PanelMessageParams(IDbController dbController, string deviceId, string panelMessage)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("panel_message", panelMessage)
            };
        }
        #endregion

        #region Device

        internal static IDbDataParameterForList DeviceIdCollectionParams(IDbController dbController, IEnumerable<string> deviceIds, string selectQuery)
        {
            return CreateListParams(dbController, deviceIds.ToArray(), "@deviceIds", selectQuery, null);
        }

        internal static IDbDataParameterForList FirebirdDeviceIdListParams(IDbController dbController, IEnumerable<string> deviceIds, string selectQuery)
        {
            return CreateListParamsFirebird(dbController, deviceIds.ToArray(), "@deviceIds", selectQuery, "VARCHAR(64)");
        }

        /// <summary>
        /// Device id, a non-nullable registration flag and the server URL, written together.
        /// </summary>
        internal static IDbDataParameter[] RegistrationParams(IDbController dbController, string deviceId, bool registered, string serverUrl)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("registered_to_dordalix", registered),
                dbController.CreateParameter("server_url", serverUrl)
            };
        }

        /// <summary>
        /// Device id and server URL, without changing the registration flag.
        /// </summary>
        internal static IDbDataParameter[] ServerUrlParams(IDbController dbController, string deviceId, string serverUrl)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("server_url", serverUrl)
            };
        }

        /// <summary>
        /// One toner prediction: colour, level, predicted low and empty dates, pages until empty
        /// and the time it was added. The names are camel-cased.
        /// </summary>
        internal static IDbDataParameter[] TonerPredictionParams(IDbController dbController, string deviceId, DeviceTonerPrediction tonerPrediction)
        {
            return new[]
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

        #endregion Device

        internal static IDbDataParameterForList DeviceIdCollectionParams(IDbController dbController, IEnumerable<int> deviceIds, string selectQuery)
        {
            return CreateListParams(dbController, deviceIds.Select(x => (object)x).ToArray(), "@ids", selectQuery, null);
        }

        /// <summary>
        /// The operation status is cast to int. Both names are camel-cased (deviceId,
        /// operationStatus).
        /// </summary>
        internal static IDbDataParameter[] OperationStatusParams(IDbController dbController, string deviceId, OperationStatus status)
        {
            return new[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("operationStatus", (int)status)
            };
        }

        #region Device Network Information

        /// <summary>
        /// Full network configuration of a device. Each nested section (IpV4, IpV6, WirelessInfo,
        /// WiFiInfo) may be null; its columns then all receive null instead of throwing.
        /// </summary>
        internal static IDbDataParameter[] NetworkInfoParams(IDbController dbController, string deviceId, NetworkInfo deviceNetworkInfo)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("ethernet_mode", deviceNetworkInfo.EthernetMode),
                dbController.CreateParameter("ipv4_is_used", deviceNetworkInfo.IpV4?.IsUsed),
                dbController.CreateParameter("ipv4_dhcp", deviceNetworkInfo.IpV4?.Dhcp),
                dbController.CreateParameter("ipv4_auto_ip", deviceNetworkInfo.IpV4?.AutoIp),
                dbController.CreateParameter("ipv4_ip_address", deviceNetworkInfo.IpV4?.IpAddress),
                dbController.CreateParameter("ipv4_subnet_mask", deviceNetworkInfo.IpV4?.SubnetMask),
                dbController.CreateParameter("ipv4_default_gateway", deviceNetworkInfo.IpV4?.DefaultGateway),
                dbController.CreateParameter("ipv4_domain_name", deviceNetworkInfo.IpV4?.DomainName),
                dbController.CreateParameter("ipv4_primary_dns", deviceNetworkInfo.IpV4?.PrimaryDnsServer),
                dbController.CreateParameter("ipv4_secondary_dns", deviceNetworkInfo.IpV4?.SecondaryDnsServer),
                dbController.CreateParameter("ipv6_is_used", deviceNetworkInfo.IpV6?.IsUsed),
                dbController.CreateParameter("ipv6_ra", deviceNetworkInfo.IpV6?.Ra),
                dbController.CreateParameter("ipv6_dhcp", deviceNetworkInfo.IpV6?.Dhcp),
                dbController.CreateParameter("ipv6_manual_ip", deviceNetworkInfo.IpV6?.ManualIpAddress),
                dbController.CreateParameter("ipv6_manual_ip_pref_length", deviceNetworkInfo.IpV6?.ManualIpAddressPrefixLength),
                dbController.CreateParameter("ipv6_linklocal_ip", deviceNetworkInfo.IpV6?.LinkLocalIpAddress),
                dbController.CreateParameter("ipv6_stateless_ip", deviceNetworkInfo.IpV6?.StatelessIpAddress != null ? string.Join(",", deviceNetworkInfo.IpV6.StatelessIpAddress) : null),
                dbController.CreateParameter("ipv6_stateless_ip_pref_length", deviceNetworkInfo.IpV6?.StatelessIpAddressPrefixLength != null ? String.Join(",", deviceNetworkInfo.IpV6?.StatelessIpAddressPrefixLength) : null),
                dbController.CreateParameter("ipv6_stateful_ip", deviceNetworkInfo.IpV6?.StatefulIpAddress),
                dbController.CreateParameter("ipv6_stateful_ip_pref_length", deviceNetworkInfo.IpV6?.StatefulIpAddressPrefixLength),
                dbController.CreateParameter("ipv6_default_gateway", deviceNetworkInfo.IpV6?.DefaultGateway),
                dbController.CreateParameter("ipv6_domain_name", deviceNetworkInfo.IpV6?.DomainName),
                dbController.CreateParameter("ipv6_primary_dns", deviceNetworkInfo.IpV6?.PrimaryDnsServer),
                dbController.CreateParameter("ipv6_secondary_dns", deviceNetworkInfo.IpV6?.SecondaryDnsServer),
                dbController.CreateParameter("wireless_mode", deviceNetworkInfo.WirelessInfo?.WirelessLanMode),
                dbController.CreateParameter("wireless_connection_status", deviceNetworkInfo.WirelessInfo?.ConnectionStatus),
                dbController.CreateParameter("wireless_ssid", deviceNetworkInfo.WirelessInfo?.Ssid),
                dbController.CreateParameter("wireless_security", deviceNetworkInfo.WirelessInfo?.Security),
                dbController.CreateParameter("wireless_channel", deviceNetworkInfo.WirelessInfo?.Channel),
                dbController.CreateParameter("wireless_rssi", deviceNetworkInfo.WirelessInfo?.Rssi),
                dbController.CreateParameter("wifi_mode", deviceNetworkInfo.WiFiInfo?.WiFiDirectMode),
                dbController.CreateParameter("wifi_device_name", deviceNetworkInfo.WiFiInfo?.DeviceName),
                dbController.CreateParameter("wifi_ssid",deviceNetworkInfo.WiFiInfo?.Ssid),
                dbController.CreateParameter("wifi_security", deviceNetworkInfo.WiFiInfo?.Security),
                dbController.CreateParameter("wifi_pre_shared_key", deviceNetworkInfo.WiFiInfo?.PreSharedKey),
                dbController.CreateParameter("wifi_channel", deviceNetworkInfo.WiFiInfo?.Channel),
                dbController.CreateParameter("interface_type", deviceNetworkInfo.NetworkInterfaceType)
            };
        }

        /// <summary>
        /// One Wi-Fi client seen by a device: its MAC address and device name.
        /// </summary>
        internal static IDbDataParameter[] WiFiClientParams(IDbController dbController, string deviceId, WiFiClient wifiClient)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("mac_address", wifiClient.MacAddress),
                dbController.CreateParameter("wifi_device_name", wifiClient.DeviceName),
            };
        }

        #endregion Device Network Information

        #region ManageDevice

        /// <summary>
        /// Fiery controller names and HyPAS limits from the general properties. Both Fiery columns
        /// become null when FieryInfo is null.
        /// </summary>
        internal static IDbDataParameter[] FieryParams(IDbController dbController, string deviceId, GeneralDeviceExtractionProperties generalProperties)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("fiery_name", generalProperties.FieryInfo?.Name),
                dbController.CreateParameter("fiery_absolute_name", generalProperties.FieryInfo?.AbsoluteName),
                dbController.CreateParameter("hypas_api_version", generalProperties.HyPasApiVersion),
                dbController.CreateParameter("hypas_max_apps", generalProperties.MaxHyPasApps),
                dbController.CreateParameter("hypas_max_apps_for_mobile", generalProperties.MaxHyPasAppsForMobile)
            };
        }

        /// <summary>
        /// Device id plus an integer function type, used as given.
        /// </summary>
        internal static IDbDataParameter[] FunctionTypeParams(IDbController dbController, string deviceId, int functionType)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("function_type", functionType)
            };
        }

        /// <summary>
        /// One emulation of a device: its name and number.
        /// </summary>
        internal static IDbDataParameter[] EmulationParams(IDbController dbController, string deviceId, EmulationInfo emulationInfo)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("name", emulationInfo.Name),
                dbController.CreateParameter("emulation_number", emulationInfo.EmulationNumber),
            };
        }

        /// <summary>
        /// Type and serial number of one optional unit of a device.
        /// </summary>
        internal static IDbDataParameter[] OptionSnParams(IDbController dbController, string deviceId, OptionSnInfo deviceOptionSnInformation)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("type", deviceOptionSnInformation.Type),
                dbController.CreateParameter("serial_number", deviceOptionSnInformation.SerialNumber)
            };
        }
        /// <summary>
        /// Device id plus an integer feature type, used as given.
        /// </summary>
        internal static IDbDataParameter[] FeatureTypeParams(IDbController dbController, string deviceId, int featureType)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("feature_type", featureType)
            };
        }

        /// <summary>
        /// Device id plus an integer USB device type, used as given.
        /// </summary>
        internal static IDbDataParameter[] UsbDeviceTypeParams(IDbController dbController, string deviceId, int usbType)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("usb_device_type", usbType)
            };
        }

        /// <summary>
        /// Type and serial number of the default unit of a device.
        /// </summary>
        internal static IDbDataParameter[] DefaultUnitParams(IDbController dbController, string deviceId, DefaultUnit deviceDefaultUnitInformation)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("unit_type", deviceDefaultUnitInformation.DefaultUnitType),
                dbController.CreateParameter("serial_number", deviceDefaultUnitInformation.SerialNumber)
            };
        }

        /// <summary>
        /// Domain name for a device at one address.
        /// </summary>
        internal static IDbDataParameter[] DomainNameParams(IDbController dbController, string deviceId, string ipAddress, string domainName)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("ip_address", ipAddress),
                dbController.CreateParameter("domain_name", domainName)
            };
        }

        /// <summary>
        /// Moves a device from one address to another. Both addresses are stored as text, and
        /// sortable_ip is computed from the new address by IpHelper, so sorting follows the new
        /// address. Either address being null throws at ToString.
        /// </summary>
        internal static IDbDataParameter[] IpChangeParams(IDbController dbController, string deviceId, IPAddress currentIpAddress, IPAddress newIpAddress)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("current_ip_address", currentIpAddress.ToString()),
                dbController.CreateParameter("ip_address", newIpAddress.ToString()),
                dbController.CreateParameter("sortable_ip", IpHelper.GetConvertedIpAddress(newIpAddress)),
            };
        }

        /// <summary>
        /// Authentication and support flags taken from a DeviceModel, keyed by the separate
        /// deviceId argument rather than device.DeviceId.
        /// </summary>
        internal static IDbDataParameter[] DeviceAuthParams(IDbController dbController, string deviceId, DeviceModel device)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("is_authenticated", device.IsAthenticated),
                dbController.CreateParameter("is_of_supported", device.IsOfSupported),
                dbController.CreateParameter("is_hy_pas_supported", device.IsHyPasSupported)
            };
        }
        #endregion

        #region Private Methods

        #region DaysShift
        /// <summary>
        /// Maps a range to the number of days to look back. Month counts as 30 days, and the longer
        /// ranges are multiples of it: 90 = 3×30, 180 = 6×30 and 360 = 12×30.
        /// </summary>
        private static int GetDaysShift(DataRange range)
        {
            switch (range)
            {
                case DataRange.Year:
                    return 360;
                case DataRange.HalfYear:
                    return 180;
                case DataRange.Quarter:
                    return 90;
                case DataRange.Month:
                    return 30;
                case DataRange.Week:
                    return 7;
                default:
                    // Any other DataRange value, including one cast from an undefined number,
                    // throws ArgumentOutOfRangeException naming the range argument.
                    throw new ArgumentOutOfRangeException(nameof(range));
            }
        }
        #endregion



        #endregion Private Methods

		#region Online/Offline

		/// <summary>
		/// Records a device going offline: the reason, as an enum, and the current UTC time.
		/// </summary>
		internal static IDbDataParameter[] OfflineParams(IDbController dbController, string deviceId, OfflineReason reason)
		{
            return new[]
			{
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("reason", reason),
                dbController.CreateParameter("time", DateTime.UtcNow)
            };
		}

        /// <summary>
        /// Device id and the current UTC time, with no reason, for updating the time alone.
        /// </summary>
        internal static IDbDataParameter[] OfflineTimeParams(IDbController dbController, string deviceId)
        {
            return new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("time", DateTime.UtcNow)
            };
        }

		#endregion

		#region Backup Json

		/// <summary>
		/// One entry of a key/value credential set. The key is stored as serial_number and the
		/// value is encrypted into password with the shared encryptor.
		/// </summary>
		internal static IDbDataParameter[] KeyValueCredentialParams(IDbController controller, KeyValuePair<string, string> pair)
        {
            return new[]
            {
                controller.CreateParameter("serial_number", pair.Key),
                controller.CreateParameter("password", _encryption.Encrypt(pair.Value))
            };
        }
		#endregion
	}
}
