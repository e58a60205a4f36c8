/*
 * Pairs an IP address with a UDP port, built either from an IPAddress or from address text.
 */
using System;
using System.Net;
using System.Net.Sockets;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Dns
{
    /// <summary>
    /// UdpAddress
    /// </summary>
    public class UdpAddress
    {
        private IPAddress _address;
        private int _port;
        private static readonly ILogger<UdpAddress> Log = Logger.Create<UdpAddress>();


        public UdpAddress(IPAddress inetAddress, int inetPort)
        {
            _address = inetAddress;
            _port = inetPort;
        }

        public UdpAddress(string inetAddress, int inetPort)
        {
            try
            {
                _address = IPAddress.Parse(inetAddress);
                _port = inetPort;
            }
            catch (FormatException)
            {
                UdpAddress.Log.LogError("UdpAddress: FormatException caught: " + inetAddress);
                _address = IPAddress.Parse("127.0.0.1");
            }
        }

        /// <summary>
        /// No port is given, so Port returns 0, and bad text throws out of this constructor.
        /// </summary>
        public UdpAddress(string inetAddress)
        {
            _address = IPAddress.Parse(inetAddress);
        }
        /// <summary>
        /// 
        /// </summary>
        public IPAddress Address
        {
            get { return _address; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int Port
        {
            get { return _port; }
        }

        public string GetInetAddress()
        {
            // Throws NullReferenceException when the object was built with a null IPAddress.
            return _address.ToString();
        }


    }
}
