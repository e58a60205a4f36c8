/*
 * Turns the wireless responses in the shared property dictionary into a DeviceWirelessProperties
 * value. ExtractProperties first checks the enable-WLAN response, which is not in this extractor's
 * own property set. When that response is missing, failed or has no value, the result carries only
 * WiFiSupported set to false. Otherwise the SSID is copied, the status becomes a connected flag,
 * and the signal level text is mapped to a strength bucket.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    public class WirelessPopertiesExtractor: ParallelPropertiesExtractor<DeviceWirelessProperties>
    {
        private readonly Lazy<ILogger<WirelessPopertiesExtractor>> _logger = IoC.Instance().GetLazy<ILogger<WirelessPopertiesExtractor>>();
        private ILogger<WirelessPopertiesExtractor> logger
        {
            get { return _logger.Value; }
        }

        /// <summary>
        /// Static and returned as is by PropertiesToExtract, so every instance hands out this same
        /// set object.
        /// </summary>
        private static readonly HashSet<int> _extractorProperties = new HashSet<int>()
        {
            (int)DeviceProperty.DEVICE_PROPERTY_WLAN_SSID,
            (int)DeviceProperty.DEVICE_PROPERTY_WLAN_SIGNAL_LEVEL,
            (int)DeviceProperty.DEVICE_PROPERTY_WLAN_STATUS,
        };

        public WirelessPopertiesExtractor(IDeviceController controller, string ipAddress)
            : base(controller, ipAddress)
        {
        }
        
        public override HashSet<int> PropertiesToExtract
        {
            get
            {
                return _extractorProperties;
            }
        }

        public override DeviceWirelessProperties ExtractProperties(ConcurrentDictionary<int, RequestResult> hashResult)
        {
            logger.LogDebug("WirelessPopertiesExtractor.ExtractProperties: Start extracting WiFi properties. Ip - {0}", ip);
            var wirelessProperties = new DeviceWirelessProperties();

            /*First of all we check: is the property wifi available or not. In case it is, we will process with further reading : later - for this reason we added bool value to check
             *whether the WiFi is supported or not.
             */
            hashResult.TryGetValue((int)DeviceProperty.DEVICE_PROPERTY_ENABLE_WLAN, out RequestResult result);
            if (result == null || result.isError() || result.getValue() == null)
            {
                wirelessProperties.WiFiSupported = false;
                logger.LogDebug("WirelessPopertiesExtractor.ExtractProperties: Extracting WiFi properties finished. Ip - {0}", ip);
                return wirelessProperties;
            }
            //WiFiSupported is used for checking whether the WIFI is exist or not
            wirelessProperties.WiFiSupported = true;
            wirelessProperties.NetworkName = controller.GetStringProperty(hashResult, (int)DeviceProperty.DEVICE_PROPERTY_WLAN_SSID);
            // The connected flag and the strength are worked out independently; a connected status
            // with an unreadable level still gives Unknown strength.
            wirelessProperties.ConnectionStatus = IsWiFiConnected(hashResult);
            wirelessProperties.SignalStrength = getConnectionStrength(controller.GetStringProperty(hashResult, (int)DeviceProperty.DEVICE_PROPERTY_WLAN_SIGNAL_LEVEL));
            logger.LogDebug("WirelessPopertiesExtractor.ExtractProperties: Extracting WiFi properties finished. Ip - {0}", ip);
            return wirelessProperties;
        }

        /// <summary>
        /// Parses the level as a whole dBm number; text that does not parse, or 0, gives Unknown.
        /// Up to -65 is Weak, -64 to -55 is Fair and above -55 is Strong, so -70 is Weak, -60 is
        /// Fair and -50 is Strong.
        /// </summary>
        WiFiConnectionStrengthEnum getConnectionStrength(string strength)
        {
            WiFiConnectionStrengthEnum wiFiConnectionStrengthEnum = WiFiConnectionStrengthEnum.Unknown;
            int _dBm = 0;
            if (!int.TryParse(strength, out _dBm))
            {
                return wiFiConnectionStrengthEnum;
            }

            if (_dBm != 0)
            {
                if (_dBm <= -65)
                {
                    wiFiConnectionStrengthEnum = WiFiConnectionStrengthEnum.Weak;
                }
                else if (_dBm > -65 && _dBm <= -55)
                {
                    wiFiConnectionStrengthEnum = WiFiConnectionStrengthEnum.Fair;
                }
                else if (_dBm > -55)
                {
                    wiFiConnectionStrengthEnum = WiFiConnectionStrengthEnum.Strong;
                }
            }
            return wiFiConnectionStrengthEnum;
        }

        /// <summary>
        /// Returns true only when the status response exists without an error and its value text
        /// equals "CONNECTED" in any letter case. For example "Connected" gives true, while
        /// "DISCONNECTED", a null value or a missing entry gives false.
        /// </summary>
        public static bool IsWiFiConnected(ConcurrentDictionary<int, RequestResult> hash)
        {
            if (!hash.TryGetValue((int)DeviceProperty.DEVICE_PROPERTY_WLAN_STATUS, out RequestResult result) || result.isError())
            {
                return false;
            }
            object value = result.getValue();
            if (value == null || value.ToString().ToUpper() != "CONNECTED")
            {
                return false;
            }

            return true;
        }
    }
}
