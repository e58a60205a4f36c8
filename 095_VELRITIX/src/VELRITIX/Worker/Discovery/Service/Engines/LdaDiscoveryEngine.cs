/*
 * Discovers devices reached through a local device agent at one IP address. It first fetches the
 * serial numbers present there, then for each serial opens a controller and reads numbered
 * properties through a helper that turns read failures into null, building one DeviceModel per
 * device. A missing brand or model name aborts the whole call with an exception, while devices
 * whose computed id is in the deleted list are skipped. Unreachable or empty addresses surface as
 * NoDeviceConnectionException.
 */
using App.Adaptors;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Worker.Discovery.Service.Abstract;
using VELRITIX.Worker.Discovery.Service.Exceptions;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;

namespace VELRITIX.Worker.Discovery.Service.Engines;

public class LdaDiscoveryEngine : IJalrovikDiscoveryEngine
{
    /// <summary>
    /// The logger is resolved from the container on first use and is shared with the nested reader
    /// class.
    /// </summary>
    private readonly static Lazy<ILogger<LdaDiscoveryEngine>> _loggerLazy = IoC.Instance().GetLazy<ILogger<LdaDiscoveryEngine>>();
    private static ILogger<LdaDiscoveryEngine> _logger => LdaDiscoveryEngine._loggerLazy.Value;

    /// <summary>
    /// Wraps one controller so that each property read yields either a value or null; exceptions
    /// are logged and swallowed here, so callers only ever see null.
    /// </summary>
    private class DevicePropertyReader(UsbDeviceController deviceController)
    {
        private readonly UsbDeviceController _deviceController = deviceController;

        public string? ReadStringProperty(int propertyId)
        {
            try
            {
                // A result that is not a RequestResult also yields null.
                return (_deviceController.GetProperty(propertyId) as RequestResult)?.StringValue;
            }
            catch (Exception ex)
            {
                LdaDiscoveryEngine._logger.LogError($"GetStringProperty({propertyId}, {_deviceController.IpAddress}) error " + ex.ToString());

                return null;
            }
        }

        public int? ReadIntProperty(int propertyId)
        {
            var sValue = ReadStringProperty(propertyId);

            // Null, empty or non-numeric text gives null rather than 0, e.g. "12" gives 12 and
            // "abc" gives null.
            return int.TryParse(sValue, out int result) ? result : null;
        }
    }

    /// <summary>
    /// Returns one model per serial found; connectionParams is not read. Throws if the address has
    /// no devices, or if any device lacks a brand or model name, in which case models already built
    /// are discarded.
    /// </summary>
    public List<DeviceModel> GetInitialDeviceData(IPAddress ipAddress, DeviceConnectionParams connectionParams, IReadOnlyCollection<string> deletedDeviceIds)
    {
        var deviceSerialNumbers = GetDeviceSerial(ipAddress);
        var deviceModels = new List<DeviceModel>();

        foreach (var serialNumber in deviceSerialNumbers)
        {
            // Each serial gets its own controller on the same address.
            var deviceController = new UsbDeviceController(null, ipAddress.ToString(), serialNumber);
            var propertyReader = new DevicePropertyReader(deviceController);

            var result = new DeviceModel
            {
                ConnParams = new DeviceConnectionParams(),
                Firmware = new DeviceFirmware()
            };

            result.IsConnectedViaLocalDeviceAgent = true;
            result.SerialNumber = serialNumber;
            result.BrandName = propertyReader.ReadStringProperty(5041);
            if (string.IsNullOrWhiteSpace(result.BrandName))
            {
                _logger.LogError($"Device skipped {ipAddress} - brandName is empty");
                // Throwing here ends the loop, so later serials are not examined either.
                throw new Exception($"Device skipped {ipAddress} - brandName is empty");
            }

            result.MACAddress = propertyReader.ReadStringProperty(5016);
            // The id depends on the vendor check of the brand, the serial and the MAC, so brand
            // and MAC must be read before the deleted-id check.
            result.DeviceId = AdaptorParamsFactory.BuildDeviceId(AdaptorParamsFactory.IsJalrovikVendor(result.BrandName), serialNumber, result.MACAddress);
            // Uses an exact, case-sensitive match; a hit drops only this device and the loop moves
            // on to the next serial.
            if (deletedDeviceIds.Any(x => x == result.DeviceId))
            {
                var message = $"IP address {ipAddress} was skipped during discovering for a device with id = {result.DeviceId} has been deleted";

                _logger.LogError("GetInitialDeviceData(): " + message);

                continue;
            }

            result.ModelName = propertyReader.ReadStringProperty(5003);
            if (string.IsNullOrWhiteSpace(result.ModelName))
            {
                var message = $"Device IP: {ipAddress} - Unable to add device with empty model name.";

                _logger.LogError("GetInitialDeviceData(): " + message);

                throw new Exception(message);
            }

            result.BaseModelName = propertyReader.ReadStringProperty(5004);
            // Blank base model names and locations are normalised to null, unlike the later
            // optional properties, which keep whatever is read.
            if (string.IsNullOrWhiteSpace(result.BaseModelName))
            {
                result.BaseModelName = null;
            }

            result.Location = propertyReader.ReadStringProperty(5002);
            if (string.IsNullOrWhiteSpace(result.Location))
            {
                result.Location = null;
            }

            result.IpAddress = deviceController.IpAddress;
            // The sortable form is derived from the IPAddress passed in, not from the controller's
            // string.
            result.SortableIpAddress = OBROVIK.Utility.Common.Common.IpHelper.GetConvertedIpAddress(ipAddress);
            result.Status = deviceController.GetDeviceStatus();

            result.HostName = propertyReader.ReadStringProperty(5021);
            result.Firmware.SystemFirmware = propertyReader.ReadStringProperty(5014);
            result.Firmware.EngineFirmware = propertyReader.ReadStringProperty(5015);
            result.OemBrandName = propertyReader.ReadStringProperty(5117);
            // Null when the property is missing or not an integer.
            result.PrintSpeed = propertyReader.ReadIntProperty(5005);

            deviceModels.Add(result);
        }

        return deviceModels;
    }

    public bool CheckSnmpResponce(IPAddress ipAddress, DeviceConnectionParams connectionParams)
    {
        // Returns true for every address; no request is sent.
        return true;
    }
    private string[] GetDeviceSerial(IPAddress ip)
    {
        string[] result = [];

        try
        {
            // Blocks on the asynchronous call, so failures arrive wrapped in an
            // AggregateException, which is why IsHostUnreachable walks inner exceptions.
            result = UsbDeviceController.GetDevicesSerialNumbers(ip.ToString()).Result;
        }
        catch (Exception ex)
        {
            // Only the unreachable case is translated; other failures are rethrown with their
            // original stack.
            if (IsHostUnreachable(ex))
            {
                throw new NoDeviceConnectionException("Timeout. No LDA devices found at " + ip + ex);
            }

            throw;
        }

        // An empty list is treated the same as a failed connection.
        if (result.Length == 0)
        {
            throw new NoDeviceConnectionException("No LDA devices found at " + ip);
        }

        // Security: do not log raw serial numbers, which may be treated as sensitive information when aggregated.
        LdaDiscoveryEngine._logger.LogDebug($"LDA ip={ip} devices found: {string.Join(",", result.Select(x => LogProtector.Hash(x)))}");

        return result;
    }

    /// <summary>
    /// Check exception for host unreachable error.<br />
    /// Exception passed can have inner exceptions.<br />
    /// Regular <see cref="WebException"/> do not know about any unreachable port state like x509 TCP protocol - that's the reason o using
    /// <see cref="Win32Exception"/> to check host unreachable state.
    /// </summary>
    /// <param name="exception">Exception to check.</param>
    /// <param name="tryingCount">Trying count.</param>
    /// <returns>True if host unavailability error is detected. Otherwise - false.</returns>
    private bool IsHostUnreachable(Exception exception, int tryingCount = 0)
    {
        if (exception is null)
        {
            return false;
        }

        // Matches one specific native error code at any level of the chain.
        if (exception is Win32Exception win32exception && win32exception.NativeErrorCode == 12002)
        {
            return true;
        }

        // Caps the depth: the exception itself plus up to five inner levels are checked, since the
        // call with tryingCount 5 returns here.
        if (exception.InnerException is null || tryingCount >= 5)
        {
            return false;
        }

        tryingCount++;

        return IsHostUnreachable(exception.InnerException, tryingCount);
    }
}
