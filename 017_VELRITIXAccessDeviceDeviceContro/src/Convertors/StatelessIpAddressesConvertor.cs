/*
 * Converts IPv6 stateless address data. Vo2Ui copies an IPV6_ENTRY's address array and
 * prefix-length array into an IPv6StatelessAddress, and Ui2Vo wraps a list of address strings into
 * IPV6_ADDRESS_TYPE objects. The two directions use different UI shapes, so their outputs are not
 * inverses of each other.
 */
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Types;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    class StatelessIpAddressesConvertor : IPropertyConvertor
    {
        public void Initialize(List<System.Xml.XmlNode> nodeList, KmwsProperty property) { }

        /// <summary>
        /// Ui: IPv6StatelessAddress
        /// Vo: IPV6_ENTRY
        /// </summary>
        /// <param name="vo"></param>
        /// <returns></returns>
        public object Vo2Ui(object vo)
        {
            var ve = vo as IPV6_ENTRY;
            if (ve == null)
                return null;

            var result = new IPv6StatelessAddress();      

            // A null array leaves the matching result property as the IPv6StatelessAddress
            // constructor set it, so a missing field never raises here.
            if (ve.stateless_ip_address != null)
            {
                result.Ipv6StatelessAddress = ve.stateless_ip_address.ToList();
            }

            if (ve.stateless_ip_address_prefix_length != null)
            {
                result.Ipv6StatelessPrefixLength = ve.stateless_ip_address_prefix_length.ToList();
            }

            return result;
        }

        /// <summary>
        /// Ui: List<string>
        /// Vo: IPV6_ADDRESS_TYPE[]
        /// </summary>
        /// <param name="ui"></param>
        /// <returns></returns>
        public object Ui2Vo(object ui)
        {
            // Only a List<string> is accepted; any other type or null gives null, and an empty
            // list gives an empty array.
            var ipList = ui as List<string>;
            if (ipList == null)
                return null;

            var addressList = new IPV6_ADDRESS_TYPE[ipList.Count];

            int i = 0;
            foreach (var ip in ipList)
            {
                addressList[i] = new IPV6_ADDRESS_TYPE();
                // The post-increment moves the index only after the value is set, so ["fe80::1",
                // "fe80::2"] fills slots 0 and 1 in list order.
                addressList[i++].Value = ip;
            }

            return addressList;
        }
    }
}
