using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Class for converting IPAddressValueString.
    /// </summary>
    internal class IPAddressValueStringConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Name of the value specified property.
        /// </summary>
        private const string VALUE_SPECIFIED = "ValueSpecified";
        /// <summary>
        /// Name of the value property.
        /// </summary>
        private const string IP_ADDRESS_VALUE = "Value";
        /// <summary>
        /// logger.
        /// </summary>
        private static readonly ILogger<IPAddressValueStringConvertor> LOGGER = Logger.Create<IPAddressValueStringConvertor>();
        /// <summary>
        /// Assembly.
        /// </summary>
        private readonly Assembly mAssembly = typeof(IPAddressValueStringConvertor).GetTypeInfo().Assembly;
        /// <summary>
        /// The mapped property.
        /// </summary>
        private KmwsProperty m_mappedAxProperty;

        /// <summary>
        /// Initializes the property convertor.
        /// </summary>
        /// <param name="xmlNodeList">The list of xml nodes.</param>
        /// <param name="axProperty">AxProperty reference.</param>
        /// <returns>void.</returns>
        public void Initialize(List<XmlNode> xmlNodeList, KmwsProperty axProperty)
        {
            // Ui2Vo reads the wrapper type name from this property, so this must run before Ui2Vo.
            m_mappedAxProperty = axProperty;
        }

        /// <summary>
        /// Converts an IP value to a string.
        /// </summary>
        /// <param name="value">IPAddressValueStringValue as input.</param>
        /// <returns>Returns a string value.</returns>
        public object Vo2Ui(object value)
        {
            try
            {
                if (value == null)
                    return null;

                // The wrapper is read by reflection, so any type with a Value property is
                // accepted.
                PropertyInfo valuePropertyInfo = value.GetType().GetTypeInfo().GetProperty(IP_ADDRESS_VALUE);
                PropertyInfo valueSpecifiedPropertyInfo = value.GetType().GetTypeInfo().GetProperty(VALUE_SPECIFIED);
                
                if (valuePropertyInfo == null)
                    return null;
                
                // When ValueSpecified is present and false, the value counts as absent and shows
                // as null, even if Value holds text.
                if(valueSpecifiedPropertyInfo != null && !bool.Parse(valueSpecifiedPropertyInfo.GetValue(value, null).ToString()))
                    return null;

                // get value
                object valueStr = valuePropertyInfo.GetValue(value, null);

                // A specified but null Value shows as empty text rather than null.
                if (valueStr == null)
                    return "";

                IPAddress ip;
                bool bSuccess = IPAddress.TryParse(valueStr.ToString(), out ip);
                if (bSuccess)
                {
                    // The colon check on the original text picks the format; IPv4 text keeps its
                    // own digits and only loses leading zeros.
                    if (valueStr.ToString().Contains(":"))
                    {
                        return CorrectIPv6(ip);
                    }
                    else
                    {
                        // Text that parsed but does not have exactly four dotted parts, such as
                        // "10.1", comes back as null.
                        return CorrectIPv4(valueStr.ToString());
                    }
                }
                else
                {
                    // failed, return as direct
                    return valueStr;
                }

            }
            catch (Exception ex)
            {
                // Any reflection or parse failure is logged and the caller gets null.
                LOGGER.LogError("Vo2Ui(): Exception caught:", ex);
            }
            // failed
            return null;
        }

        /// <summary>
        /// Converts a string to an IPValue.
        /// </summary>
        /// <param name="value">The string input value.</param>
        /// <returns>Returns an obect instance.</returns>
        public object Ui2Vo(object value)
        {
            try
            {
                if (value == null)
                    return null;

                IPAddress ip;
                // Trimming applies only to the parse; text that fails to parse is stored below
                // unchanged, untrimmed.
                bool bSuccess = IPAddress.TryParse(value.ToString().Trim(), out ip);
                if (bSuccess)
                {
                    if (value.ToString().Contains(":"))
                    {
                        value = CorrectIPv6(ip);
                    }
                    else
                    {
                        value = CorrectIPv4(value.ToString().Trim());
                    }
                }

                // The wrapper type is looked up in this assembly by the mapped property's Type
                // name; if no such type exists, the exception is caught and null returned.
                object ipAddressInstance = Activator.CreateInstance(mAssembly.GetType(m_mappedAxProperty.Type));
                // value property
                PropertyInfo valuePropertyInfo = ipAddressInstance.GetType().GetTypeInfo().GetProperty(IP_ADDRESS_VALUE);
                PropertyInfo valueSpecifiedPropertyInfo = ipAddressInstance.GetType().GetTypeInfo().GetProperty(VALUE_SPECIFIED);

                if (valuePropertyInfo == null)
                    return null;

                // ValueSpecified is set true on every write, so even a null or unparsed value is
                // marked as present.
                if(valueSpecifiedPropertyInfo != null)
                    valueSpecifiedPropertyInfo.SetValue(ipAddressInstance, true, null);

                // Value receives a string, so the wrapper's Value property must accept a string.
                valuePropertyInfo.SetValue(ipAddressInstance, value, null);
                
                return ipAddressInstance;
            }
            catch (Exception ex)
            {
                LOGGER.LogError("Ui2Vo(): Exception caught:", ex);
            }

            return null;
        }

        /// <summary>
        /// Correct IPv4 value input.
        /// </summary>
        /// <param name="input">IPv4 value input.</param>
        /// <returns>Returns the correct IPv4 value.</returns>
        private string CorrectIPv4(string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;
            else
            {
                String[] split = input.Split('.');

                // Other field counts return null rather than the input.
                if (split.Length == 4)
                {
                    //remove leading 0
                    for (int index = 0; index < split.Length; index++)
                    {
                        // A field of only zeros is stripped to empty, then restored as "0".
                        while ((split[index].Length > 0) && split[index][0] == '0')
                        {
                            split[index] = split[index].Substring(1);
                        }

                        // if the IPv4 field is empty, set it to 0
                        if (split[index].Length == 0)
                            split[index] = "0";
                    }

                    // build the string
                    input = "";
                    for (int index = 0; index < split.Length; index++)
                    {
                        // add a '.' after each field
                        input += split[index] + ".";
                    }
                    
                    // remove the extra '.' at the end
                    input = input.Remove(input.Length - 1);
                }
                else
                {
                    return null;
                }
            }
            return input;
        }

        /// <summary>
        /// Correct IPv6 value input.
        /// </summary>
        /// <param name="ip">Ip address input.</param>
        /// <returns>Returns the correct IPv6 value.</returns>
        private string CorrectIPv6(System.Net.IPAddress ip)
        {
            /*
            All IPv6 hex characters for the same address are equivalent. There is 
            no need to make a distinction for hex characters being upper or lower.
            */
            try
            {
                // Use this since there is no IPAddress.ToString(string format)
                string ipString = "";
                // For an IPv6 address this is 16 bytes in network order.
                byte[] buffer = ip.GetAddressBytes();

                // Convert to proper endian
                System.Array.Reverse(buffer);

                // Whether the zero series has already been shortened to ::
                bool found = false;

                // Get all 8 segments
                List<ushort> list = new List<ushort>(8);
                // After the whole buffer is reversed, reading ushorts and then reversing the list
                // yields the eight segments in address order with their big-endian values on a
                // little-endian machine.
                for (int i = 0; i < 16; i += 2)
                {
                    // Only ushort makes sense here
                    ushort currentIPAddress = System.BitConverter.ToUInt16(buffer, i);
                    list.Add(currentIPAddress);
                }

                // Reverse back
                list.Reverse();

                // For valid zero omission
                int longestIndex = -1;
                // Starting at 1 means a single zero segment is never collapsed to "::"; only runs
                // of two or more are.
                int longestCount = 1;

                // Find longest series of zeroes
                for (int index = 0; index < 8; ++index)
                {
                    // Runs are scanned by advancing the outer index, so a run is counted once from
                    // its first segment.
                    if (list[index] != 0) continue;
                    int currentCount = 1;
                    int scanner = index;
                    for (; index < 7; ++index)
                    {
                        if (list[index + 1] != 0) break;
                        ++currentCount;
                    }

                    // Prefer earlier occurances when counts are the same
                    if (currentCount <= longestCount) continue;
                    longestIndex = scanner;
                    longestCount = currentCount;
                }

                for (int index = 0; index < 8; ++index)
                {
                    ushort tempexisting = list[index];

                    // Only the chosen run is collapsed; other zero segments print as "0".
                    if (!found && tempexisting == 0 && index == longestIndex)
                    {
                        found = true;
                        // Skips the inner index to the run's last zero so the loop resumes at the
                        // next non-zero segment.
                        for (; index < 7; ++index)
                        {
                            tempexisting = list[index + 1];

                            if (tempexisting != 0) break;
                        }

                        // "::" at the start, or after a segment; a segment that follows a trailing
                        // colon is appended without another separator.
                        if (ipString.Length == 0) ipString = "::";
                        else if (ipString[ipString.Length - 1] == ':') ipString = ipString + ":";
                        else ipString = ipString + "::";
                    }
                    else
                    {
                        // Lowercase hex without leading zeros: 2001:0DB8:0:0:0:0:0:1 becomes
                        // "2001:db8::1".
                        if (ipString.Length == 0) ipString = tempexisting.ToString("x");
                        else if (ipString[ipString.Length - 1] == ':') ipString = ipString + tempexisting.ToString("x");
                        else ipString = ipString + ":" + tempexisting.ToString("x");
                    }
                }
                // Return shortened address
                return ipString;
            }
            catch (Exception ex)
            {
                // On failure the framework's own text form of the address is returned instead.
                LOGGER.LogError("CorrectIPv6(): Exception caught:", ex);
            }
            // This is the case of any exception
            return ip.ToString();
        }
    }
}
