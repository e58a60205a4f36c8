/*
 * Converts IPv4 filter settings in both directions between the device's array of IPV4_FILTER_ENTRY
 * values and a list of IPv4Filter objects for the UI. Vo2Ui copies out the address, mask, network
 * names and protocol flags. Ui2Vo copies them back, and through reflection turns each true bool?
 * property of IPv4Filter into a protocol enum member of the same name. The two calls share one
 * flag: when Ui2Vo meets an entry marked IsDeletedAndNetworkSupported it sets the flag and stops,
 * and a later Vo2Ui on an empty array then returns one placeholder entry with that mark. Null
 * entries keep their positions as nulls in both directions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    class IPv4FilterConvertor : IPropertyConvertor
    {
        private static readonly ILogger<IPv4FilterConvertor> s_logger = Logger.Create<IPv4FilterConvertor>();

        /// <summary>
        /// These are the display labels for the network kinds. Vo2Ui emits exactly these strings,
        /// and Ui2Vo matches only these exact, case-sensitive strings, so renaming one changes both
        /// directions.
        /// </summary>
        public const string AVALIABLE_NETWORK_WIRED_STR = "Wired";
        public const string AVALIABLE_NETWORK_WIRELESS_STR = "Wireless";
        public const string AVALIABLE_NETWORK_WIFIDIRECT_STR = "Wi-Fi Direct";
        public const string AVALIABLE_NETWORK_NONE_STR = "None";
        /// <summary>
        /// Ui2Vo sets this when it sees a deletion marker, and Vo2Ui reads it. Nothing in this
        /// class clears it, so once set it stays set for the life of this instance.
        /// </summary>
        private bool m_deleteIPv4Filter;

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
            if (valueObject is IPV4_FILTER_ENTRY[])
            {
                List<IPv4Filter> iPV4_FILTER_ENTRIES = new List<IPv4Filter>();
                foreach (IPV4_FILTER_ENTRY entry in valueObject as IPV4_FILTER_ENTRY[])
                {
                    // A null entry is kept as null at the same index, so the UI list lines up with
                    // the device array.
                    if (entry != null)
                    {
                        IPv4Filter iPv4Filter = new IPv4Filter();

                        // A missing address object and a missing value both become a null address,
                        // and Ui2Vo turns a null address back into no ip_address at all.
                        if (entry.ip_address != null && entry.ip_address.Value != null)
                        {
                            iPv4Filter.IPAddress = entry.ip_address.Value;
                        }
                        else
                        {
                            iPv4Filter.IPAddress = null;
                        }

                        if (entry.subnet_mask != null && entry.subnet_mask.Value != null)
                        {
                            iPv4Filter.SubnetMask = entry.subnet_mask.Value;
                        }
                        else
                        {
                            iPv4Filter.SubnetMask = null;
                        }

                        // ListAvailableNetwork is always assigned; it is an empty list when the
                        // device sends no network array.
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
                                    // Enum values outside the four known kinds are dropped from
                                    // the list.
                                    default:
                                        break;
                                }
                            }
                        }
                        iPv4Filter.ListAvailableNetwork = availableNetwork;

                        // Initialize network protocols
                        if (entry.protocol != null)
                        {
                            foreach (IPV4_FILTER_PROTOCOL_TYPE fType in entry.protocol)
                            {
                                // The protocol's enum name becomes the flag name. Ui2Vo parses
                                // IPv4Filter property names back into IPV4_FILTER_PROTOCOL_TYPE,
                                // so a round trip works only for protocols whose enum name matches
                                // a property.
                                iPv4Filter.RegisterProtocol(fType.ToString(), true);
                            }
                        }
                        iPV4_FILTER_ENTRIES.Add(iPv4Filter);
                    }
                    else
                    {
                        iPV4_FILTER_ENTRIES.Add(null);
                    }
                }

                // Only an empty device array gets the placeholder. For example, after Ui2Vo has
                // seen a deletion marker, Vo2Ui(new IPV4_FILTER_ENTRY[0]) returns one entry with
                // an empty address and mask and IsDeletedAndNetworkSupported set to true.
                if (iPV4_FILTER_ENTRIES.Count == 0 && m_deleteIPv4Filter)
                {
                    iPV4_FILTER_ENTRIES.Add(new IPv4Filter { IsDeletedAndNetworkSupported = true, IPAddress = string.Empty, SubnetMask = string.Empty });
                }

                // The result is a List<IPv4Filter>, not an array; Ui2Vo accepts it because it
                // takes any IEnumerable.
                return iPV4_FILTER_ENTRIES;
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
            // Any exception inside is logged and makes the whole result null. Examples are an
            // element that is not an IPv4Filter, or a bool? property name that is not a protocol
            // enum member.
            try
            {
                if (!(uiObject is IEnumerable))
                {
                    return null;
                }

                List<IPV4_FILTER_ENTRY> iPV4_FILTER_ENTRIES = new List<IPV4_FILTER_ENTRY>();
                // Each element is cast to IPv4Filter as the loop runs, so an element of another
                // type throws and lands in the catch.
                foreach (IPv4Filter entry in uiObject as IEnumerable)
                {
                    if (entry != null)
                    {
                        // A deletion marker stops the loop. Entries before it are still returned
                        // and entries after it are ignored, and the flag tells a later Vo2Ui to
                        // produce the placeholder.
                        if (entry.IsDeletedAndNetworkSupported ?? false)
                        {
                            m_deleteIPv4Filter = true;
                            break;
                        }

                        IPV4_FILTER_ENTRY iPV4_FILTER_ENTRY = new IPV4_FILTER_ENTRY();

                        // A null address leaves ip_address null. An empty string creates an
                        // ip_address with no Value, so the element is present but holds no
                        // address. Any other text is copied as given.
                        if (entry.IPAddress != null)
                        {
                            iPV4_FILTER_ENTRY.ip_address = new IPV4_ADDRESS_TYPE();
                            if (entry.IPAddress != string.Empty)
                            {
                                iPV4_FILTER_ENTRY.ip_address.Value = entry.IPAddress;
                            }
                        }
                        // The mask follows the same rule as the address: null means no element,
                        // and an empty string means an element without a value.
                        if (entry.SubnetMask != null)
                        {
                            iPV4_FILTER_ENTRY.subnet_mask = new IPV4_ADDRESS_TYPE();
                            if (entry.SubnetMask != string.Empty)
                            {
                                iPV4_FILTER_ENTRY.subnet_mask.Value = entry.SubnetMask;
                            }
                        }

                        if (entry.ListAvailableNetwork != null)
                        {
                            List<AVAILABLE_NETWORK_TYPE> availableNetwork = new List<AVAILABLE_NETWORK_TYPE>();
                            // An empty list is sent as [NONE], not as an empty array; a null list
                            // leaves available_network null. Unknown strings are skipped, so
                            // ["Wired", "LAN"] becomes [WIRED], and a list of only unknown strings
                            // becomes an empty array.
                            if (entry.ListAvailableNetwork.Count > 0)
                            {
                                foreach (string avName in entry.ListAvailableNetwork)
                                {
                                    switch (avName)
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
                                 // Quick fix due to availableNetwork lost information  when invalid IPv4
                                availableNetwork.Add(AVAILABLE_NETWORK_TYPE.NONE);
                            }
                            iPV4_FILTER_ENTRY.available_network = availableNetwork.ToArray();
                        }

                        List<IPV4_FILTER_PROTOCOL_TYPE> protocol = new List<IPV4_FILTER_PROTOCOL_TYPE>();

                        // This stays true only while no protocol flag is null; the deletion marker
                        // is left out of this check.
                        bool isAllFilterPropertyNull = true;
                        // Initialize network protocols
                        foreach (PropertyInfo pi in typeof(IPv4Filter).GetTypeInfo().GetProperties())
                        {
                            // Every nullable bool property of IPv4Filter is treated as a protocol
                            // flag. When such a flag is true, its property name must parse as an
                            // IPV4_FILTER_PROTOCOL_TYPE member.
                            if (pi.PropertyType == typeof(bool?))
                            {
                                if ((bool?)pi.GetValue(entry, null) == true)
                                {
                                    protocol.Add((IPV4_FILTER_PROTOCOL_TYPE)Enum.Parse(typeof(IPV4_FILTER_PROTOCOL_TYPE), pi.Name));
                                }
                                else if (((bool?)pi.GetValue(entry, null) == null) && (pi.Name != "IsDeletedAndNetworkSupported"))
                                {
                                    isAllFilterPropertyNull = false;
                                    // Later flags are still checked, so true flags that come
                                    // after it in property order are added.
                                    continue;
                                }
                            }

                        }
                        // NONE is added only when no flag is true and none is null, that is, when
                        // every flag is false. A null flag with no true flag sends an empty
                        // protocol array.
                        if(protocol.Count == 0 & isAllFilterPropertyNull)
                        {
                            protocol.Add(IPV4_FILTER_PROTOCOL_TYPE.NONE);
                        }
                        iPV4_FILTER_ENTRY.protocol = protocol.ToArray();

                        iPV4_FILTER_ENTRIES.Add(iPV4_FILTER_ENTRY);
                    }
                    else
                    {
                        iPV4_FILTER_ENTRIES.Add(null);
                    }
                }

                // The result is an array, the shape Vo2Ui expects to get back.
                return iPV4_FILTER_ENTRIES.ToArray();

            }
            catch (Exception e)
            {
                s_logger.LogError("Ui2Vo(): Exception while converting IPv4 Filer from UI to VO:", e);
                return null;
            }
        }
        #endregion
    }
}
