/*
 * Turns the result sets of the device registration queries into parts of a DeviceRegistrationData,
 * reading each column by name through the nullable reader extensions. ReadBaseInfo and
 * ReadOptionUnits fill the given data object in place. The other readers return lists, mostly
 * through the shared ReadList loop, which reads every row of the reader it is given. None of the
 * methods moves the reader to its next result set, so the caller must pass each result set to the
 * method that matches its columns. Null cells stay null unless a method turns them into defaults
 * with GetValueOrDefault.
 */
using OBROVIK.DataAccess.DbController.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using TonerType = VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum.TonerType;

namespace NetGW.DataAccess.Data.DeviceRegistration.Helpers
{
    /// <summary>
    /// Rows of the device registration queries turned into <see cref="DeviceRegistrationData"/>
    /// parts. The column names are the ones the server's device data access writes.
    /// </summary>
    internal static class DeviceRegistrationDataConverter
    {
        /// <summary>
        /// Fills base info, firmware, network, memory and Fiery data from the first row of
        /// SelectDeviceRegistrationBaseInfo; no row leaves the data without BaseInfo.
        /// </summary>
        internal static void ReadBaseInfo(IDataReader r, DeviceRegistrationData data)
        {
            // Only the first row is read, and any later rows are ignored. With no row, none of
            // BaseInfo, Firmware, NetworkInfo, Memory or FieryInfo is assigned, so any values they
            // had before the call remain.
            if (!r.Read())
            {
                return;
            }

            // GwConnectionType is read with the non-nullable GetEnum, unlike the EthernetMode and
            // security enums further down, which use GetEnumNullable.
            data.BaseInfo = new DeviceRegistrationBaseInfo
            {
                DeviceId = r.GetStringNullable("device_id"),
                SerialNumber = r.GetStringNullable("serial_number"),
                ModelName = r.GetStringNullable("model_name"),
                BaseModelName = r.GetStringNullable("base_model_name"),
                AssetNumber = r.GetStringNullable("asset_number"),
                HostName = r.GetStringNullable("host_name"),
                MacAddress = r.GetStringNullable("mac_address"),
                Description = r.GetStringNullable("description"),
                BrandName = r.GetStringNullable("brand_name"),
                OemBrandName = r.GetStringNullable("oem_brand_name"),
                SysLocation = r.GetStringNullable("sys_location"),
                PrintSpeed = r.GetIntNullable("print_speed"),
                EquipmentId = r.GetStringNullable("equipment_id"),
                IsColor = r.GetBooleanNullable("color_mono"),
                IsSupportDuplex = r.GetBooleanNullable("support_duplexer"),
                PnpId = r.GetStringNullable("pnp_id"),
                IsTdrsDevice = r.GetBooleanNullable("is_tdrs_device"),
                TimeZone = r.GetStringNullable("time_zone"),
                DisplayLanguage = r.GetStringNullable("display_language"),
                GwConnectionType = r.GetEnum<ConnectionType>("connection_type"),
                HyPasApiVersion = r.GetStringNullable("hypas_api_version"),
                MaxHyPasApps = r.GetIntNullable("hypas_max_apps"),
                MaxHyPasAppsForMobile = r.GetIntNullable("hypas_max_apps_for_mobile")
            };

            // Every firmware and application version is kept as a nullable string exactly as
            // stored, and none is parsed.
            data.Firmware = new DeviceFirmware
            {
                SystemFirmware = r.GetStringNullable("system_firmware"),
                ScannerFirmware = r.GetStringNullable("scanner_firmware"),
                FaxFirmwarePort1 = r.GetStringNullable("fax_firmware_port1"),
                FaxFirmwarePort2 = r.GetStringNullable("fax_firmware_port2"),
                PanelFirmware = r.GetStringNullable("panel_firmware"),
                NicFirmware = r.GetStringNullable("nic_firmware"),
                HyPasFirmware = r.GetStringNullable("hypas_emd_firmware"),
                BrowserFirmware = r.GetStringNullable("browser_firmware"),
                EngineFirmware = r.GetStringNullable("engine_firmware"),
                EnhancementPackage = r.GetStringNullable("enhancement_package"),
                ColorFirmware1 = r.GetStringNullable("color1_firmware"),
                ColorFirmware2 = r.GetStringNullable("color2_firmware"),
                FaxSystemFirmware = r.GetStringNullable("fax_system_firmware"),
                MotorFirmware = r.GetStringNullable("motor_firmware"),
                HighVoltFirmware = r.GetStringNullable("highvolt_firmware"),
                Mailbox3000Firmware = r.GetStringNullable("mailbox3000_firmware"),
                Finisher1000Firmware = r.GetStringNullable("finisher1000_firmware"),
                Finisher3000MainframeFirmware = r.GetStringNullable("finisher3000_mainframe_firmware"),
                Feeder3000Firmware = r.GetStringNullable("feeder3000_firmware"),
                Finisher4000BookletFirmware = r.GetStringNullable("finisher4000_booklet_firmware"),
                DocumentFinisherFirmware = r.GetStringNullable("document_finisher_firmware"),
                SleepFirmware = r.GetStringNullable("sleep_firmware"),
                PanelOptionalLanguageFirmware = r.GetStringNullable("panel_optional_language_fw"),
                OptionalLanguagesFirmware = r.GetStringNullable("optional_languages_firmware"),
                PanelDictionaryFirmware = r.GetStringNullable("panel_dictionary_firmware"),
                Feeder500Firmware = r.GetStringNullable("feeder500_firmware"),
                Finisher3000MiddleFirmware = r.GetStringNullable("finisher3000_middle_firmware"),
                ColorTable1ForCopyFirmware = r.GetStringNullable("color_table1_for_copy_firmware"),
                ColorTable2ForCopyFirmware = r.GetStringNullable("color_table2_for_copy_firmware"),
                SolutionFirmware = r.GetStringNullable("solution_firmware"),
                DocumentProcessorFirmware = r.GetStringNullable("document_processor_firmware"),
                DuplexDocumentProcessor = r.GetStringNullable("duplex_document_processor"),
                Feeder500ExFirmware = r.GetStringNullable("feeder500_ex_firmware"),
                SubPanelFirmware = r.GetStringNullable("subpanel_firmware"),
                OCRFirmware = r.GetStringNullable("ocr_firmware"),
                ECMFirmware = r.GetStringNullable("ecm_firmware"),
                Finisher300InnerFirmware = r.GetStringNullable("finisher300_inner_firmware"),
                FeederCommonFirmware = r.GetStringNullable("feeder_common_firmware"),
                Finisher10003000MainFirmware = r.GetStringNullable("finisher10003000_main_firmware"),
                OptionalCassette2Firmware = r.GetStringNullable("optional_cassette2_firmware"),
                OptionalCassette3Firmware = r.GetStringNullable("optional_cassette3_firmware"),
                OptionalCassette4Firmware = r.GetStringNullable("optional_cassette4_firmware"),
                ProductLinePlatform = r.GetStringNullable("product_line_platform"),
                ExtensionServicePlatform = r.GetStringNullable("extension_service_platform"),
                CommonBasicApp = r.GetStringNullable("common_basic_app"),
                SystemSettingApp = r.GetStringNullable("system_setting_app"),
                MaintenaceApp = r.GetStringNullable("maintenance_app"),
                CopyApp = r.GetStringNullable("copy_app"),
                PrintApp = r.GetStringNullable("print_app"),
                SendApp = r.GetStringNullable("send_app"),
                BoxApp = r.GetStringNullable("box_app"),
                FaxApp = r.GetStringNullable("fax_app"),
                WebPageApp = r.GetStringNullable("web_page_app"),
                AUTHApp = r.GetStringNullable("auth_app"),
                PanelControlSystemApp = r.GetStringNullable("panel_control_system_app"),
                ServiceCooperationApp = r.GetStringNullable("service_cooperation_app"),
                CardReaderFirmware = r.GetStringNullable("card_reader_firmware"),
                CardReaderApp = r.GetStringNullable("card_reader_app"),
                PackageVersionInfo = r.GetStringNullable("package_version_info"),
                FirmwareFromTable = r.GetStringNullable("firmware_fromtable"),
                FirmwareDetailsFromTable = r.GetStringNullable("firmware_details_fromtable")
            };

            // host_name is read a second time here, so BaseInfo and NetworkInfo carry the same
            // value. The IPv4, IPv6, wireless and Wi-Fi sub-objects are always created, even when
            // all their columns are null. For the stateless lists, a null cell gives a null list.
            // A value of "64,,128" gives [64, 128] because empty entries are dropped from each
            // list separately. A prefix length that int.Parse cannot read throws a
            // FormatException.
            data.NetworkInfo = new NetworkInfo
            {
                EthernetMode = r.GetEnumNullable<EthernetModeType>("ethernet_mode"),
                HostName = r.GetStringNullable("host_name"),
                IpV4 = new IpV4Info
                {
                    IsUsed = r.GetBooleanNullable("ipv4_is_used"),
                    Dhcp = r.GetBooleanNullable("ipv4_dhcp"),
                    AutoIp = r.GetBooleanNullable("ipv4_auto_ip"),
                    IpAddress = r.GetStringNullable("ipv4_ip_address"),
                    SubnetMask = r.GetStringNullable("ipv4_subnet_mask"),
                    DefaultGateway = r.GetStringNullable("ipv4_default_gateway"),
                    DomainName = r.GetStringNullable("ipv4_domain_name"),
                    PrimaryDnsServer = r.GetStringNullable("ipv4_primary_dns"),
                    SecondaryDnsServer = r.GetStringNullable("ipv4_secondary_dns")
                },
                IpV6 = new IpV6Info
                {
                    IsUsed = r.GetBooleanNullable("ipv6_is_used"),
                    Ra = r.GetBooleanNullable("ipv6_ra"),
                    Dhcp = r.GetBooleanNullable("ipv6_dhcp"),
                    ManualIpAddress = r.GetStringNullable("ipv6_manual_ip"),
                    ManualIpAddressPrefixLength = r.GetIntNullable("ipv6_manual_ip_pref_length"),
                    LinkLocalIpAddress = r.GetStringNullable("ipv6_linklocal_ip"),
                    // Both lists are stored joined with commas, in the same order.
                    StatelessIpAddress = SplitList(r.GetStringNullable("ipv6_stateless_ip"))?.ToList(),
                    StatelessIpAddressPrefixLength = SplitList(r.GetStringNullable("ipv6_stateless_ip_pref_length"))?.Select(int.Parse).ToList(),
                    StatefulIpAddress = r.GetStringNullable("ipv6_stateful_ip"),
                    StatefulIpAddressPrefixLength = r.GetIntNullable("ipv6_stateful_ip_pref_length"),
                    DefaultGateway = r.GetStringNullable("ipv6_default_gateway"),
                    DomainName = r.GetStringNullable("ipv6_domain_name"),
                    PrimaryDnsServer = r.GetStringNullable("ipv6_primary_dns"),
                    SecondaryDnsServer = r.GetStringNullable("ipv6_secondary_dns")
                },
                NetworkInterfaceType = r.GetIntNullable("interface_type"),
                WirelessInfo = new WirelessLanInfo
                {
                    WirelessLanMode = r.GetBooleanNullable("wireless_mode"),
                    ConnectionStatus = r.GetIntNullable("wireless_connection_status"),
                    Ssid = r.GetStringNullable("wireless_ssid"),
                    Security = r.GetEnumNullable<WirelessInfoSecurity>("wireless_security"),
                    Channel = r.GetIntNullable("wireless_channel"),
                    Rssi = r.GetStringNullable("wireless_rssi")
                },
                WiFiInfo = new WiFiInfo
                {
                    WiFiDirectMode = r.GetBooleanNullable("wifi_mode"),
                    DeviceName = r.GetStringNullable("wifi_device_name"),
                    Ssid = r.GetStringNullable("wifi_ssid"),
                    Security = r.GetEnumNullable<WirelessInfoSecurity>("wifi_security"),
                    PreSharedKey = r.GetStringNullable("wifi_pre_shared_key"),
                    Channel = r.GetIntNullable("wifi_channel")
                }
            };

            // Sizes and capacities are kept as nullable ints exactly as stored, and no unit
            // conversion is done here.
            data.Memory = new DeviceMemory
            {
                TotalMemory = r.GetIntNullable("total_memory"),
                TotalMemoryUsedSize = r.GetIntNullable("total_memory_used_size"),
                TotalMemoryWriteProtect = r.GetBooleanNullable("total_memory_write_protect"),
                HddssdFreeSpace = r.GetIntNullable("hdd_ssd_free_space"),
                HddssdCapacity = r.GetIntNullable("hdd_ssd_capacity"),
                MemoryCardFreeSpace = r.GetIntNullable("memory_card_free_space"),
                MemoryCardCapacity = r.GetIntNullable("memory_card_capacity"),
                MemoryCardUsedSize = r.GetIntNullable("memory_card_used_size"),
                MemoryCardWriteProtect = r.GetBooleanNullable("memory_card_write_protect"),
                OperationRomCapacity = r.GetIntNullable("option_rom_capacity"),
                RamDisk = r.GetBooleanNullable("ram_disk"),
                RamDiskCapacity = r.GetIntNullable("ram_disk_capacity"),
                RamDiskUsedSize = r.GetIntNullable("ram_disk_used_size"),
                RamDiskWriteProtect = r.GetBooleanNullable("ram_disk_write_protect"),
                SdCardFreeSpace = r.GetIntNullable("sd_card_free_space"),
                SdCardCapacity = r.GetIntNullable("sd_card_capacity"),
                SdCardUsedSize = r.GetIntNullable("sd_card_used_size"),
                SdCardWriteProtect = r.GetBooleanNullable("sd_card_write_protect"),
                HddCapacity = r.GetIntNullable("hdd_capacity"),
                HddUsedSize = r.GetIntNullable("hdd_used_size"),
                HddWriteProtect = r.GetBooleanNullable("hdd_write_protect"),
                SsdCapacity = r.GetIntNullable("ssd_capacity"),
                SsdUsedSize = r.GetIntNullable("ssd_used_size"),
                SsdWriteProtect = r.GetBooleanNullable("ssd_write_protect"),
                UsbCapacity = r.GetIntNullable("usb_capacity"),
                UsbUsedSize = r.GetIntNullable("usb_used_size"),
                UsbWriteProtect = r.GetBooleanNullable("usb_write_protect")
            };

            // The Fiery option info is always created from the same first row, even when both of
            // its columns are null.
            data.FieryInfo = new FieryOptionInfo
            {
                Name = r.GetStringNullable("fiery_name"),
                AbsoluteName = r.GetStringNullable("fiery_absolute_name")
            };
        }

        /// <summary>
        /// Each row gives one Wi-Fi client. An empty result gives an empty list.
        /// </summary>
        internal static List<WiFiClient> ReadWiFiClients(IDataReader r)
        {
            return ReadList(r, () => new WiFiClient
            {
                MacAddress = r.GetStringNullable("mac_address"),
                DeviceName = r.GetStringNullable("wifi_device_name")
            });
        }

        /// <summary>
        /// Sorts the option unit rows by their type into the input, output and scanner lists; the
        /// unit category is the unit's absolute name.
        /// </summary>
        internal static void ReadOptionUnits(IDataReader r, DeviceRegistrationData data)
        {
            // All three lists are replaced before any row is read, so after the call they are
            // never null and earlier contents are dropped.
            data.InputOptionUnits = new List<InputOptionUnit>();
            data.OutputOptionUnits = new List<OutputOptionUnit>();
            data.ScannerInfo = new List<ScannerInfo>();
            while (r.Read())
            {
                // A row whose type is null or is not one of the three cases falls through the
                // switch and is dropped without an error.
                switch (r.GetEnumNullable<OptionUnitType>("type"))
                {
                    case OptionUnitType.Input:
                        data.InputOptionUnits.Add(new InputOptionUnit
                        {
                            Name = r.GetStringNullable("unit_name"),
                            AbsoluteName = r.GetStringNullable("unit_category"),
                            MaxCapacity = r.GetIntNullable("max_capacity")
                        });
                        break;
                    // Output units take no max_capacity, while input and scanner units do.
                    case OptionUnitType.Output:
                        data.OutputOptionUnits.Add(new OutputOptionUnit
                        {
                            Name = r.GetStringNullable("unit_name"),
                            AbsoluteName = r.GetStringNullable("unit_category")
                        });
                        break;
                    case OptionUnitType.Scanner:
                        data.ScannerInfo.Add(new ScannerInfo
                        {
                            Name = r.GetStringNullable("unit_name"),
                            AbsoluteName = r.GetStringNullable("unit_category"),
                            MaxCapacity = r.GetIntNullable("max_capacity")
                        });
                        break;
                }
            }
        }

        /// <summary>
        /// One entry per colour and one for waste, from the newest toner row; waste has no
        /// capacity. No row gives an empty list.
        /// </summary>
        internal static List<TonerInfo> ReadToners(IDataReader r)
        {
            // Only the first row is used, so any later rows are ignored.
            var toners = new List<TonerInfo>();
            if (r.Read())
            {
                // A single row always gives exactly five entries, in the order black, cyan,
                // magenta, yellow, waste. This holds even when the colour columns are null, in
                // which case those entries carry null names and capacities. Type holds the
                // TonerType value cast to int.
                toners.Add(new TonerInfo { Type = (int)TonerType.Black, Name = r.GetStringNullable("toner_container_name_black"), MaxCapacity = r.GetIntNullable("max_capacity_black") });
                toners.Add(new TonerInfo { Type = (int)TonerType.Cyan, Name = r.GetStringNullable("toner_container_name_cyan"), MaxCapacity = r.GetIntNullable("max_capacity_cyan") });
                toners.Add(new TonerInfo { Type = (int)TonerType.Magenta, Name = r.GetStringNullable("toner_container_name_magenta"), MaxCapacity = r.GetIntNullable("max_capacity_magenta") });
                toners.Add(new TonerInfo { Type = (int)TonerType.Yellow, Name = r.GetStringNullable("toner_container_name_yellow"), MaxCapacity = r.GetIntNullable("max_capacity_yellow") });
                // MaxCapacity is left unset for waste, so it keeps the TonerInfo default.
                toners.Add(new TonerInfo { Type = (int)TonerType.Waste, Name = r.GetStringNullable("toner_container_name_waste") });
            }
            return toners;
        }

        /// <summary>
        /// A null cell becomes 0 through GetValueOrDefault, so a null and a stored 0 both give 0.
        /// Example: rows 3, null, 5 give [3, 0, 5].
        /// </summary>
        internal static List<int> ReadIntList(IDataReader r, string columnName)
        {
            return ReadList(r, () => r.GetIntNullable(columnName).GetValueOrDefault());
        }

        /// <summary>
        /// A null emulation_number becomes 0, while a null name stays null.
        /// </summary>
        internal static List<EmulationInfo> ReadEmulationInfo(IDataReader r)
        {
            return ReadList(r, () => new EmulationInfo
            {
                Name = r.GetStringNullable("name"),
                EmulationNumber = r.GetIntNullable("emulation_number").GetValueOrDefault()
            });
        }

        /// <summary>
        /// A null type becomes 0, while a null serial number stays null.
        /// </summary>
        internal static List<OptionSnInfo> ReadOptionSerialNumbers(IDataReader r)
        {
            return ReadList(r, () => new OptionSnInfo
            {
                Type = r.GetIntNullable("type").GetValueOrDefault(),
                SerialNumber = r.GetStringNullable("serial_number")
            });
        }

        /// <summary>
        /// The unit type is read with the non-nullable GetEnum, unlike the nullable reads used
        /// elsewhere in this class.
        /// </summary>
        internal static List<DefaultUnit> ReadDefaultUnits(IDataReader r)
        {
            return ReadList(r, () => new DefaultUnit
            {
                DefaultUnitType = r.GetEnum<DefaultUnitType>("unit_type"),
                SerialNumber = r.GetStringNullable("serial_number")
            });
        }

        /// <summary>
        /// The convert delegate captures the same reader and reads the current row, so it is only
        /// called right after Read returns true. The result is never null; with no rows it is an
        /// empty list.
        /// </summary>
        private static List<T> ReadList<T>(IDataReader r, Func<T> convert)
        {
            var results = new List<T>();
            while (r.Read())
            {
                results.Add(convert());
            }
            return results;
        }

        /// <summary>
        /// A null value gives null rather than an empty sequence. Values are split only on commas,
        /// with no trimming of the pieces.
        /// </summary>
        private static IEnumerable<string> SplitList(string value)
        {
            return value?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
