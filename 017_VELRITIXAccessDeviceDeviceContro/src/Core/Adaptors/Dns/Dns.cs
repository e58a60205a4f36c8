/*
 * Classifies address strings as IPv4 or IPv6 from IPAddress.TryParse and the parsed address
 * family.
 */
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using System.Net;
using System.Net.Sockets;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Dns
{
    public static class Dns
    {
        /// <summary>
        /// Pv4アドレスの妥当性チェック
        /// </summary>
        /// <param name="address">Pv4アドレス</param>
        /// <returns>妥当性</returns>
        public static bool IsValidIPv4(string address)
        {
            IPAddress ip = null;
            bool ret = false;

            if (IPAddress.TryParse(address, out ip))
            {
                if (ip.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            return ret;
        }


        /// <summary>
        /// IPv6アドレスの妥当性チェック
        /// </summary>
        /// <param name="address">IPv6アドレス</param>
        /// <returns>妥当性</returns>
        public static bool IsValidIPv6(string address)
        {
            IPAddress ip = null;
            bool ret = false;

            if (IPAddress.TryParse(address, out ip))
            {
                if (ip.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }
    }
}
