/*
 * Wakes, restarts, pings and builds base URLs for a registration device from its adaptor
 * parameters. Static methods take the device as an argument, and the instance methods forward to
 * them using the device given at construction. The host comes from the configured address: it is
 * used directly if it parses as an IP literal, otherwise it is resolved through DNS, and IPv6
 * hosts are wrapped in brackets. Wake and restart swallow every exception. URL building and
 * pinging have no catch, so their failures reach the caller.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.RestartDeviceController;
using VELRITIX.Utility.DomainModel.Device;
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace DeviceAuthentication
{
    internal class DeviceEndpoint
    {
        /// <summary>
        /// The device that every instance method passes to its static counterpart.
        /// </summary>
        private readonly RegistrationDevice device;

        public DeviceEndpoint(RegistrationDevice device)
        {
            this.device = device;
        }

        /// <summary>
        /// 機器をウェイクアップする(NeedReflect対応機器用)
        /// 失敗してもエラーとしない
        /// </summary>
        public static void WakeDevice(RegistrationDevice device)
        {
            try
            {
                DeviceController.GetController(device.AdaptorParams).WakeUp();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 機器を再起動する(NeedReflect対応機器用)
        /// 失敗してもエラーとしない
        /// </summary>
        public static void RestartDevice(RegistrationDevice device)
        {
            try
            {
                // Built from the device's parameters; its SOAP system version is overridden below,
                // and it is then passed to both the restart controller and the result check.
                AdaptorParams where = new AdaptorParams(device.AdaptorParams);

                // The cast requires AdaptorParams to be DeviceConnectionParams; otherwise the
                // resulting exception is swallowed and no restart is sent.
                string setting = ((DeviceConnectionParams)device.AdaptorParams).SystemFirmwareVersion;
                where.AdaptorSoapParams.VersionSystem = setting.Substring(setting.Length - 7);
                IRestartDeviceController restartController = RestartDeviceController.GetRestartDeviceController(device.AdaptorParams.GetModelName(), where);
                // Captured before the restart call so that CheckRestartResult receives the moment
                // the restart was requested.
                DateTime utcNow = DateTime.UtcNow;
                restartController.RestartDevice();
                RestartDeviceController.CheckRestartResult(utcNow, false, where.AdaptorSnmpParams, device.Id, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// RegistrationDeviceから機器のBaseURIを取得する
        /// </summary>
        public static string GetBaseUrl(RegistrationDevice device)
        {
            // The device's own SSL flag chooses the scheme. Unlike RestartDevice, a failed cast
            // here is not caught.
            return BuildUrl(device, ((DeviceConnectionParams)device.AdaptorParams).IsUseSSL);
        }

        /// <summary>
        /// RegistrationDeviceから指定のプロトコルでの機器のBaseURLを取得する(https: or http:)
        /// プロトコルパラメータは指定するが、ポート番号は機器の設定値を利用する
        /// </summary>
        public static string BuildUrl(RegistrationDevice device, bool useSsl)
        {
            string arg = (useSsl ? "https" : "http");
            return $"{arg}://" + ResolveHost(device);
        }

        /// <summary>
        /// 機器にPingを試みる
        /// </summary>
        public static bool IsReachable(RegistrationDevice device)
        {
            return PingHost(device.AdaptorParams.IpAddress);
        }

        /// <summary>
        /// <inheritdoc cref="WakeDevice(RegistrationDevice)"/>
        /// </summary>
        public void WakeDevice()
        {
            WakeDevice(device);
        }

        /// <summary>
        /// <inheritdoc cref="RestartDevice(RegistrationDevice)"/>
        /// </summary>
        public void RestartDevice()
        {
            RestartDevice(device);
        }

        /// <summary>
        /// <inheritdoc cref="GetBaseUrl(RegistrationDevice)"/>
        /// </summary>
        public string GetBaseUrl()
        {
            return GetBaseUrl(device);
        }

        /// <summary>
        /// <inheritdoc cref="BuildUrl(RegistrationDevice, bool)"/>
        /// </summary>
        public string BuildUrl(bool useSsl)
        {
            return BuildUrl(device, useSsl);
        }

        /// <summary>
        /// <inheritdoc cref="IsReachable(RegistrationDevice)"/>
        /// </summary>
        public bool IsReachable()
        {
            return IsReachable(device);
        }

        private static string ResolveHost(RegistrationDevice device)
        {
            // The IpAddress field may hold a hostname; an IP literal skips DNS entirely.
            if (IPAddress.TryParse(device.AdaptorParams.IpAddress, out IPAddress address))
            {
                return FormatAddress(address);
            }

            // Blocks on the asynchronous lookup, so lookup errors surface wrapped in an
            // AggregateException. Only the first returned address is used.
            IPAddress[] addressList = Dns.GetHostAddressesAsync(device.AdaptorParams.IpAddress).Result;

            if (addressList.Length == 0)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.ConnectionFailed);
            }

            return FormatAddress(addressList[0]);
        }

        private static string FormatAddress(IPAddress address)
        {
            if (address.AddressFamily == AddressFamily.InterNetworkV6)
            {
                return $"[{address}]";
            }

            return address.ToString();
        }

        private static bool PingHost(string host)
        {
            PingReply reply = new Ping().SendPingAsync(host).Result;
            // Any status other than Success, such as TimedOut, gives false.
            return reply != null && reply.Status == IPStatus.Success;
        }
    }
}
