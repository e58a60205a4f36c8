using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Class for converting IpAddress.
    /// </summary>
    internal class IpAddressAsIntConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Initializes the property convertor.
        /// </summary>
        /// <param name="xmlNodeList">The list of xml nodes.</param>
        /// <param name="axProperty">AxProperty reference.</param>
        /// <returns>void.</returns>
        public void Initialize(List<XmlNode> xmlNodeList, KmwsProperty axProperty)
        {
            // no conversion required
        }

        /// <summary>
        /// Converts an Int value to String.
        /// </summary>
        /// <param name="value">The int input.</param>
        /// <returns>Returns a string value.</returns>
        public object Vo2Ui(object value)
        {
            if ((value is int) && ((int)value) != 0)
            {
                // GetBytes follows the machine byte order; on a little-endian machine 0x0A000001
                // gives 01 00 00 0A.
                var addressBytes = System.BitConverter.GetBytes((int)value);

                if (addressBytes.Length == 4)
                {
                    // Reversing the four bytes puts the most significant byte first, so 0x0A000001
                    // displays as 10.0.0.1.
                    byte temp = addressBytes[3];
                    addressBytes[3] = addressBytes[0];
                    addressBytes[0] = temp;
                    temp = addressBytes[2];
                    addressBytes[2] = addressBytes[1];
                    addressBytes[1] = temp;
                    
                    System.Net.IPAddress address = new System.Net.IPAddress(addressBytes);
                    return address.ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Converts a string to an Int value.
        /// </summary>
        /// <param name="value">The string input value.</param>
        /// <returns>Returns an int value.</returns>
        public object Ui2Vo(object value)
        {
            // Null, non-string and empty input all store 0.
            if (!string.IsNullOrEmpty(value as string))
            {
                IPAddress ip;
                bool bSuccess = IPAddress.TryParse((string)value, out ip);
                if (bSuccess)
                {
                    var addressBytes = ip.GetAddressBytes();
                    // Only IPv4 fits in an int; an IPv6 address parses into 16 bytes and stores 0.
                    if (addressBytes.Length == 4)
                    {
                        byte temp = addressBytes[3];
                        addressBytes[3] = addressBytes[0];
                        addressBytes[0] = temp;
                        temp = addressBytes[2];
                        addressBytes[2] = addressBytes[1];
                        addressBytes[1] = temp;
                        return System.BitConverter.ToInt32(addressBytes, 0);
                    }
                }
            }
            return 0;
        }
    }
}
