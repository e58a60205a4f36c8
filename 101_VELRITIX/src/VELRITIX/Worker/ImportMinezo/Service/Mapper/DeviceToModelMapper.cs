/*
 * Builds device records for an import from parsed insert statements: each row from one of the
 * known tables is matched to a DeviceImportInfo in ParseInfo.Devices by its mo_id and fills that
 * device's fields. MapDeviceRecord is the entry for each row and dispatches by table name to one
 * private mapper per table. Rows of the five device tables create the device on first sight, while
 * fwk_managed_object rows only update devices that earlier rows already created. Toner rows only
 * collect levels into each device's TonerList. Once every row is mapped, MapFiledsFromList runs
 * AssignTonerLevels, which spreads those collected levels over the named colour slots.
 */
using Microsoft.Extensions.Logging;

namespace VELRITIX.Worker.ImportMinezo.Service.Mapper
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Net;

    using VELRITIX.AccessDevice.DeviceController;
    using VELRITIX.AccessDevice.DeviceController.Operators;
    using static VELRITIX.AccessDevice.DeviceController.ModelHandler;
    using VELRITIX.Utility.DomainModel.Device;
    using VELRITIX.Utility.DomainModel.Device.Enums;
    using VELRITIX.Utility.DomainModel.DeviceController.Enum;
    using VELRITIX.Utility.DomainModel.ImportMinezo;

    using OBROVIK.Utility.Common.Common;
    using OBROVIK.Utility.Ioc;

    using SqlImport;

    /// <summary>
    /// Mapper class of <see cref="InsertStatement"/> objects to domain models.
    /// </summary>
    public class DeviceToModelMapper
    {
        /// <summary>
        /// Table names that MapDeviceRecord switches on; a row of any other table matches no case
        /// and maps no fields.
        /// </summary>
        private const string PrinterTable = "npdm_printer";
        private const string NetworkInterfaceTable = "npdm_network_interface";
        private const string SnmpTargetTable = "npdm_snmp_target";
        private const string InputTrayListTable = "npdm_input_tray_list";
        private const string TonerListTable = "npdm_toner_list";
        private const string ManagedObjectTable = "fwk_managed_object";
        /// <summary>
        /// Column that holds the device key in every mapped table; it is how rows from different
        /// tables end up on the same DeviceImportInfo.
        /// </summary>
        private const string MoIdColumn = "mo_id";
        /// <summary>
        /// Marker searched for in based_model_name; MapPrinter flags the device as local and cuts
        /// the base model name down to the text after the first colon.
        /// </summary>
        private const string LocalUsbDevicePrefix = "LOCALUSBDEVICE:";

        /// <summary>
        /// List of table names interpreted as <see cref="DeviceTablesNamesForImport"/>
        /// </summary>
        public static readonly ReadOnlyCollection<string> DeviceTablesNamesForImport =
            new(new[]
            {
                PrinterTable,
                NetworkInterfaceTable,
                SnmpTargetTable,
                InputTrayListTable,
                TonerListTable,
                ManagedObjectTable,
            });

        /// <summary>
        /// The logger is requested from the IoC container as a Lazy when the mapper is constructed,
        /// and its value is only created on the first read of Log. The encryption helpers that
        /// MapNetworkInterface and MapSnmpTarget call are the only users in this class.
        /// </summary>
        private readonly Lazy<ILogger<DeviceToModelMapper>> lazyLog = IoC.Instance().GetLazy<ILogger<DeviceToModelMapper>>();

        /// <summary>
        /// Logger.
        /// </summary>
        public ILogger<DeviceToModelMapper> Log => this.lazyLog.Value;

        /// <summary>
        /// Mapping data to <see cref="DeviceImportInfo"/> domain model object.
        /// </summary>
        /// <param name="tableName">Table name to process.</param>
        /// <param name="dataTableObject">Table object.</param>
        /// <param name="parsedData">Interpreter result of MINEZO file.</param>
        internal void MapDeviceRecord(string tableName, InsertStatement dataTableObject, ParseInfo parsedData)
        {
            // Rows of every table are keyed by mo_id, so this lookup joins the printer, interface,
            // SNMP, tray, toner and managed-object rows of one device.
            var deviceId = dataTableObject.GetValue<string>(MoIdColumn);
            // Linear search over all devices collected so far, run once per row, so the work grows
            // with rows times devices; the first device whose id matches is used.
            var device = parsedData.Devices.FirstOrDefault(d => d.DeviceId == deviceId);
            if (tableName == ManagedObjectTable && device == null)
            {
                // we got a MO table entry for a managed object that wasn't imported by earlier tables
                return;
            }

            // Rows of the five device tables create the device the first time its id is seen. The
            // device is added before its fields are mapped, so later rows with the same id find
            // and extend this same object whatever table they come from.
            if (device == null)
            {
                // create empty device
                device = new DeviceImportInfo { DeviceId = deviceId, };
                parsedData.Devices.Add(device);
            }

            // A table name that matches no case still leaves the newly created, empty device in
            // the list, because the device is added before this switch and there is no default
            // case.
            switch (tableName)
            {
                case PrinterTable:
                    this.MapPrinter(dataTableObject, device);
                    break;
                case NetworkInterfaceTable:
                    this.MapNetworkInterface(dataTableObject, device);
                    break;
                case SnmpTargetTable:
                    this.MapSnmpTarget(dataTableObject, device);
                    break;
                case InputTrayListTable:
                    this.MapInputTray(dataTableObject, device);
                    break;
                case TonerListTable:
                    this.MapTonerList(dataTableObject, device);
                    break;
                case ManagedObjectTable:
                    var manageMode = dataTableObject.GetValue<string>("managed");
                    // A managed value of "false" marks the device as deleted and "true" clears the
                    // flag; bool.Parse ignores letter case and surrounding spaces, and throws on
                    // null or on any other text.
                    device.IsDeleted = !bool.Parse(manageMode);
                    break;
            }
        }

        /// <summary>
        /// Normalize the map of all toners converting from MINEZO to model.
        /// </summary>
        /// <param name="parsedData">Interpreter result of MINEZO file.</param>
        internal void AssignTonerLevels(ParseInfo parsedData)
        {
            // Runs after every toner row has been mapped, because the number of collected levels
            // decides which slots are filled. Devices with no toner rows keep their toner fields
            // unchanged.
            foreach (var deviceImportInfo in parsedData.Devices)
            {
                if (deviceImportInfo.TonerList.Count == 0)
                {
                    continue;
                }

                // The count of collected levels picks the layout. With eight or more, the first
                // eight go in pairs per colour in the order cyan, magenta, yellow, black. With
                // four to seven, the first four fill one slot per colour. With one to three, only
                // the black slot is filled.
                if (deviceImportInfo.TonerList.Count >= 8)
                {
                    deviceImportInfo.TonerLevelCyan = deviceImportInfo.TonerList[0];
                    deviceImportInfo.TonerLevelCyan2 = deviceImportInfo.TonerList[1];
                    deviceImportInfo.TonerLevelMagenta = deviceImportInfo.TonerList[2];
                    deviceImportInfo.TonerLevelMagenta2 = deviceImportInfo.TonerList[3];
                    deviceImportInfo.TonerLevelYellow = deviceImportInfo.TonerList[4];
                    deviceImportInfo.TonerLevelYellow2 = deviceImportInfo.TonerList[5];
                    deviceImportInfo.TonerLevelBlack = deviceImportInfo.TonerList[6];
                    deviceImportInfo.TonerLevelBlack2 = deviceImportInfo.TonerList[7];
                }
                else if (deviceImportInfo.TonerList.Count >= 4)
                {
                    // Example: a device with four collected levels 80, 60, 40, 20 gets cyan 80,
                    // magenta 60, yellow 40 and black 20, and Black2 is left as it was.
                    deviceImportInfo.TonerLevelCyan = deviceImportInfo.TonerList[0];
                    deviceImportInfo.TonerLevelMagenta = deviceImportInfo.TonerList[1];
                    deviceImportInfo.TonerLevelYellow = deviceImportInfo.TonerList[2];
                    deviceImportInfo.TonerLevelBlack = deviceImportInfo.TonerList[3];
                    // The fifth collected level goes to Black2 only when six or seven levels
                    // exist.
                    if (deviceImportInfo.TonerList.Count > 5)
                    {
                        deviceImportInfo.TonerLevelBlack2 = deviceImportInfo.TonerList[4];
                    }
                }
                else
                {
                    // Example: a single collected level of 50 becomes TonerLevelBlack, and every
                    // colour slot keeps its previous value.
                    deviceImportInfo.TonerLevelBlack = deviceImportInfo.TonerList[0];
                    // The second collected level goes to Black2 only when exactly three levels
                    // exist.
                    if (deviceImportInfo.TonerList.Count > 2)
                    {
                        deviceImportInfo.TonerLevelBlack2 = deviceImportInfo.TonerList[1];
                    }
                }
            }
        }

        /// <summary>
        /// Maps one statement of the older parser's form (<see cref="VELRITIX.Worker.ImportMinezo.Service.Models.InsertModel"/>):
        /// its columns and values are taken over as they are and mapped like <see cref="MapDeviceRecord"/>.
        /// </summary>
        internal void MapFileds(string tableName, VELRITIX.Worker.ImportMinezo.Service.Models.InsertModel insertModel, ParseInfo parsedData)
        {
            // Copies the older model's table name, field list and value list into a new
            // InsertStatement. Dispatch still uses the separate tableName argument, so this path
            // behaves exactly like a direct MapDeviceRecord call.
            var statement = new InsertStatement { TableName = insertModel.Table, Columns = insertModel.Fields, Values = insertModel.Values };
            this.MapDeviceRecord(tableName, statement, parsedData);
        }

        /// <summary>
        /// The pass over all collected devices once every statement is mapped: <see cref="AssignTonerLevels"/>.
        /// </summary>
        internal void MapFiledsFromList(ParseInfo parsedData)
        {
            // Must be called once, after all rows of the import have passed through
            // MapDeviceRecord or MapFileds, or toner levels that arrive later are not placed into
            // any slot.
            this.AssignTonerLevels(parsedData);
        }

        /// <summary>
        /// Mapping data of npdm_toner_list table to domain model.
        /// </summary>
        /// <param name="dataTableObject">Table object.</param>
        /// <param name="deviceImportInfo">Device import info domain model.</param>
        private void MapTonerList(InsertStatement dataTableObject, DeviceImportInfo deviceImportInfo)
        {
            var tonerLevel = dataTableObject.GetValue<int>("toner_current_level");
            // The feature_index value keys each level in TonerList, and AssignTonerLevels later
            // reads the levels back by 0, 1, 2 and so on. How TonerList treats a repeated index
            // depends on its own Add.
            var index = dataTableObject.GetValue<int>("feature_index");

            // Add toner level by index
            deviceImportInfo.TonerList.Add(index, tonerLevel);
        }

        /// <summary>
        /// Mapping data of npdm_network_interface table to domain model.
        /// </summary>
        /// <param name="dataTableObject">Table object.</param>
        /// <param name="deviceImportInfo">Device import info domain model.</param>
        private void MapNetworkInterface(InsertStatement dataTableObject, DeviceImportInfo deviceImportInfo)
        {
            // The raw text is stored even when it does not parse as an address; ConvertedIp is
            // only set for text that IPAddress.TryParse accepts, so a null or malformed value
            // leaves any earlier ConvertedIp in place.
            deviceImportInfo.IpAddress = dataTableObject.GetValue<string>("ip_address");
            if (IPAddress.TryParse(deviceImportInfo.IpAddress, out var tmp))
            {
                var convertedIp = IpHelper.GetConvertedIpAddress(tmp);
                deviceImportInfo.ConvertedIp = convertedIp;
            }

            // Host name and MAC address are copied as they are, with no parsing or checks.
            deviceImportInfo.HostName = dataTableObject.GetValue<string>("host_name");
            deviceImportInfo.MacAddress = dataTableObject.GetValue<string>("mac_address");

            // A null port leaves the existing TcpPort of the connection parameters unchanged
            // instead of overwriting it.
            var port = dataTableObject.GetValue<int?>("tcpip_port");
            if (port.HasValue)
            {
                deviceImportInfo.ConnParams.TcpPort = port.Value;
            }

            // The ssl column must hold text that bool.Parse accepts, such as "true" or "False";
            // null or any other text throws and stops the mapping of this row.
            var useSSL = dataTableObject.GetValue<string>("ssl");
            deviceImportInfo.ConnParams.IsUseSSL = bool.Parse(useSSL);

            var javaAuthSwitch = dataTableObject.GetValue<int?>("auth_mode_switch");

            if (javaAuthSwitch.HasValue)
            {
                // Only the value 2 selects CommandCenter, and every other number selects Basic.
                // For example, 0 or 1 both give Basic, while a null switch keeps the earlier
                // authentication type.
                deviceImportInfo.ConnParams.AuthenticationType = javaAuthSwitch.Value == 2 ? AuthenticateModeValues.CommandCenter : AuthenticateModeValues.Basic;
            }

            // Both password values are taken from the row through the EncryptHelper calls with
            // this mapper's logger, not copied as raw column text like the user name. The login
            // password uses the double-field variant and the command center value uses the
            // single-field one.
            deviceImportInfo.ConnParams.LoginUserName = dataTableObject.GetValue<string>("login_user_name");
            deviceImportInfo.ConnParams.LoginPassword = EncryptHelper.ReEncryptRecordDoubleField(dataTableObject, "login_password", this.Log);
            deviceImportInfo.ConnParams.CommandCenterPassword = EncryptHelper.ReEncryptRecordField(dataTableObject, "command_center_admin_login", this.Log);
        }

        /// <summary>
        /// Mapping data of npdm_snmp_target table to domain model.
        /// </summary>
        /// <param name="dataTableObject">Table object.</param>
        /// <param name="deviceImportInfo">Device import info domain model.</param>
        private void MapSnmpTarget(InsertStatement dataTableObject, DeviceImportInfo deviceImportInfo)
        {
            var snmpTimeout = dataTableObject.GetValue<int>("timeout");
            // The timeout column is read as milliseconds, and .Seconds takes only the seconds part
            // of the span, which is between 0 and 59. For example, 3000 gives 3 and 1500 gives 1,
            // because the partial second is dropped.
            deviceImportInfo.ConnParams.SnmpTimeout = TimeSpan.FromMilliseconds(snmpTimeout).Seconds;
            // Retry count and both community strings are copied straight from the row.
            deviceImportInfo.ConnParams.SnmpRetries = dataTableObject.GetValue<int>("retry");

            deviceImportInfo.ConnParams.ReadCommunity = dataTableObject.GetValue<string>("read_community");
            deviceImportInfo.ConnParams.WriteCommunity = dataTableObject.GetValue<string>("write_community");

            var userName = dataTableObject.GetValue<string>("user_name");
            // A null user name is stored as an empty string, so later code sees empty instead of
            // null.
            deviceImportInfo.ConnParams.SnmpV3UserName = string.IsNullOrEmpty(userName) ? string.Empty : userName;

            // The SNMPv3 password comes from user_password through the single-field EncryptHelper
            // call, the same one used for the command center value.
            deviceImportInfo.ConnParams.SnmpV3Password = EncryptHelper.ReEncryptRecordField(dataTableObject, "user_password", this.Log);

            var securityLevel = dataTableObject.GetValue<int?>("security_level");
            if (securityLevel.HasValue)
            {
                // The security level picks the two SNMPv3 flags: 0 turns both off, 1 turns on
                // authentication only, and 2 turns on both authentication and encryption. A null
                // level, or any other number, leaves both flags as they were.
                switch (securityLevel.Value)
                {
                    case 0:
                        deviceImportInfo.ConnParams.SnmpV3Authentycation = false;
                        deviceImportInfo.ConnParams.SnmpV3IsEncryption = false;
                        break;
                    case 1:
                        deviceImportInfo.ConnParams.SnmpV3Authentycation = true;
                        deviceImportInfo.ConnParams.SnmpV3IsEncryption = false;
                        break;
                    case 2:
                        deviceImportInfo.ConnParams.SnmpV3Authentycation = true;
                        deviceImportInfo.ConnParams.SnmpV3IsEncryption = true;
                        break;
                }
            }

            // Unlike the security-level flags, both protocol fields are always set: a missing hash
            // gives MD5 and a missing encryption name gives PrivProtocol.None.
            var hash = dataTableObject.GetValue<string>("hash");
            deviceImportInfo.ConnParams.SnmpV3AuthentycationMethod = GetAuthProtocol(hash);
            var encryption = dataTableObject.GetValue<string>("encryption");
            deviceImportInfo.ConnParams.SnmpV3EncryptionType = GetPrivProtocol(encryption);
        }

        /// <summary>
        /// Gets <see cref="PrivProtocol">privacy protocol</see>.
        /// </summary>
        /// <param name="encryption">Encryption name.</param>
        /// <returns>Returns privacy protocol.</returns>
        private PrivProtocol GetPrivProtocol(string encryption)
        {
            // An empty or null name maps to None without trying to parse it.
            if (string.IsNullOrEmpty(encryption))
            {
                return PrivProtocol.None;
            }

            // This overload of Enum.TryParse matches member names with case sensitivity and also
            // accepts numeric text. When parsing fails, the out value is the enum's default, and
            // that default is what gets returned.
            _ = Enum.TryParse(encryption, out PrivProtocol privProtocol);
            return privProtocol;
        }

        /// <summary>
        /// Gets <see cref="AuthProtocol">authentication protocol</see>.
        /// </summary>
        /// <param name="encryption">Hash name.</param>
        /// <returns>Returns authentication protocol.</returns>
        private AuthProtocol GetAuthProtocol(string encryption)
        {
            // Only the hash name sha1, in any letter case, selects SHA1. Every other value,
            // including empty or null, gives MD5.
            if (string.IsNullOrEmpty(encryption))
            {
                return AuthProtocol.MD5;
            }

            // ToLower uses the current culture; for example "SHA1" and "Sha1" both match here.
            if (encryption.ToLower() == "sha1")
            {
                return AuthProtocol.SHA1;
            }

            return AuthProtocol.MD5;
        }

        /// <summary>
        /// Mapping data of npdm_input_tray_list table to domain model.
        /// </summary>
        /// <param name="dataTableObject">Table object.</param>
        /// <param name="deviceImportInfo">Device import info domain model.</param>
        private void MapInputTray(InsertStatement dataTableObject, DeviceImportInfo deviceImportInfo)
        {
            // One tray row becomes one DeviceMediaInput, appended to the device, so a device gets
            // as many inputs as it has complete tray rows.
            var mediaInfo = new DeviceMediaInput();

            var mediaName = dataTableObject.GetValue<string>("input_model_name");
            var inputSizeName = dataTableObject.GetValue<string>("input_paper_size");
            var mediaType = dataTableObject.GetValue<int?>("input_media_type");

            // A tray row without a model name, media type or paper size is dropped completely, and
            // nothing is added. Capacity and current level may be null and are still stored.
            if (string.IsNullOrEmpty(mediaName) || !mediaType.HasValue || string.IsNullOrEmpty(inputSizeName))
            {
                return;
            }

            mediaInfo.MediaName = mediaName;
            mediaInfo.MediaCapacity = dataTableObject.GetValue<int?>("input_max_capacity");
            mediaInfo.MediaLevel = dataTableObject.GetValue<int?>("input_current_level");
            mediaInfo.MediaSize = inputSizeName;
            // The nullable media type becomes its digits as text; for example 3 becomes "3".
            mediaInfo.MediaType = mediaType.ToString();

            deviceImportInfo.Inputs.Add(mediaInfo);
        }

        /// <summary>
        /// Mapping data of npdm_printer table to domain model.
        /// </summary>
        /// <param name="dataTableObject">Table object.</param>
        /// <param name="deviceImportInfo">Device import info domain model.</param>
        private void MapPrinter(InsertStatement dataTableObject, DeviceImportInfo deviceImportInfo)
        {
            // Printer rows overwrite the identity, firmware and counter fields of the device, so
            // when several printer rows carry the same mo_id, the last one processed wins.
            deviceImportInfo.SerialNumber = dataTableObject.GetValue<string>("serial_number");

            deviceImportInfo.ModelName = dataTableObject.GetValue<string>("model_name");
            deviceImportInfo.BaseModelName = dataTableObject.GetValue<string>("based_model_name");

            // based_model_name must not be null, because Contains is called on it directly.
            if (deviceImportInfo.BaseModelName.Contains(LocalUsbDevicePrefix))
            {
                deviceImportInfo.IsLocalDeviceAgent = true;
                // Keeps the text after the first colon. For example, "LOCALUSBDEVICE:FS-1000"
                // becomes "FS-1000", and IsLocalDeviceAgent is set to true.
                deviceImportInfo.BaseModelName = deviceImportInfo.BaseModelName.Substring(deviceImportInfo.BaseModelName.IndexOf(":") + 1);
            }
            deviceImportInfo.AssetNumber = dataTableObject.GetValue<string>("asset_number");
            deviceImportInfo.Description = dataTableObject.GetValue<string>("description");
            var brandName = dataTableObject.GetValue<string>("brand_name");
            // A device whose model is supported gets "Jalrovik" as its brand, unless its brand
            // already reads "Jalrovik" in any letter case. The raw brand is always kept in
            // OemBrandName on the next line. For example, brand "Acme" with a supported model
            // gives BrandName "Jalrovik" and OemBrandName "Acme". A null brand_name throws here.
            deviceImportInfo.BrandName = !brandName.Equals("Jalrovik", StringComparison.OrdinalIgnoreCase) && this.IsSupportedModel(deviceImportInfo.ModelName) ? "Jalrovik" : brandName;
            deviceImportInfo.OemBrandName = brandName;
            deviceImportInfo.SysLocation = dataTableObject.GetValue<string>("sys_location");

            // Print speed, firmware versions and memory are nullable or plain text copies; a
            // missing column value is stored as null and is not skipped.
            deviceImportInfo.PrintSpeed = dataTableObject.GetValue<int?>("print_speed");

            var colorMono = dataTableObject.GetValue<string>("color_mono");
            if (!string.IsNullOrEmpty(colorMono))
            {
                // Only "black & white", compared in lower case, marks a mono device. Any other
                // non-empty text marks it as colour, and an empty value leaves IsColor unchanged.
                deviceImportInfo.IsColor = colorMono.ToLowerInvariant() != "black & white";
            }

            var duplexer = dataTableObject.GetValue<string>("duplexer");
            if (!string.IsNullOrEmpty(duplexer))
            {
                // Only "yes", in any letter case, sets duplex support; any other non-empty text
                // clears it, and empty text leaves the earlier value.
                deviceImportInfo.SupportDuplexer = duplexer.ToLowerInvariant() == "yes";
            }

            // Each firmware column lands in its own field; the names pair up one to one, such as
            // nic_version to NicFirmware and engine_version to EngineFirmware.
            deviceImportInfo.SystemFirmware = dataTableObject.GetValue<string>("system_firmware");
            deviceImportInfo.ScannerFirmware = dataTableObject.GetValue<string>("scan_system_firmware");
            deviceImportInfo.FaxFirmwarePort2 = dataTableObject.GetValue<string>("fax_port2_firmware");
            deviceImportInfo.PanelFirmware = dataTableObject.GetValue<string>("panel_firmware");
            deviceImportInfo.NicFirmware = dataTableObject.GetValue<string>("nic_version");
            deviceImportInfo.EngineFirmware = dataTableObject.GetValue<string>("engine_version");
            deviceImportInfo.FaxSystemFirmware = dataTableObject.GetValue<string>("fax_system_firmware");
            deviceImportInfo.TotalMemory = dataTableObject.GetValue<int?>("memory");

            // Each paper size has six counters. Column suffixes 1, 2 and 3 on full_color map to
            // the Low, Middle and High properties, so for example counter_a3_full_color3 fills
            // A3FullColorHigh.
            deviceImportInfo.Counters.A3BlackAndWhite = dataTableObject.GetValue<int?>("counter_a3_black_white");
            deviceImportInfo.Counters.A3FullColor = dataTableObject.GetValue<int?>("counter_a3_full_color");
            deviceImportInfo.Counters.A3FullColorHigh = dataTableObject.GetValue<int?>("counter_a3_full_color3");
            deviceImportInfo.Counters.A3FullColorLow = dataTableObject.GetValue<int?>("counter_a3_full_color1");
            deviceImportInfo.Counters.A3FullColorMiddle = dataTableObject.GetValue<int?>("counter_a3_full_color2");
            deviceImportInfo.Counters.A3SingleColor = dataTableObject.GetValue<int?>("counter_a3_single_color");

            deviceImportInfo.Counters.A4BlackAndWhite = dataTableObject.GetValue<int?>("counter_a4_black_white");
            deviceImportInfo.Counters.A4FullColor = dataTableObject.GetValue<int?>("counter_a4_full_color");
            deviceImportInfo.Counters.A4FullColorHigh = dataTableObject.GetValue<int?>("counter_a4_full_color3");
            deviceImportInfo.Counters.A4FullColorLow = dataTableObject.GetValue<int?>("counter_a4_full_color1");
            deviceImportInfo.Counters.A4FullColorMiddle = dataTableObject.GetValue<int?>("counter_a4_full_color2");
            deviceImportInfo.Counters.A4SingleColor = dataTableObject.GetValue<int?>("counter_a4_single_color");

            deviceImportInfo.Counters.A5BlackAndWhite = dataTableObject.GetValue<int?>("counter_a5_black_white");
            deviceImportInfo.Counters.A5FullColor = dataTableObject.GetValue<int?>("counter_a5_full_color");
            deviceImportInfo.Counters.A5FullColorHigh = dataTableObject.GetValue<int?>("counter_a5_full_color3");
            deviceImportInfo.Counters.A5FullColorLow = dataTableObject.GetValue<int?>("counter_a5_full_color1");
            deviceImportInfo.Counters.A5FullColorMiddle = dataTableObject.GetValue<int?>("counter_a5_full_color2");
            deviceImportInfo.Counters.A5SingleColor = dataTableObject.GetValue<int?>("counter_a5_single_color");

            deviceImportInfo.Counters.B4BlackAndWhite = dataTableObject.GetValue<int?>("counter_b4_black_white");
            deviceImportInfo.Counters.B4FullColor = dataTableObject.GetValue<int?>("counter_b4_full_color");
            deviceImportInfo.Counters.B4FullColorHigh = dataTableObject.GetValue<int?>("counter_b4_full_color3");
            deviceImportInfo.Counters.B4FullColorLow = dataTableObject.GetValue<int?>("counter_b4_full_color1");
            deviceImportInfo.Counters.B4FullColorMiddle = dataTableObject.GetValue<int?>("counter_b4_full_color2");
            deviceImportInfo.Counters.B4SingleColor = dataTableObject.GetValue<int?>("counter_b4_single_color");

            deviceImportInfo.Counters.B5BlackAndWhite = dataTableObject.GetValue<int?>("counter_b5_black_white");
            deviceImportInfo.Counters.B5FullColor = dataTableObject.GetValue<int?>("counter_b5_full_color");
            deviceImportInfo.Counters.B5FullColorHigh = dataTableObject.GetValue<int?>("counter_b5_full_color3");
            deviceImportInfo.Counters.B5FullColorLow = dataTableObject.GetValue<int?>("counter_b5_full_color1");
            deviceImportInfo.Counters.B5FullColorMiddle = dataTableObject.GetValue<int?>("counter_b5_full_color2");
            deviceImportInfo.Counters.B5SingleColor = dataTableObject.GetValue<int?>("counter_b5_single_color");

            deviceImportInfo.Counters.Banner1BlackAndWhite = dataTableObject.GetValue<int?>("counter_banner1_black_white");
            deviceImportInfo.Counters.Banner1FullColor = dataTableObject.GetValue<int?>("counter_banner1_full_color");
            deviceImportInfo.Counters.Banner1FullColorHigh = dataTableObject.GetValue<int?>("counter_banner1_full_color3");
            deviceImportInfo.Counters.Banner1FullColorLow = dataTableObject.GetValue<int?>("counter_banner1_full_color1");
            deviceImportInfo.Counters.Banner1FullColorMiddle = dataTableObject.GetValue<int?>("counter_banner1_full_color2");
            deviceImportInfo.Counters.Banner1SingleColor = dataTableObject.GetValue<int?>("counter_banner1_single_color");

            deviceImportInfo.Counters.Banner2BlackAndWhite = dataTableObject.GetValue<int?>("counter_banner2_black_white");
            deviceImportInfo.Counters.Banner2FullColor = dataTableObject.GetValue<int?>("counter_banner2_full_color");
            deviceImportInfo.Counters.Banner2FullColorHigh = dataTableObject.GetValue<int?>("counter_banner2_full_color3");
            deviceImportInfo.Counters.Banner2FullColorLow = dataTableObject.GetValue<int?>("counter_banner2_full_color1");
            deviceImportInfo.Counters.Banner2FullColorMiddle = dataTableObject.GetValue<int?>("counter_banner2_full_color2");
            deviceImportInfo.Counters.Banner2SingleColor = dataTableObject.GetValue<int?>("counter_banner2_single_color");

            deviceImportInfo.Counters.CopierBlackAndWhite = dataTableObject.GetValue<int?>("counter_copier_black_white");
            deviceImportInfo.Counters.CopierFullColor = dataTableObject.GetValue<int?>("counter_copier_full_color");
            // Copier columns differ from the other sizes: their Low, Middle and High variants end
            // in full_color_copier1, 2 and 3.
            deviceImportInfo.Counters.CopierFullColorHigh = dataTableObject.GetValue<int?>("counter_copier_full_color_copier3");
            deviceImportInfo.Counters.CopierFullColorLow = dataTableObject.GetValue<int?>("counter_copier_full_color_copier1");
            deviceImportInfo.Counters.CopierFullColorMiddle = dataTableObject.GetValue<int?>("counter_copier_full_color_copier2");
            deviceImportInfo.Counters.CopierSingleColor = dataTableObject.GetValue<int?>("counter_copier_single_color");

            // Duplex counters count sides printed, not paper sizes, so they have one-sided,
            // two-sided and total columns only.
            deviceImportInfo.Counters.DuplexOneSided = dataTableObject.GetValue<int?>("counter_duplex_1sided");
            deviceImportInfo.Counters.DuplexTwoSided = dataTableObject.GetValue<int?>("counter_duplex_2sided");
            deviceImportInfo.Counters.DuplexTotal = dataTableObject.GetValue<int?>("counter_duplex_total");

            deviceImportInfo.Counters.FolioBlackAndWhite = dataTableObject.GetValue<int?>("counter_folio_black_white");
            deviceImportInfo.Counters.FolioFullColor = dataTableObject.GetValue<int?>("counter_folio_full_color");
            deviceImportInfo.Counters.FolioFullColorHigh = dataTableObject.GetValue<int?>("counter_folio_full_color3");
            deviceImportInfo.Counters.FolioFullColorLow = dataTableObject.GetValue<int?>("counter_folio_full_color1");
            deviceImportInfo.Counters.FolioFullColorMiddle = dataTableObject.GetValue<int?>("counter_folio_full_color2");
            deviceImportInfo.Counters.FolioSingleColor = dataTableObject.GetValue<int?>("counter_folio_single_color");

            deviceImportInfo.Counters.LedgerBlackAndWhite = dataTableObject.GetValue<int?>("counter_ledger_black_white");
            deviceImportInfo.Counters.LedgerFullColor = dataTableObject.GetValue<int?>("counter_ledger_full_color");
            deviceImportInfo.Counters.LedgerFullColorHigh = dataTableObject.GetValue<int?>("counter_ledger_full_color3");
            deviceImportInfo.Counters.LedgerFullColorLow = dataTableObject.GetValue<int?>("counter_ledger_full_color1");
            deviceImportInfo.Counters.LedgerFullColorMiddle = dataTableObject.GetValue<int?>("counter_ledger_full_color2");
            deviceImportInfo.Counters.LedgerSingleColor = dataTableObject.GetValue<int?>("counter_ledger_single_color");

            deviceImportInfo.Counters.LegalBlackAndWhite = dataTableObject.GetValue<int?>("counter_legal_black_white");
            deviceImportInfo.Counters.LegalFullColor = dataTableObject.GetValue<int?>("counter_legal_full_color");
            deviceImportInfo.Counters.LegalFullColorHigh = dataTableObject.GetValue<int?>("counter_legal_full_color3");
            deviceImportInfo.Counters.LegalFullColorLow = dataTableObject.GetValue<int?>("counter_legal_full_color1");
            deviceImportInfo.Counters.LegalFullColorMiddle = dataTableObject.GetValue<int?>("counter_legal_full_color2");
            deviceImportInfo.Counters.LegalSingleColor = dataTableObject.GetValue<int?>("counter_legal_single_color");

            deviceImportInfo.Counters.LetterBlackAndWhite = dataTableObject.GetValue<int?>("counter_letter_black_white");
            deviceImportInfo.Counters.LetterFullColor = dataTableObject.GetValue<int?>("counter_letter_full_color");
            deviceImportInfo.Counters.LetterFullColorHigh = dataTableObject.GetValue<int?>("counter_letter_full_color3");
            deviceImportInfo.Counters.LetterFullColorLow = dataTableObject.GetValue<int?>("counter_letter_full_color1");
            deviceImportInfo.Counters.LetterFullColorMiddle = dataTableObject.GetValue<int?>("counter_letter_full_color2");
            deviceImportInfo.Counters.LetterSingleColor = dataTableObject.GetValue<int?>("counter_letter_single_color");

            deviceImportInfo.Counters.Other1BlackAndWhite = dataTableObject.GetValue<int?>("counter_other1_black_white");
            deviceImportInfo.Counters.Other1FullColor = dataTableObject.GetValue<int?>("counter_other1_full_color");
            deviceImportInfo.Counters.Other1FullColorHigh = dataTableObject.GetValue<int?>("counter_other1_full_color3");
            deviceImportInfo.Counters.Other1FullColorLow = dataTableObject.GetValue<int?>("counter_other1_full_color1");
            deviceImportInfo.Counters.Other1FullColorMiddle = dataTableObject.GetValue<int?>("counter_other1_full_color2");
            deviceImportInfo.Counters.Other1SingleColor = dataTableObject.GetValue<int?>("counter_other1_single_color");

            deviceImportInfo.Counters.Other2BlackAndWhite = dataTableObject.GetValue<int?>("counter_other2_black_white");
            deviceImportInfo.Counters.Other2FullColor = dataTableObject.GetValue<int?>("counter_other2_full_color");
            deviceImportInfo.Counters.Other2FullColorHigh = dataTableObject.GetValue<int?>("counter_other2_full_color3");
            deviceImportInfo.Counters.Other2FullColorLow = dataTableObject.GetValue<int?>("counter_other2_full_color1");
            deviceImportInfo.Counters.Other2FullColorMiddle = dataTableObject.GetValue<int?>("counter_other2_full_color2");
            deviceImportInfo.Counters.Other2SingleColor = dataTableObject.GetValue<int?>("counter_other2_single_color");

            // The printer group fills black-and-white and the three full-colour levels only; no
            // single-colour column is read for it.
            deviceImportInfo.Counters.PrinterBlackAndWhite = dataTableObject.GetValue<int?>("counter_printer_black_white");
            deviceImportInfo.Counters.PrinterFullColor = dataTableObject.GetValue<int?>("counter_printer_full_color");
            deviceImportInfo.Counters.PrinterFullColorHigh = dataTableObject.GetValue<int?>("counter_printer_full_color3");
            deviceImportInfo.Counters.PrinterFullColorLow = dataTableObject.GetValue<int?>("counter_printer_full_color1");
            deviceImportInfo.Counters.PrinterFullColorMiddle = dataTableObject.GetValue<int?>("counter_printer_full_color2");

            deviceImportInfo.Counters.StatementBlackAndWhite = dataTableObject.GetValue<int?>("counter_statement_black_white");
            deviceImportInfo.Counters.StatementFullColor = dataTableObject.GetValue<int?>("counter_statement_full_color");
            deviceImportInfo.Counters.StatementFullColorHigh = dataTableObject.GetValue<int?>("counter_statement_full_color3");
            deviceImportInfo.Counters.StatementFullColorLow = dataTableObject.GetValue<int?>("counter_statement_full_color1");
            deviceImportInfo.Counters.StatementFullColorMiddle = dataTableObject.GetValue<int?>("counter_statement_full_color2");
            deviceImportInfo.Counters.StatementSingleColor = dataTableObject.GetValue<int?>("counter_statement_single_color");

            // Per-size totals come from counter_size columns, separate from the colour-split
            // counters above, so the code never adds them up or checks them against each other.
            deviceImportInfo.Counters.A3Total = dataTableObject.GetValue<int?>("counter_size_a3");
            deviceImportInfo.Counters.B4Total = dataTableObject.GetValue<int?>("counter_size_b4");
            deviceImportInfo.Counters.A4Total = dataTableObject.GetValue<int?>("counter_size_a4");
            deviceImportInfo.Counters.B5Total = dataTableObject.GetValue<int?>("counter_size_b5");
            deviceImportInfo.Counters.A5Total = dataTableObject.GetValue<int?>("counter_size_a5");
            deviceImportInfo.Counters.FolioTotal = dataTableObject.GetValue<int?>("counter_size_folio");
            deviceImportInfo.Counters.LedgerTotal = dataTableObject.GetValue<int?>("counter_size_ledger");
            deviceImportInfo.Counters.LegalTotal = dataTableObject.GetValue<int?>("counter_size_legal");
            deviceImportInfo.Counters.LetterTotal = dataTableObject.GetValue<int?>("counter_size_letter");
            deviceImportInfo.Counters.StatementTotal = dataTableObject.GetValue<int?>("counter_size_statement");
            deviceImportInfo.Counters.Banner1Total = dataTableObject.GetValue<int?>("counter_size_banner1");
            deviceImportInfo.Counters.Banner2Total = dataTableObject.GetValue<int?>("counter_size_banner2");
            deviceImportInfo.Counters.Other1Total = dataTableObject.GetValue<int?>("counter_size_other1");
            deviceImportInfo.Counters.Other2Total = dataTableObject.GetValue<int?>("counter_size_other2");
            // Totals for print, copy, scan and fax are read as the row states them, not computed
            // from the per-size counters.
            deviceImportInfo.Counters.TotalBlackWhiteResult = dataTableObject.GetValue<int?>("counter_printed_total_blackwhite");
            deviceImportInfo.Counters.TotalCopierPagesResult = dataTableObject.GetValue<int?>("counter_printed_copier_total");
            deviceImportInfo.Counters.FaxBlackAndWhite = dataTableObject.GetValue<int?>("counter_fax_black_white");
            deviceImportInfo.Counters.TotalPrintedPagesResult = dataTableObject.GetValue<int?>("counter_printed_printer_total");
            deviceImportInfo.Counters.TotalTotal = dataTableObject.GetValue<int?>("counter_printed_total_total");
            deviceImportInfo.Counters.TotalScannedPagesResult = dataTableObject.GetValue<int?>("counter_scanned_total");
            deviceImportInfo.Counters.TotalFullColorResult = dataTableObject.GetValue<int?>("counter_printed_total_fullcolor");
            // The low, middle and high totals of printed full colour go to Level1, Level2 and
            // Level3 in that order.
            deviceImportInfo.Counters.FullColorPrintedPagesLevel1 = dataTableObject.GetValue<int?>("counter_printed_total_fullcolor_low");
            deviceImportInfo.Counters.FullColorPrintedPagesLevel2 = dataTableObject.GetValue<int?>("counter_printed_total_fullcolor_middle");
            deviceImportInfo.Counters.FullColorPrintedPagesLevel3 = dataTableObject.GetValue<int?>("counter_printed_total_fullcolor_high");
            deviceImportInfo.Counters.TotalSingleColorResult = dataTableObject.GetValue<int?>("counter_printed_total_singlecolor");
            // Scan totals are split by origin into copier, fax and other, and each comes from its
            // own column.
            deviceImportInfo.Counters.CopierTotalScaned = dataTableObject.GetValue<int?>("counter_scanned_copier");
            deviceImportInfo.Counters.FaxTotalScaned = dataTableObject.GetValue<int?>("counter_scanned_fax");
            deviceImportInfo.Counters.OtherTotalScaned = dataTableObject.GetValue<int?>("counter_scanned_other");
        }

        /// <summary>
        /// Checks if a device is a Jalrovik one or is OEM device from a manufacturer supported by this application.
        /// In this case the brand name will be considered as OEM manufacturer.
        /// </summary>
        /// <param name="modelName">The model name.</param>
        /// <returns><c>true</c> if it is jalrovik; otherwise <c>false</c>.</returns>
        private bool IsSupportedModel(string modelName)
        {
            // A model counts as supported when any brand's model table has it as a key; the loop
            // returns at the first match and does not check the other brands.
            foreach (var brandModelMapping in OemModelHandler.Instance.OemToJalrovikModelNameMapping)
            {
                if (brandModelMapping.Value.ContainsKey(modelName))
                {
                    return true;
                }
            }

            // Otherwise the model is supported only if BrandNameHandler returns a non-empty OEM
            // brand name for it. A null or empty result gives false, and MapPrinter then keeps the
            // raw brand name.
            return !string.IsNullOrEmpty(BrandNameHandler.Instance.GetOemBrandName(modelName));
        }
    }
}
