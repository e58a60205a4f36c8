/*
 * Converts IPv6 filter settings in both directions between the device's array of IPV6_FILTER_ENTRY
 * values and a list of IPv6Filter objects for the UI. The steps mirror the IPv4 convertor, with
 * two differences: the prefix length replaces the mask, and incoming addresses are checked and
 * rewritten into compressed text. Ui2Vo turns each true bool? property of IPv6Filter into a
 * protocol member of the same name through reflection. Vo2Ui names the flags after
 * IPV4_FILTER_PROTOCOL_TYPE members. A deletion marker seen by Ui2Vo sets a shared flag, and a
 * later Vo2Ui on an empty array then returns one placeholder entry. Null entries keep their
 * positions as nulls in both directions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using System.Net;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    class IPv6FilterConvertor : IPropertyConvertor
    {
        private static readonly ILogger<IPv6FilterConvertor> s_logger = Logger.Create<IPv6FilterConvertor>();

        /// <summary>
        /// These labels are shared by both directions; Ui2Vo matches them exactly and
        /// case-sensitively.
        /// </summary>
        public const string AVALIABLE_NETWORK_WIRED_STR = "Wired";
        public const string AVALIABLE_NETWORK_WIRELESS_STR = "Wireless";
        public const string AVALIABLE_NETWORK_WIFIDIRECT_STR = "Wi-Fi Direct";
        public const string AVALIABLE_NETWORK_NONE_STR = "None";
        /// <summary>
        /// Ui2Vo sets this on a deletion marker, and Vo2Ui reads it. Nothing in this class clears
        /// it, so it stays set for the life of this instance.
        /// </summary>
        private bool m_deleteIPv6Filter;

        #region IPropertyConvertor Members
        /// <summary>
        /// Initializes the specified Xml nodes.
        /// </summary>
        /// <param name="xmlNodes">The Xml nodes.</param>
        /// <param name="torlelinProperty">The TORLELIN property.</param>
        public void Initialize(List<XmlNode> xmlNodes, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
        }

        /// <summary>
        /// Convert from value object to UI object.
        /// </summary>
        /// <param name="valueObject">The value object.</param>
        /// <returns></returns>
        public object Vo2Ui(object valueObject)
        {
            // Any other input, including null or a list instead of an array, yields null.
            if (valueObject is IPV6_FILTER_ENTRY[])
            {
                List<IPv6Filter> iPV6_FILTER_ENTRIES = new List<IPv6Filter>();
                foreach (IPV6_FILTER_ENTRY entry in valueObject as IPV6_FILTER_ENTRY[])
                {
                    // A null entry stays null at the same index.
                    if (entry != null)
                    {
                        IPv6Filter iPv6Filter = new IPv6Filter();

                        // A missing address object and a missing value both become a null address.
                        if (entry.ip_address != null && entry.ip_address.Value != null)
                        {
                            iPv6Filter.IPAddress = entry.ip_address.Value;
                        }
                        else
                        {
                            iPv6Filter.IPAddress = null;
                        }

                        // Prefix stays null unless prefix_lengthSpecified is set, so a
                        // prefix_length of 0 without the flag is not shown as 0.
                        iPv6Filter.Prefix = entry.prefix_lengthSpecified ? (int?)entry.prefix_length : null;

                        // ListAvailableNetwork is assigned only when the device sends a network
                        // array. When the array is null, the property keeps whatever default a new
                        // IPv6Filter has, unlike the IPv4 convertor, which always assigns a list.
                        List<string> availableNetwork = new List<string>();
                        if (entry.available_network != null)
                        {
                            foreach (AVAILABLE_NETWORK_TYPE anType in entry.available_network)
                            {
                                switch (anType)
                                {
                                    case AVAILABLE_NETWORK_TYPE.WIRED:
                                        availableNetwork.Add(AVALIABLE_NETWORK_WIRED_STR);
                                        break;
                                    case AVAILABLE_NETWORK_TYPE.WIRELESS:
                                        availableNetwork.Add(AVALIABLE_NETWORK_WIRELESS_STR);
                                        break;
                                    case AVAILABLE_NETWORK_TYPE.WIFIDIRECT:
                                        availableNetwork.Add(AVALIABLE_NETWORK_WIFIDIRECT_STR);
                                        break;
                                    case AVAILABLE_NETWORK_TYPE.NONE:
                                        availableNetwork.Add(AVALIABLE_NETWORK_NONE_STR);
                                        break;
                                    // Enum values outside the four known kinds are dropped.
                                    default:
                                        break;
                                }
                            }
                            iPv6Filter.ListAvailableNetwork = availableNetwork;
                        }

                        // Initialize network protocols
                        if (entry.protocol != null)
                        {
                            foreach (IPV6_FILTER_PROTOCOL_TYPE fType in entry.protocol)
                            {
                                // Each IPv6 protocol is cast by numeric value to
                                // IPV4_FILTER_PROTOCOL_TYPE, and the IPv4 member's name becomes
                                // the flag name. Ui2Vo parses names into
                                // IPV6_FILTER_PROTOCOL_TYPE, so a round trip needs the two enums
                                // to agree on both value and name.
                                var iPV4_FILTER_PROTOCOL_TYPE = (IPV4_FILTER_PROTOCOL_TYPE)fType;
                                iPv6Filter.RegisterProtocol(iPV4_FILTER_PROTOCOL_TYPE.ToString(), true);
                            }
                        }

                        iPV6_FILTER_ENTRIES.Add(iPv6Filter);
                    }
                    else
                    {
                        // A null entry is kept as null at the same index, so the UI list lines up
                        // with the device array.
                        iPV6_FILTER_ENTRIES.Add(null);
                    }
                }

                // Only an empty device array gets the placeholder. After a deletion marker, an
                // empty input returns one entry with an empty address, Prefix 0 and
                // IsDeletedAndNetworkSupported set to true.
                if (iPV6_FILTER_ENTRIES.Count == 0 && m_deleteIPv6Filter)
                {
                    iPV6_FILTER_ENTRIES.Add(new IPv6Filter { IsDeletedAndNetworkSupported = true, IPAddress = string.Empty, Prefix = 0 });
                }

                // The result is a List<IPv6Filter>; Ui2Vo accepts it as any IEnumerable.
                return iPV6_FILTER_ENTRIES;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Convert from UI object to value object.
        /// </summary>
        /// <param name="uiObject">The UI object.</param>
        /// <returns></returns>
        public object Ui2Vo(object uiObject)
        {
            // Any exception inside is logged and makes the whole result null. Examples are a
            // non-IPv6Filter element, or a true bool? property whose name is not an
            // IPV6_FILTER_PROTOCOL_TYPE member.
            try
            {
                if (!(uiObject is IEnumerable))
                {
                    return null;
                }
                List<IPV6_FILTER_ENTRY> iPV6_FILTER_ENTRIES = new List<IPV6_FILTER_ENTRY>();
                // Each element is cast to IPv6Filter as the loop runs, so an element of another
                // type throws into the catch.
                foreach (IPv6Filter entry in uiObject as IEnumerable)
                {
                    if (entry != null)
                    {
                        // A deletion marker stops the loop. Earlier entries are still returned,
                        // later ones are ignored, and the flag makes a later Vo2Ui on an empty
                        // array produce the placeholder.
                        if (entry.IsDeletedAndNetworkSupported ?? false)
                        {
                            m_deleteIPv6Filter = true;
                            break;
                        }
                        IPV6_FILTER_ENTRY iPV6_FILTER_ENTRY = new IPV6_FILTER_ENTRY();

                        // A null address leaves ip_address null. Any other text creates an
                        // ip_address, which gets a Value only if the checks below pass.
                        if (entry.IPAddress != null)
                        {
                            iPV6_FILTER_ENTRY.ip_address = new IPV6_ADDRESS_TYPE();
                            IPAddress ip;
                            if (entry.IPAddress != string.Empty && IPAddress.TryParse(entry.IPAddress.Trim(), out ip) && entry.IPAddress.Contains(":"))
                            {
                                //compress the IPV6 address
                                entry.IPAddress = CompressIPAddress(ip);
                                // The compressed text is also written back into the caller's
                                // IPv6Filter, so the UI object changes. For example,
                                // 2001:0DB8:0000:0000:0000:0000:0000:0001 becomes 2001:db8::1.
                                iPV6_FILTER_ENTRY.ip_address.Value = entry.IPAddress;
                            }
                        }
                        // prefix_lengthSpecified is set together with the value, so a null Prefix
                        // sends no prefix at all. The value is copied without a range check.
                        if (entry.Prefix != null)
                        {
                            iPV6_FILTER_ENTRY.prefix_length = entry.Prefix.Value;
                            iPV6_FILTER_ENTRY.prefix_lengthSpecified = true;
                        }

                        // A null list leaves available_network null.
                        if (entry.ListAvailableNetwork != null)
                        {
                            List<AVAILABLE_NETWORK_TYPE> availableNetwork = new List<AVAILABLE_NETWORK_TYPE>();
                            // An empty list is sent as [NONE]. Unknown strings are skipped, so
                            // ["Wireless", "X"] becomes [WIRELESS], and a list of only unknown
                            // strings gives an empty array.
                            if (entry.ListAvailableNetwork.Count > 0)
                            {
                                foreach (string aName in entry.ListAvailableNetwork)
                                {
                                    switch (aName)
                                    {
                                        case AVALIABLE_NETWORK_WIRED_STR:
                                            availableNetwork.Add(AVAILABLE_NETWORK_TYPE.WIRED);
                                            break;
                                        case AVALIABLE_NETWORK_WIRELESS_STR:
                                            availableNetwork.Add(AVAILABLE_NETWORK_TYPE.WIRELESS);
                                            break;
                                        case AVALIABLE_NETWORK_WIFIDIRECT_STR:
                                            availableNetwork.Add(AVAILABLE_NETWORK_TYPE.WIFIDIRECT);
                                            break;
                                        case AVALIABLE_NETWORK_NONE_STR:
                                            availableNetwork.Add(AVAILABLE_NETWORK_TYPE.NONE);
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // Quick fix due to availableNetwork lost information  when invalid IPv6
                                availableNetwork.Add(AVAILABLE_NETWORK_TYPE.NONE);
                            }

                            iPV6_FILTER_ENTRY.available_network = availableNetwork.ToArray();
                        }

                        List<IPV6_FILTER_PROTOCOL_TYPE> protocol = new List<IPV6_FILTER_PROTOCOL_TYPE>();

                        // This stays true only while no protocol flag is null; the deletion marker
                        // is left out of this check.
                        bool isAllFilterPropertyNull = true;
                        // Initialize network protocols
                        foreach (PropertyInfo pi in typeof(IPv6Filter).GetTypeInfo().GetProperties())
                        {
                            // Every nullable bool property of IPv6Filter counts as a protocol
                            // flag, and its name must parse as an IPV6_FILTER_PROTOCOL_TYPE member
                            // when it is true.
                            if (pi.PropertyType == typeof(bool?))
                            {
                                if ((bool?)pi.GetValue(entry, null) == true)
                                {
                                    protocol.Add((IPV6_FILTER_PROTOCOL_TYPE)Enum.Parse(typeof(IPV6_FILTER_PROTOCOL_TYPE), pi.Name));
                                }
                                else if (((bool?)pi.GetValue(entry, null) == null) && (pi.Name != "IsDeletedAndNetworkSupported"))
                                {
                                    isAllFilterPropertyNull = false;
                                    continue;
                                }
                            }

                        }
                        // NONE is added only when every flag is false. A null flag with no true
                        // flag sends an empty protocol array.
                        if (protocol.Count == 0 & isAllFilterPropertyNull)
                        {
                            protocol.Add(IPV6_FILTER_PROTOCOL_TYPE.NONE);
                        }
                        iPV6_FILTER_ENTRY.protocol = protocol.ToArray();


                        iPV6_FILTER_ENTRIES.Add(iPV6_FILTER_ENTRY);
                    }
                    else
                    {
                        iPV6_FILTER_ENTRIES.Add(null);
                    }
                }
                // The result is an array, the shape Vo2Ui expects to get back.
                return iPV6_FILTER_ENTRIES.ToArray();

            }
            catch (Exception e)
            {
                s_logger.LogError("IPv6FilterConvertor.Ui2Vo(): Exception while converting IPv6 Filer from UI to VO:", e);
                return null;
            }
        }
        /// <summary>
        /// Provide a proper representation of a v6 address.
        /// </summary>
        private string CompressIPAddress(IPAddress address)
        {
            // Writes the address as lowercase hex groups without leading zeros, and replaces the
            // longest run of two or more zero groups with '::'. If anything throws, the address's
            // own ToString() text is returned instead.
            try
            {
                var ipAddress = "";

                // This gets the ip address bytes in network order.
                var ipV6Bytes = address.GetAddressBytes();
                // On a little-endian host, reversing the network-order bytes and then reading
                // pairs with BitConverter yields the eight 16-bit groups from last to first, and
                // the later Reverse restores their order. For example, leading bytes 20 01 end up
                // as the group 0x2001 in first place.
                Array.Reverse(ipV6Bytes);

                // This records that '::' has already been written, so at most one run is
                // compressed.
                var hasComressed = false;

                var segments = new List<ushort>(8);
                for (var i = 0; i < 16; i += 2)
                {
                    // Convert the pairwise bytes into a ushort. 
                    var segment = BitConverter.ToUInt16(ipV6Bytes, i);
                    segments.Add(segment);
                }
                // Reverse the list to get the entries in the correct order.
                segments.Reverse();

                // Find the longest run of zero segments.
                {
                    // A value of -1 means no run of two or more zeros was found, so every zero
                    // group prints as 0.
                    var insertCompressedAt = -1;
                    // Starting at 1 with a strict comparison means a single zero group is never
                    // compressed, and between runs of equal length the first one wins. For
                    // example, 2001:db8:0:0:1:0:0:1 compresses the run at index 2 and gives
                    // 2001:db8::1:0:0:1.
                    var winningCompressedLength = 1;
                    for (var i = 0; i < 8; i++)
                    {
                        if (segments[i] == 0)
                        {
                            // Scan for a sequence of zeros.
                            var potentialCompressLength = 1;
                            var potentialCompressStart = i;
                            // The inner scan also advances the outer index, so each zero run is
                            // measured once, from its first group.
                            while (i < 7)
                            {
                                if (segments[i + 1] == 0)
                                {
                                    potentialCompressLength++;
                                    i++;
                                }
                                else
                                    break;
                            }

                            if (potentialCompressLength > winningCompressedLength)
                            {
                                winningCompressedLength = potentialCompressLength;
                                insertCompressedAt = potentialCompressStart;
                            }
                        }
                    }

                    // Build the address up from the components.
                    for (var i = 0; i < 8; i++)
                    {
                        var value = segments[i];
                        // At the chosen start, the rest of the run is skipped and '::' is written.
                        // At the very start of the address this gives a leading '::', so the
                        // groups 0,0,0,0,0,0,0,1 give ::1.
                        if (value == 0 && hasComressed == false && i == insertCompressedAt)
                        {
                            // Scan past all the other zeros.
                            hasComressed = true;
                            while (i < 7)
                            {
                                value = segments[i + 1];
                                if (value != 0)
                                    break;
                                else
                                    i++;
                            }
                            if (ipAddress.Length == 0)
                            {
                                ipAddress = "::";
                                continue;
                            }
                            // After a group, '::' is appended. For example, fe80 followed by seven
                            // zero groups gives fe80::, which ends the loop because the skip
                            // reached the last index.
                            if (ipAddress[ipAddress.Length - 1] == ':')
                                ipAddress = ipAddress + ":";
                            else
                                ipAddress = ipAddress + "::";
                            continue;
                        }
                        else if (ipAddress.Length == 0)
                            ipAddress = "" + value.ToString("x");
                        else if (ipAddress[ipAddress.Length - 1] == ':')
                            ipAddress = ipAddress + value.ToString("x");
                        else
                            ipAddress = ipAddress + ":" + value.ToString("x");
                    }
                }
                return ipAddress;
            }
            catch (Exception ex)
            {
                s_logger.LogTrace("IPv6Filter error!!! Exception caught:", ex);
                // On failure, the framework's own text form of the address is returned instead.
                return address.ToString();
            }
        }
        #endregion
    }
}
