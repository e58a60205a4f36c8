/*
 * Turns one imported device record into the flat array of named database parameters that the
 * device insert batch binds, so every table the batch writes draws its values from a single array.
 * The parameter names are the placeholder names used in the SQL.
 * ImportMinezoDataAccess.ImportDevices builds this array on the same controller that then executes
 * the insert.
 */
using VELRITIX.Utility.DomainModel.ImportMinezo;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using System;
using System.Data;

namespace VELRITIX.DataAccess.Data.ImportMinezo
{
    /// <summary>
    /// Holds no state apart from the shared encryption instance; CreateDeviceParams is internal, so
    /// only code in this assembly can build device parameters through it.
    /// </summary>
    public static class ImportMinezoHelper
    {
        /// <summary>
        /// Shared IEncryption instance taken from EncryptWithRijndaelAlgorithm.Instance when the
        /// type is initialised; CreateDeviceParams passes passwords, community strings and the
        /// SNMPv3 secrets through exactly as received.
        /// </summary>
        private static readonly IEncryption Encryption = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// Creates each parameter through the given controller, so it is the parameter type that
        /// controller executes with. Only two values are normalised: a null or empty serial number
        /// and a null command center password both become empty strings, and every other null is
        /// passed on as it is. The three enum settings (authentication type, SNMPv3 authentication
        /// method, SNMPv3 encryption type) are cast to int. ConnParams must be non-null, otherwise
        /// reading its first member throws a NullReferenceException while the array is being built.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceParams(IDbController controller, DeviceImportInfo deviceInfo)
        {
            // added_time is read once from DateTime.UtcNow, so every column bound to it gets the
            // same UTC instant. Several parameter names differ from the properties that feed them,
            // for example sys_description comes from Description, sortable_ip from ConvertedIp and
            // color_mono from IsColor.
            return new IDbDataParameter[]
                {
                    controller.CreateParameter("device_id", deviceInfo.DeviceId),
                    controller.CreateParameter("serial_number", string.IsNullOrEmpty(deviceInfo.SerialNumber) ? string.Empty : deviceInfo.SerialNumber),
                    controller.CreateParameter("status", deviceInfo.Status),
                    controller.CreateParameter("model_name", deviceInfo.ModelName),
                    controller.CreateParameter("base_model_name", deviceInfo.BaseModelName),
                    controller.CreateParameter("ip_address", deviceInfo.IpAddress),
                    controller.CreateParameter("host_name", deviceInfo.HostName),
                    controller.CreateParameter("mac_address", deviceInfo.MacAddress),
                    controller.CreateParameter("sys_description", deviceInfo.Description),
                    controller.CreateParameter("brand_name", deviceInfo.BrandName),
                    controller.CreateParameter("oem_brand_name", deviceInfo.OemBrandName),
                    controller.CreateParameter("sys_location", deviceInfo.SysLocation),
                    controller.CreateParameter("print_speed", deviceInfo.PrintSpeed),
                    controller.CreateParameter("sortable_ip", deviceInfo.ConvertedIp),
                    controller.CreateParameter("asset_number", deviceInfo.AssetNumber),
                    controller.CreateParameter("is_local_device_agent", deviceInfo.IsLocalDeviceAgent),
                    controller.CreateParameter("import_status", deviceInfo.ImportStatus),
                    controller.CreateParameter("added_time", DateTime.UtcNow),
                    controller.CreateParameter("color_mono", deviceInfo.IsColor),
                    controller.CreateParameter("support_duplexer", deviceInfo.SupportDuplexer),
                    controller.CreateParameter("system_firmware", deviceInfo.SystemFirmware),
                    controller.CreateParameter("scanner_firmware", deviceInfo.ScannerFirmware),
                    controller.CreateParameter("fax_firmware_port2", deviceInfo.FaxFirmwarePort2),
                    controller.CreateParameter("panel_firmware", deviceInfo.PanelFirmware),
                    controller.CreateParameter("nic_firmware", deviceInfo.NicFirmware),
                    controller.CreateParameter("engine_firmware", deviceInfo.EngineFirmware),
                    controller.CreateParameter("fax_system_firmware", deviceInfo.FaxSystemFirmware),
                    controller.CreateParameter("total_memory", deviceInfo.TotalMemory),
                    controller.CreateParameter("toner_level_black", deviceInfo.TonerLevelBlack),
                    controller.CreateParameter("toner_level_cyan", deviceInfo.TonerLevelCyan),
                    controller.CreateParameter("toner_level_yellow", deviceInfo.TonerLevelYellow),
                    controller.CreateParameter("toner_level_magenta", deviceInfo.TonerLevelMagenta),
                    controller.CreateParameter("toner_level_black2", deviceInfo.TonerLevelBlack2),
                    controller.CreateParameter("toner_level_cyan2", deviceInfo.TonerLevelCyan2),
                    controller.CreateParameter("toner_level_yellow2", deviceInfo.TonerLevelYellow2),
                    controller.CreateParameter("toner_level_magenta2", deviceInfo.TonerLevelMagenta2),
                    controller.CreateParameter("tcp_ip_port", deviceInfo.ConnParams.TcpPort),
                    controller.CreateParameter("snmp_timeout", deviceInfo.ConnParams.SnmpTimeout),
                    controller.CreateParameter("snmp_retries", deviceInfo.ConnParams.SnmpRetries),

                    controller.CreateParameter("is_use_ssl", deviceInfo.ConnParams.IsUseSSL),
                    controller.CreateParameter("login_type", (int)deviceInfo.ConnParams.AuthenticationType),
                    controller.CreateParameter("read_community", deviceInfo.ConnParams.ReadCommunity),
                    controller.CreateParameter("write_community", deviceInfo.ConnParams.WriteCommunity),
                    controller.CreateParameter("username", deviceInfo.ConnParams.LoginUserName),
                    controller.CreateParameter("password", deviceInfo.ConnParams.LoginPassword),
                    controller.CreateParameter("v3_username", deviceInfo.ConnParams.SnmpV3UserName),
                    controller.CreateParameter("v3_password", deviceInfo.ConnParams.SnmpV3Password),
                    controller.CreateParameter("v3_privacy_password", deviceInfo.ConnParams.SnmpV3PrivacyPassword),
                    controller.CreateParameter("v3_authentication", deviceInfo.ConnParams.SnmpV3Authentycation),
                    controller.CreateParameter("v3_authentication_method", (int)deviceInfo.ConnParams.SnmpV3AuthentycationMethod),
                    controller.CreateParameter("v3_is_encription", deviceInfo.ConnParams.SnmpV3IsEncryption),
                    controller.CreateParameter("v3_encription_type", (int)deviceInfo.ConnParams.SnmpV3EncryptionType),
                    controller.CreateParameter("command_center_password", deviceInfo.ConnParams.CommandCenterPassword ?? string.Empty),
                    controller.CreateParameter("v3_context_name", deviceInfo.ConnParams.SnmpV3ContextName)
                };
        }
    }
}
