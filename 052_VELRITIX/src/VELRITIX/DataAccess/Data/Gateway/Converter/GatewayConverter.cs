/*
 * Turns rows from already-executed IDataReader result sets into the agent, device registration,
 * optional-function, option-unit, application, connection, consumable, counter and alert models
 * used by the gateway data layer. Each internal method calls Read() on the reader itself, so a
 * caller that advances the reader first loses the first row. Methods that return lists consume
 * every remaining row. Methods that return a single object either stop after the first row or
 * convert every row and keep only the first. Columns are found by name through GetOrdinal, which
 * throws when the result set lacks that column. Integer codes become enums either through an
 * Enum.IsDefined check with a fallback member or by a direct cast.
 */
using VELRITIX.DataAccess.Data.Device.Models;
using VELRITIX.DataAccess.Data.DeviceRegistration.Models;
using VELRITIX.DataAccess.Data.Gateway.Model;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.Gateway;
using DeviceConsumables = VELRITIX.Utility.DomainModel.Device.DeviceConsumables;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using OBROVIK.DataAccess.DbController.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VELRITIX.DataAccess.Data.Gateway.Converter
{
    /// <summary>
    /// Holds no fields, so its static methods share no state between calls; each call works only on
    /// the reader it is given.
    /// </summary>
    public class GatewayConverter
    {
        /// <summary>
        /// Reads from the reader's current position to the end and calls convert once per row. The
        /// reader is exhausted on return, and an empty result set gives an empty list, never null.
        /// The converter must read only the current row's columns and must not call Read itself, or
        /// rows would be skipped.
        /// </summary>
        private static List<T> ConvertDataReaderToList<T>(IDataReader dataReader, Func<IDataReader, T> convert)
        {
            List<T> results = new List<T>();

            while (dataReader.Read())
            {
                // convert sees the reader positioned on the row just read, which is why it
                // receives the reader itself rather than a copy of the row.
                T result = convert(dataReader);
                results.Add(result);
            }

            return results;
        }

        /// <summary>
        /// Converts every row but keeps only the first. Extra rows are still converted, so a bad
        /// value in any of them throws, and an empty result set yields null.
        /// </summary>
        internal static AgentSettingsInfo ReadAgentSettings(IDataReader reader)
        {
            return ConvertDataReaderToList(reader, AgentSettingsConvert).FirstOrDefault();
        }

        /// <summary>
        /// All ten columns are read with GetString or GetInt32 and no IsDBNull check, so the result
        /// set must hold non-null values in each. The two integer columns are cast straight to
        /// their enum types, so an integer with no matching member passes through as an unnamed
        /// enum value rather than falling back as the optional-function helpers do.
        /// </summary>
        private static AgentSettingsInfo AgentSettingsConvert(IDataReader reader)
        {
            return new AgentSettingsInfo
            {
                AgentId = reader.GetString(reader.GetOrdinal("agent_id")),
                DeviceRestURL = reader.GetString(reader.GetOrdinal("device_rest_url")),
                UserName = reader.GetString(reader.GetOrdinal("user_name")),
                Password = reader.GetString(reader.GetOrdinal("password")),
                Description = reader.GetString(reader.GetOrdinal("description")),
                AccessCode = reader.GetString(reader.GetOrdinal("access_code")),
                ConnectionMode = (ConnectionMode)reader.GetInt32(reader.GetOrdinal("connection_mode")),
                DeviceRegistraionMode = (DeviceRegistrationMode)reader.GetInt32(reader.GetOrdinal("device_registration_mode")),
                AccessToken = reader.GetString(reader.GetOrdinal("access_token")),
                RefreshToken = reader.GetString(reader.GetOrdinal("refresh_token"))
            };
        }

        /// <summary>
        /// Returns null for a database NULL and the column's text otherwise. This lets
        /// ReadDeviceRegistration read its many optional text columns without repeating the
        /// IsDBNull check for each one.
        /// </summary>
        private static string? GetNullableString(
            IDataReader reader, string colName)
        {
            if (reader.IsDBNull(reader.GetOrdinal(colName)))
            {
                return null;
            }
            return reader.GetString(reader.GetOrdinal(colName));
        }

        /// <summary>
        /// Maps a database NULL to false, so a caller cannot tell a stored false from a missing
        /// value; the two registration flags depend on this.
        /// </summary>
        private static bool GetOptionalBool(IDataReader reader, string colName)
        {
            if (reader.IsDBNull(reader.GetOrdinal(colName)))
            {
                return false;
            }
            return reader.GetBoolean(reader.GetOrdinal(colName));
        }

        /// <summary>
        /// Builds a model from the first row only: the return inside the loop ends the method after
        /// one row, so any further rows stay unread. An empty result set falls through to return
        /// null, so callers have to handle null as the not-found case.
        /// </summary>
        internal static DeviceRegistrationModel ReadDeviceRegistration(IDataReader reader)
        {
            while (reader.Read())
            {
                var deviceRegistrationModel = new DeviceRegistrationModel();
                // Text columns go through GetNullableString, so a NULL becomes null rather than an
                // empty string.
                deviceRegistrationModel.DeviceId = GetNullableString(reader, "device_id");
                deviceRegistrationModel.ModelName = GetNullableString(reader, "model_name");
                deviceRegistrationModel.BaseModelName = GetNullableString(reader, "base_model_name");
                deviceRegistrationModel.SerialNumber = GetNullableString(reader, "serial_number");
                deviceRegistrationModel.IPAddress = GetNullableString(reader, "ip_address");
                deviceRegistrationModel.Desciption = GetNullableString(reader, "sys_description");
                deviceRegistrationModel.BrandName = GetNullableString(reader, "brand_name");
                deviceRegistrationModel.OemBrandName = GetNullableString(reader, "oem_brand_name");
                deviceRegistrationModel.MacAddress = GetNullableString(reader, "mac_address");
                deviceRegistrationModel.AssetNumber = GetNullableString(reader, "asset_number");
                deviceRegistrationModel.HostName = GetNullableString(reader, "host_name");
                deviceRegistrationModel.TonerContainerBlack = GetNullableString(reader, "toner_container_name_black");
                deviceRegistrationModel.TonerContainerCyan = GetNullableString(reader, "toner_container_name_cyan");
                deviceRegistrationModel.TonerContainerMagenta = GetNullableString(reader, "toner_container_name_magenta");
                deviceRegistrationModel.TonerContaineYellow = GetNullableString(reader, "toner_container_name_yellow");
                deviceRegistrationModel.TonerContainerWaste = GetNullableString(reader, "toner_container_name_waste");
                // print_speed is the only integer column here, so it gets its own IsDBNull check;
                // that keeps PrintSpeed null instead of letting GetInt32 fail on a NULL.
                if (reader.IsDBNull(reader.GetOrdinal("print_speed")))
                {
                    deviceRegistrationModel.PrintSpeed = null;
                }
                else
                {
                    deviceRegistrationModel.PrintSpeed = reader.GetInt32(reader.GetOrdinal("print_speed"));
                }
                // Both capability flags go through GetOptionalBool, so a NULL in either column
                // reads as false.
                deviceRegistrationModel.SupportDuplex = GetOptionalBool(reader, "support_duplexer");
                deviceRegistrationModel.SupportColorMono = GetOptionalBool(reader, "color_mono");
                deviceRegistrationModel.SubnetMask = GetNullableString(reader, "subnet_mask");
                deviceRegistrationModel.SystemFirmware = GetNullableString(reader, "system_firmware");
                deviceRegistrationModel.ScannerFirmware = GetNullableString(reader, "scanner_firmware");
                deviceRegistrationModel.FaxFirmwarePort1 = GetNullableString(reader, "fax_firmware_port1");
                deviceRegistrationModel.FaxFirmwarePort2 = GetNullableString(reader, "fax_firmware_port2");
                deviceRegistrationModel.PanelFirmware = GetNullableString(reader, "panel_firmware");
                deviceRegistrationModel.NicFirmware = GetNullableString(reader, "nic_firmware");
                deviceRegistrationModel.HyPasFirmware = GetNullableString(reader, "hypas_emd_firmware");
                deviceRegistrationModel.BrowserFirmware = GetNullableString(reader, "browser_firmware");
                deviceRegistrationModel.EngineFirmware = GetNullableString(reader, "engine_firmware");
                deviceRegistrationModel.EnhancementPackage = GetNullableString(reader, "enhancement_package");
                deviceRegistrationModel.ColorFirmware1 = GetNullableString(reader, "color1_firmware");
                deviceRegistrationModel.ColorFirmware2 = GetNullableString(reader, "color2_firmware");
                deviceRegistrationModel.FaxSystemFirmware = GetNullableString(reader, "fax_system_firmware");
                deviceRegistrationModel.MotorFirmware = GetNullableString(reader, "motor_firmware");
                deviceRegistrationModel.HighVoltFirmware = GetNullableString(reader, "highvolt_firmware");
                deviceRegistrationModel.Mailbox3000Firmware = GetNullableString(reader, "mailbox3000_firmware");
                deviceRegistrationModel.Finisher1000Firmware = GetNullableString(reader, "finisher1000_firmware");
                deviceRegistrationModel.Finisher3000MainframeFirmware = GetNullableString(reader, "finisher3000_mainframe_firmware");
                deviceRegistrationModel.Feeder3000Firmware = GetNullableString(reader, "feeder3000_firmware");
                deviceRegistrationModel.SleepFirmware = GetNullableString(reader, "sleep_firmware");
                deviceRegistrationModel.PanelOptionalLanguageFirmware = GetNullableString(reader, "panel_optional_language_fw");
                deviceRegistrationModel.OptionalLanguagesFirmware = GetNullableString(reader, "optional_languages_firmware");
                deviceRegistrationModel.PanelDictionaryFirmware = GetNullableString(reader, "panel_dictionary_firmware");
                deviceRegistrationModel.Feeder500Firmware = GetNullableString(reader, "feeder500_firmware");
                deviceRegistrationModel.Finisher3000MiddleFirmware = GetNullableString(reader, "finisher3000_middle_firmware");
                deviceRegistrationModel.ColorTable1ForCopyFirmware = GetNullableString(reader, "color_table1_for_copy_firmware");
                deviceRegistrationModel.ColorTable2ForCopyFirmware = GetNullableString(reader, "color_table2_for_copy_firmware");
                deviceRegistrationModel.SolutionFirmware = GetNullableString(reader, "solution_firmware");
                deviceRegistrationModel.DocumentProcessorFirmware = GetNullableString(reader, "document_processor_firmware");
                deviceRegistrationModel.Feeder500ExFirmware = GetNullableString(reader, "feeder500_ex_firmware");
                deviceRegistrationModel.SubPanelFirmware = GetNullableString(reader, "subpanel_firmware");
                deviceRegistrationModel.OCRFirmware = GetNullableString(reader, "ocr_firmware");
                deviceRegistrationModel.ECMFirmware = GetNullableString(reader, "ecm_firmware");
                deviceRegistrationModel.Finisher300InnerFirmware = GetNullableString(reader, "finisher300_inner_firmware");
                deviceRegistrationModel.FeederCommonFirmware = GetNullableString(reader, "feeder_common_firmware");
                deviceRegistrationModel.Finisher10003000MainFirmware = GetNullableString(reader, "finisher10003000_main_firmware");
                deviceRegistrationModel.OptionalCassette2Firmware = GetNullableString(reader, "optional_cassette2_firmware");
                deviceRegistrationModel.OptionalCassette3Firmware = GetNullableString(reader, "optional_cassette3_firmware");
                deviceRegistrationModel.OptionalCassette4Firmware = GetNullableString(reader, "optional_cassette4_firmware");
                return deviceRegistrationModel;
            }
            return null;
        }

        /// <summary>
        /// Converts every remaining row with MapOptionalFunction, in reader order; an empty result
        /// set returns an empty list.
        /// </summary>
        internal static List<OptionalFunction> ReadOptionalFunctions(IDataReader reader)
        {
            List<OptionalFunction> ret = new List<OptionalFunction>();
#pragma warning disable IDE0058 // Expression value is never used
            while (reader.Read())
            {
                ret.Add(MapOptionalFunction(reader));
            }
#pragma warning restore IDE0058 // Expression value is never used
            return ret;
        }

        /// <summary>
        /// Maps the current row without moving the reader, so any caller that drives Read itself
        /// can use it. The arguments are positional and must stay in the order of the
        /// OptionalFunction constructor's parameters. remaining_counts and expiration_date go
        /// through the nullable extension readers, while the two is_* flags use GetBoolean and need
        /// non-null values.
        /// </summary>
        internal static OptionalFunction MapOptionalFunction(IDataReader reader)
        {
            return new OptionalFunction(
                GetOptionalFunctionType(reader),
                GetStatusType(reader),
                GetLicenseType(reader),
                reader.GetIntNullable("remaining_counts"),
                reader.GetDateTimeNullable("expiration_date"),
                reader.GetBoolean(reader.GetOrdinal("is_key_required")),
                reader.GetBoolean(reader.GetOrdinal("is_trial_activation_supported"))
            );
        }

        /// <summary>
        /// Guards the cast with Enum.IsDefined. A stored type code that matches no
        /// OptionalFunctionType member becomes Invalid rather than an unnamed enum value, so codes
        /// the enum does not know about still map to a named member.
        /// </summary>
        private static OptionalFunctionType GetOptionalFunctionType(IDataReader reader)
        {
            var value = reader.GetInt32(reader.GetOrdinal("type"));
            if (Enum.IsDefined(typeof(OptionalFunctionType), value))
            {
                return (OptionalFunctionType)value;
            }

            return OptionalFunctionType.Invalid;
        }
        /// <summary>
        /// Same guard as GetOptionalFunctionType, applied to license_type: a code with no
        /// LicenseType member comes back as None.
        /// </summary>
        private static LicenseType GetLicenseType(IDataReader reader)
        {
            var value = reader.GetInt32(reader.GetOrdinal("license_type"));
            if (Enum.IsDefined(typeof(LicenseType), value))
            {
                return (LicenseType)value;
            }

            // 0: None
            return LicenseType.None;
        }

        /// <summary>
        /// Same guard, applied to the status column, with NotRegistered as the fallback for an
        /// undefined code.
        /// </summary>
        private static StatusType GetStatusType(IDataReader reader)
        {
            var value = reader.GetInt32(reader.GetOrdinal("status"));
            if (Enum.IsDefined(typeof(StatusType), value))
            {
                return (StatusType)value;
            }

            // 1: 未登録
            return StatusType.NotRegistered;
        }

        /// <summary>
        /// Produces one DeviceOptionUnit per row, in reader order; an empty result set gives an
        /// empty list.
        /// </summary>
        internal static List<DeviceOptionUnit> ReadDeviceOptionUnits(IDataReader reader)
        {
            List<DeviceOptionUnit> results = new List<DeviceOptionUnit>();

            while (reader.Read())
            {
                DeviceOptionUnit deviceOptionUnit = DeviceOptionUnitConvert(reader);
                results.Add(deviceOptionUnit);
            }

            return results;
        }

        /// <summary>
        /// Produces one HyPASApplication per row through HyPASApplicationConvert. Rows are neither
        /// filtered nor deduplicated by device or application id.
        /// </summary>
        internal static List<HyPASApplication> ReadHyPasApplications(IDataReader reader)
        {
            List<HyPASApplication> results = new List<HyPASApplication>();
            while (reader.Read())
            {

                HyPASApplication hypasApplication = HyPASApplicationConvert(reader);
                results.Add(hypasApplication);
            }

            return results;
        }

        /// <summary>
        /// Fills the application field by field. The category column holds a single comma-separated
        /// text value, which is expanded here into the Category list.
        /// </summary>
        private static HyPASApplication HyPASApplicationConvert(IDataReader reader)
        {
            HyPASApplication hypasApplication = new HyPASApplication();
            hypasApplication.DeviceId = reader.GetString(reader.GetOrdinal("device_id"));
            hypasApplication.Id = reader.GetString(reader.GetOrdinal("application_id"));
            // Category starts as an empty collection, so it is never null, even when the category
            // text is empty and the parsing block is skipped.
            hypasApplication.Category = [];
            hypasApplication.Name = reader.GetString(reader.GetOrdinal("name"));
            hypasApplication.Status = reader.GetEnum<HyPASStatus>("status");
            // category is read with GetString as a required column. An empty string skips the
            // parsing block and leaves Category empty.
            string category = reader.GetString(reader.GetOrdinal("category"));
            if (!string.IsNullOrEmpty(category))
            {
                // RemoveEmptyEntries drops the blanks that doubled or trailing commas produce. For
                // example, a stored value of "X,,Y," splits into just the two tokens X and Y.
                string[] categoryList = category.Split(
                    [','],
                    StringSplitOptions.RemoveEmptyEntries);

                foreach (string item in categoryList)
                {
                    // Enum.TryParse without an ignoreCase argument matches member names
                    // case-sensitively and also accepts numeric text. Any token it cannot parse is
                    // skipped silently, so an unrecognised category just does not appear in the
                    // list.
                    if (Enum.TryParse(
                            item,
                            out HyPASCategory hypasCategory))
                    {
                        hypasApplication.Category.Add(hypasCategory);
                    }
                }
            }
            hypasApplication.LicenseType = reader.GetEnum<HyPASLicenseType>("license");
            hypasApplication.LicenseDate = reader.GetDateTimeNullable("license_date");
            hypasApplication.Type = reader.GetEnum<HyPASProgramType>("type");
            hypasApplication.Version = reader.GetString(reader.GetOrdinal("version"));
            // remaining_trial_counts is read with GetInt32 rather than a nullable helper, so this
            // column needs a non-null value, unlike the two date columns on either side of it.
            hypasApplication.RemainingTrialCounts = reader.GetInt32(reader.GetOrdinal("remaining_trial_counts"));
            hypasApplication.TrialExpirationDate = reader.GetDateTimeNullable("expiration_date_of_trial");
            hypasApplication.StateType = reader.GetEnum<HyPASStateType>("application_state");
            return hypasApplication;
        }

        /// <summary>
        /// Reads both unit columns as required strings, with no IsDBNull check.
        /// </summary>
        private static DeviceOptionUnit DeviceOptionUnitConvert(IDataReader reader)
        {
            return new DeviceOptionUnit()
            {
                Category = reader.GetString(reader.GetOrdinal("unit_category")),
                Name = reader.GetString(reader.GetOrdinal("unit_name"))
            };
        }

        /// <summary>
        /// Reads the first row only and returns null when there is none. The connection details
        /// come from DeviceConverter.FillConnectionParams. When that call reports false, the
        /// adaptor is built with a null connection-params object instead of a partly filled one.
        /// </summary>
        internal static DeviceAdaptorParams? ReadDeviceAdaptorParams(IDataReader reader)
        {
            if (!reader.Read())
            {
                return null;
            }

            DeviceConnectionParams deviceConnectionParams = new DeviceConnectionParams();
            if (!Device.DeviceConverter.FillConnectionParams(reader, deviceConnectionParams))
            {
                deviceConnectionParams = null;
            }

            DeviceAdaptorParams ret = new DeviceAdaptorParams(deviceConnectionParams);
            // base_model_name and brand_name may stay null, and model_name falls back to an empty
            // string. ip_address and serial_number are read as required strings, so a NULL in
            // either of those two columns fails the read.
            ret.BaseModelName = reader.GetStringNullable("base_model_name");
            ret.BrandName = reader.GetStringNullable("brand_name");
            ret.IpAddress = reader.GetString(reader.GetOrdinal("ip_address"));
            ret.ModelName = reader.GetStringNullable("model_name") ?? string.Empty;
            ret.SerialNumber = reader.GetString(reader.GetOrdinal("serial_number"));
            ((DeviceConnectionParams)ret).IsLocalDeviceAgent = reader.GetBoolean(reader.GetOrdinal("is_local_device_agent"));

            // Only the part after the first dot of system_firmware is stored as
            // SystemFirmwareVersion. For example, "1.2.3" has its first dot at index 1, so
            // Substring(2) gives "2.3". With no dot, IndexOf returns -1, the start index becomes 0
            // and the whole string is kept. A null or empty value leaves SystemFirmwareVersion
            // unset.
            string? systemFirmware = reader.GetStringNullable("system_firmware");
            if (!string.IsNullOrEmpty(systemFirmware))
            {
                ((DeviceConnectionParams)ret).SystemFirmwareVersion = systemFirmware.Substring(systemFirmware.IndexOf('.') + 1);
            }

            return ret;
        }

        /// <summary>
        /// Takes the first row only and returns null for an empty result set. Toner levels and
        /// container names are nullable, but added_time is read with GetDateTime and needs a value.
        /// Its DateTimeKind is left as the reader supplies it, unlike the Utc marking in
        /// DeviceCountersConvert.
        /// </summary>
        internal static DeviceConsumables? ReadDeviceConsumables(IDataReader reader)
        {
            if (!reader.Read())
            {
                return null;
            }

            return new DeviceConsumables()
            {
                Black = reader.GetIntNullable("toner_level_black"),
                Cyan = reader.GetIntNullable("toner_level_cyan"),
                Magenta = reader.GetIntNullable("toner_level_magenta"),
                Yellow = reader.GetIntNullable("toner_level_yellow"),
                Waste = reader.GetIntNullable("toner_level_waste"),
                BlackTonerName = reader.GetStringNullable("toner_container_name_black"),
                CyanTonerName = reader.GetStringNullable("toner_container_name_cyan"),
                MagentaTonerName = reader.GetStringNullable("toner_container_name_magenta"),
                YellowTonerName = reader.GetStringNullable("toner_container_name_yellow"),
                WasteTonerName = reader.GetStringNullable("toner_container_name_waste"),
                DateAdded = reader.GetDateTime(reader.GetOrdinal("added_time")),
            };
        }

        /// <summary>
        /// Converts every row and keeps the first, returning null when there are none. The order of
        /// rows in the result set therefore decides which counter snapshot the caller gets.
        /// </summary>
        internal static DeviceCounters? ReadDeviceCounters(IDataReader reader)
        {
            return ReadDeviceCountersList(reader).FirstOrDefault();
        }

        /// <summary>
        /// Each element is the CounterModel built by DeviceCountersConverter, stored under the
        /// DeviceCounters element type. An empty result set gives an empty list.
        /// </summary>
        internal static List<DeviceCounters> ReadDeviceCountersList(IDataReader reader)
        {
            List<DeviceCounters> results = new List<DeviceCounters>();

            while (reader.Read())
            {
                DeviceCounters counter = DeviceCountersConverter(reader);
                results.Add(counter);
            }

            return results;
        }

        /// <summary>
        /// Builds the counters in two stages. DeviceCountersConvert first creates the object with
        /// the aggregate totals and the timestamp. The per-paper-size, per-colour, duplex and
        /// page-layout columns are then copied onto it. Every counter goes through GetLongNullable,
        /// so a new counter field needs both its column in the result set and a line here.
        /// </summary>
        private static CounterModel DeviceCountersConverter(IDataReader reader)
        {
            CounterModel counters = DeviceCountersConvert(reader);
            counters.A3BlackAndWhite = reader.GetLongNullable("a3_black_and_white");
            counters.A3FullColor = reader.GetLongNullable("a3_full_color");
            counters.A3FullColorHigh = reader.GetLongNullable("a3_full_color_high");
            counters.A3FullColorLow = reader.GetLongNullable("a3_full_color_low");
            counters.A3FullColorMiddle = reader.GetLongNullable("a3_full_color_middle");
            counters.A3SingleColor = reader.GetLongNullable("a3_single_color");
            counters.A4BlackAndWhite = reader.GetLongNullable("a4_black_and_white");
            counters.A4FullColor = reader.GetLongNullable("a4_full_color");
            counters.A4FullColorHigh = reader.GetLongNullable("a4_full_color_high");
            counters.A4FullColorLow = reader.GetLongNullable("a4_full_color_low");
            counters.A4FullColorMiddle = reader.GetLongNullable("a4_full_color_middle");
            counters.A4SingleColor = reader.GetLongNullable("a4_single_color");
            counters.A5BlackAndWhite = reader.GetLongNullable("a5_black_and_white");
            counters.A5FullColor = reader.GetLongNullable("a5_full_color");
            counters.A5FullColorHigh = reader.GetLongNullable("a5_full_color_high");
            counters.A5FullColorLow = reader.GetLongNullable("a5_full_color_low");
            counters.A5FullColorMiddle = reader.GetLongNullable("a5_full_color_middle");
            counters.A5SingleColor = reader.GetLongNullable("a5_single_color");
            counters.B4BlackAndWhite = reader.GetLongNullable("b4_black_and_white");
            counters.B4FullColor = reader.GetLongNullable("b4_full_color");
            counters.B4FullColorHigh = reader.GetLongNullable("b4_full_color_high");
            counters.B4FullColorLow = reader.GetLongNullable("b4_full_color_low");
            counters.B4FullColorMiddle = reader.GetLongNullable("b4_full_color_middle");
            counters.B4SingleColor = reader.GetLongNullable("b4_single_color");
            counters.B5BlackAndWhite = reader.GetLongNullable("b5_black_and_white");
            counters.B5FullColor = reader.GetLongNullable("b5_full_color");
            counters.B5FullColorHigh = reader.GetLongNullable("b5_full_color_high");
            counters.B5FullColorLow = reader.GetLongNullable("b5_full_color_low");
            counters.B5FullColorMiddle = reader.GetLongNullable("b5_full_color_middle");
            counters.B5SingleColor = reader.GetLongNullable("b5_single_color");
            counters.Banner1BlackAndWhite = reader.GetLongNullable("banner1_black_and_white");
            counters.Banner1FullColor = reader.GetLongNullable("banner1_full_color");
            counters.Banner1FullColorHigh = reader.GetLongNullable("banner1_full_color_high");
            counters.Banner1FullColorLow = reader.GetLongNullable("banner1_full_color_low");
            counters.Banner1FullColorMiddle = reader.GetLongNullable("banner1_full_color_middle");
            counters.Banner1SingleColor = reader.GetLongNullable("banner1_single_color");
            counters.Banner2BlackAndWhite = reader.GetLongNullable("banner2_black_and_white");
            counters.Banner2FullColor = reader.GetLongNullable("banner2_full_color");
            counters.Banner2FullColorHigh = reader.GetLongNullable("banner2_full_color_high");
            counters.Banner2FullColorLow = reader.GetLongNullable("banner2_full_color_low");
            counters.Banner2FullColorMiddle = reader.GetLongNullable("banner2_full_color_middle");
            counters.Banner2SingleColor = reader.GetLongNullable("banner2_single_color");
            counters.CopierFullColor = reader.GetLongNullable("copier_full_color");
            counters.CopierFullColorHigh = reader.GetLongNullable("copier_full_color_high");
            counters.CopierFullColorLow = reader.GetLongNullable("copier_full_color_low");
            counters.CopierFullColorMiddle = reader.GetLongNullable("copier_full_color_middle");
            counters.CopierSingleColor = reader.GetLongNullable("copier_single_color");
            // Column names do not always mirror the property names (duplex_one_side feeds
            // DuplexOneSided), so match on the column string when editing, not on the property
            // name.
            counters.DuplexOneSided = reader.GetLongNullable("duplex_one_side");
            counters.DuplexTwoSided = reader.GetLongNullable("duplex_two_side");
            counters.DuplexTotal = reader.GetLongNullable("duplex_total");
            counters.FolioBlackAndWhite = reader.GetLongNullable("folio_black_and_white");
            counters.FolioFullColor = reader.GetLongNullable("folio_full_color");
            counters.FolioFullColorHigh = reader.GetLongNullable("folio_full_color_high");
            counters.FolioFullColorLow = reader.GetLongNullable("folio_full_color_low");
            counters.FolioFullColorMiddle = reader.GetLongNullable("folio_full_color_middle");
            counters.FolioSingleColor = reader.GetLongNullable("folio_single_color");
            counters.FourInOneTotal = reader.GetLongNullable("fourinone_total");
            counters.LedgerBlackAndWhite = reader.GetLongNullable("ledger_black_and_white");
            counters.LedgerFullColor = reader.GetLongNullable("ledger_full_color");
            counters.LedgerFullColorHigh = reader.GetLongNullable("ledger_full_color_high");
            counters.LedgerFullColorLow = reader.GetLongNullable("ledger_full_color_low");
            counters.LedgerFullColorMiddle = reader.GetLongNullable("ledger_full_color_middle");
            counters.LedgerSingleColor = reader.GetLongNullable("ledger_single_color");
            counters.LegalBlackAndWhite = reader.GetLongNullable("legal_black_and_white");
            counters.LegalFullColor = reader.GetLongNullable("legal_full_color");
            counters.LegalFullColorHigh = reader.GetLongNullable("legal_full_color_high");
            counters.LegalFullColorLow = reader.GetLongNullable("legal_full_color_low");
            counters.LegalFullColorMiddle = reader.GetLongNullable("legal_full_color_middle");
            counters.LegalSingleColor = reader.GetLongNullable("legal_single_color");
            counters.LetterBlackAndWhite = reader.GetLongNullable("letter_black_and_white");
            counters.LetterFullColor = reader.GetLongNullable("letter_full_color");
            counters.LetterFullColorHigh = reader.GetLongNullable("letter_full_color_high");
            counters.LetterFullColorLow = reader.GetLongNullable("letter_full_color_low");
            counters.LetterFullColorMiddle = reader.GetLongNullable("letter_full_color_middle");
            counters.LetterSingleColor = reader.GetLongNullable("letter_single_color");
            counters.OneInOneTotal = reader.GetLongNullable("oneinone_total");
            counters.Other1BlackAndWhite = reader.GetLongNullable("other1_black_and_white");
            counters.Other1FullColor = reader.GetLongNullable("other1_full_color");
            counters.Other1FullColorHigh = reader.GetLongNullable("other1_full_color_high");
            counters.Other1FullColorLow = reader.GetLongNullable("other1_full_color_low");
            counters.Other1FullColorMiddle = reader.GetLongNullable("other1_full_color_middle");
            counters.Other1SingleColor = reader.GetLongNullable("other1_single_color");
            counters.Other2BlackAndWhite = reader.GetLongNullable("other2_black_and_white");
            counters.Other2FullColor = reader.GetLongNullable("other2_full_color");
            counters.Other2FullColorHigh = reader.GetLongNullable("other2_full_color_high");
            counters.Other2FullColorLow = reader.GetLongNullable("other2_full_color_low");
            counters.Other2FullColorMiddle = reader.GetLongNullable("other2_full_color_middle");
            counters.Other2SingleColor = reader.GetLongNullable("other2_single_color");
            counters.PrinterFullColor = reader.GetLongNullable("printer_full_color");
            counters.PrinterFullColorHigh = reader.GetLongNullable("printer_full_color_high");
            counters.PrinterFullColorLow = reader.GetLongNullable("printer_full_color_low");
            counters.PrinterFullColorMiddle = reader.GetLongNullable("printer_full_color_middle");
            counters.SimplexTotal = reader.GetLongNullable("simplex_total");
            counters.StatementBlackAndWhite = reader.GetLongNullable("statement_black_and_white");
            counters.StatementFullColor = reader.GetLongNullable("statement_full_color");
            counters.StatementFullColorHigh = reader.GetLongNullable("statement_full_color_high");
            counters.StatementFullColorLow = reader.GetLongNullable("statement_full_color_low");
            counters.StatementFullColorMiddle = reader.GetLongNullable("statement_full_color_middle");
            counters.StatementSingleColor = reader.GetLongNullable("statement_single_color");
            counters.A3Total = reader.GetLongNullable("a3_total");
            counters.B4Total = reader.GetLongNullable("b4_total");
            counters.A4Total = reader.GetLongNullable("a4_total");
            counters.B5Total = reader.GetLongNullable("b5_total");
            counters.A5Total = reader.GetLongNullable("a5_total");
            counters.FolioTotal = reader.GetLongNullable("folio_total");
            counters.LedgerTotal = reader.GetLongNullable("ledger_total");
            counters.LegalTotal = reader.GetLongNullable("legal_total");
            counters.LetterTotal = reader.GetLongNullable("letter_total");
            counters.StatementTotal = reader.GetLongNullable("statement_total");
            counters.Banner1Total = reader.GetLongNullable("banner1_total");
            counters.Banner2Total = reader.GetLongNullable("banner2_total");
            counters.Other1Total = reader.GetLongNullable("other1_total");
            counters.Other2Total = reader.GetLongNullable("other2_total");
            counters.TwoInOneTotal = reader.GetLongNullable("twoinone_total");
            return counters;
        }

        /// <summary>
        /// Creates the CounterModel with the aggregate counters; the "_scaned" spellings in its
        /// column names must match the result set exactly. DateTime.SpecifyKind only relabels
        /// added_time as UTC and does not shift it. A value read as 09:00 stays 09:00 but is then
        /// treated as UTC in comparisons and conversions.
        /// </summary>
        private static CounterModel DeviceCountersConvert(IDataReader reader)
        {
            return new CounterModel()
            {
                TotalBlackWhiteResult = reader.GetLongNullable("total_black_white"),
                TotalCopierPagesResult = reader.GetLongNullable("total_copier"),
                FaxBlackAndWhite = reader.GetLongNullable("fax_black_and_white"),
                TotalPrintedPagesResult = reader.GetLongNullable("total_printed"),
                TotalTotal = reader.GetLongNullable("total_total"),
                TotalScannedPagesResult = reader.GetLongNullable("total_scanned"),
                TotalFullColorResult = reader.GetLongNullable("total_full_color"),
                FullColorPrintedPagesLevel1 = reader.GetLongNullable("full_color_level1"),
                FullColorPrintedPagesLevel2 = reader.GetLongNullable("full_color_level2"),
                FullColorPrintedPagesLevel3 = reader.GetLongNullable("full_color_level3"),
                TotalSingleColorResult = reader.GetLongNullable("total_single_color"),
                CopierTotalScaned = reader.GetLongNullable("copier_total_scaned"),
                FaxTotalScaned = reader.GetLongNullable("fax_total_scaned"),
                OtherTotalScaned = reader.GetLongNullable("other_total_scaned"),
                CopierBlackAndWhite = reader.GetLongNullable("copier_black_and_white"),
                PrinterBlackAndWhite = reader.GetLongNullable("printer_black_and_white"),
                Added = DateTime.SpecifyKind(reader.GetDateTime(reader.GetOrdinal("added_time")), DateTimeKind.Utc),

            };
        }

        /// <summary>
        /// Copies every row into a List before returning, so the reader can be closed as soon as
        /// this returns, even though the declared return type is IEnumerable. ReceiveTime keeps
        /// whatever DateTimeKind the reader supplies. The code, group, severity and training
        /// columns go through the GetEnum extension.
        /// </summary>
        internal static IEnumerable<CurrentDeviceAlert> ReadCurrentDeviceAlerts(IDataReader reader)
        {
            var results = new List<CurrentDeviceAlert>();

            while (reader.Read())
            {
                var item = new CurrentDeviceAlert();

                item.Code = reader.GetEnum<AlertCode>("code");
                item.Description = reader.GetString(reader.GetOrdinal("description"));
                item.Group = reader.GetEnum<VELRITIX.Utility.DomainModel.Device.Alerts.Enum.AlertGroup>("group");
                // group_index and location are plain integers read with GetInt32, so neither
                // column may be NULL.
                item.GroupIndex = reader.GetInt32(reader.GetOrdinal("group_index"));
                item.Location = reader.GetInt32(reader.GetOrdinal("location"));
                item.SeverityLevel = reader.GetEnum<AlertSeverityLevel>("severity_level");
                item.TrainingLevel = reader.GetEnum<VELRITIX.Utility.DomainModel.Device.Alerts.Enum.AlertTrainingLevel>("training_level");
                item.ReceiveTime = reader.GetDateTime(reader.GetOrdinal("receive_time"));

                results.Add(item);
            }

            return results;
        }

        /// <summary>
        /// Returns the device_id of each row in reader order. Duplicates are kept, and an empty
        /// result set gives an empty list.
        /// </summary>
        internal static List<string> ReadDeviceIds(IDataReader reader)
        {
            string deviceId = string.Empty;
            List<string> results = new List<string>();

            while (reader.Read())
            {
                // device_id is read as a required string; each row's value is appended and then
                // overwritten on the next pass.
                deviceId = reader.GetString(reader.GetOrdinal("device_id"));

                results.Add(deviceId);
            }

            return results;
        }
    }
}
