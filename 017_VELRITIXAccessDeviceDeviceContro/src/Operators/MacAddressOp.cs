/*
 * Reads a device's MAC address over SNMP and picks one interface when the device reports several.
 * GetProperty requests ifPhysAddress first and returns at once if exactly one address renders
 * non-empty. Otherwise it adds ifDescr to pick the row described as eth0, then ipAdEntAddr and
 * ipAdEntIfIndex to prefer the interface whose IP matches the target's address. Every request goes
 * through sendMessage, which stores its rows in _cxDataArray at that key's slot, so the INDEX_
 * constants tie keys to stored results. getMacAddress turns each row's bytes into uppercase hex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Resources.Language;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Operators.Config;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Exceptions;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class MacAddressOp : OperatorImpl
    {
        private static readonly ILogger<MacAddressOp> logger = Logger.Create<MacAddressOp>();
        private const string ETH0 = "eth0";

        // Get requests are constructed in this order, because there can be several mac addresses in one device.
        // First we take a list of MAC addresses, then a list of descriptions. 
        // After that, if necessary, we get IP addresses and the interface index for this address.

        private const int INDEX_PHYSADDR = 0;
        private const int INDEX_DESCR = 1;
        private const int INDEX_IPADDRESS = 2;
        private const int INDEX_IPADDRESSINDEX = 3;

        /// <summary>
        /// SNMP keys, indexed by the INDEX_ constants.
        /// </summary>
        private String[] _keyArray;
        /// <summary>
        /// Results of the latest GetProperty, rebuilt on each call; a slot stays null until its
        /// request is sent.
        /// </summary>
        private ContextData[] _cxDataArray;


        public MacAddressOp()
            : base()
        {
            this.propID = 5016;
            this._keyArray = new String[4];
            this._keyArray[INDEX_PHYSADDR] = "ifPhysAddress";
            this._keyArray[INDEX_DESCR] = "ifDescr";
            this._keyArray[INDEX_IPADDRESS] = "ipAdEntAddr";
            this._keyArray[INDEX_IPADDRESSINDEX] = "ipAdEntIfIndex";
        }

        /// <summary>
        /// Assumes ifDescr rows line up with ifPhysAddress rows. Returns the first row whose
        /// description equals eth0 exactly (case-sensitive), or -1 after logging.
        /// </summary>
        private int IndexForCorrectAddr
        {
            get
            {
                ContextData descr = this._cxDataArray[INDEX_DESCR];
                for (int i = 0; i < descr.Count; ++i)
                {
                    String _descr = descr.getStringAt(i); ;

                    if (_descr != null && _descr.Equals(ETH0))
                    {
                        return i;
                    }
                }

                logger.LogError("IndexForCorrectAddr: Valid MAC address not found");
                return -1;
            }
        }


        public override String[] GetAdaptorType()
        {
            return new String[] { "Snmp" };
        }

        public override RequestResult GetProperty(Object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            // Fresh per call, so rows from an earlier call can't leak into this one; idparam must
            // be a Hashtable or null for the casts below.
            this._cxDataArray = new ContextData[this._keyArray.Length];
            RequestResult result = null;

            if ((result = sendMessage(INDEX_PHYSADDR, (Hashtable)idparam, target)) != null)
            {
                return result;
            }

            ArrayList addrStringList = new ArrayList();
            ContextData physAddr = this._cxDataArray[INDEX_PHYSADDR];
            for (int i = 0; i < physAddr.Count; ++i)
            {
                sbyte[] macByte = physAddr.getBytesAt(i);
                String macAddress = getMacAddress(macByte);
                // Rows that render empty are left out of the count but keep their place in
                // physAddr, so later indexes still refer to physAddr rows.
                if (!String.IsNullOrEmpty(macAddress))
                {
                    addrStringList.Add(macAddress);
                }
            }

            if (addrStringList.Count == 1)
            {
                return new RequestResult(addrStringList[0]);
            }

            if ((result = sendMessage(INDEX_DESCR, (Hashtable)idparam, target)) != null)
            {
                return result;
            }

            int index = addrStringList.Count > 0 ? 0 : -1;

            try
            {
                // Overrides the default above: with no eth0 row the index becomes -1, and only an
                // IP match below can restore it.
                index = this.IndexForCorrectAddr;
            }
            catch (Exception e)
            {
                logger.LogError(0, e, "GetProperty: Error taken MAC address");
            }

            // By default it is the first physical address.  
            // If the description map contains interface with ip, then there is 
            // a match for a physical address and an interface with the ip address of the connection. 
            
            try
            {
                List<KeyValuePair<string, string>> listInterface = new List<KeyValuePair<string, string>>();

                result = sendMessage(INDEX_IPADDRESS, (Hashtable)idparam, target);
                if (result != null)
                {
                    return result;
                }

                ContextData ipAddress = this._cxDataArray[INDEX_IPADDRESS];

                // ipAdEntIfIndex is fetched inside the loop, once per non-empty address, and its
                // row i is paired with address row i.
                for (int i = 0; i < ipAddress.Count; i++)
                {
                    string address = ipAddress.getStringAt(i);

                    if (!String.IsNullOrEmpty(address))
                    {
                        // getting interface index of this ip address
                        result = sendMessage(INDEX_IPADDRESSINDEX, (Hashtable)idparam, target);
                        if (result != null)
                        {
                            return result;
                        }

                        string index1 = this._cxDataArray[INDEX_IPADDRESSINDEX].getStringAt(i);

                        if (!String.IsNullOrEmpty(index1))
                        {
                            listInterface.Add(new KeyValuePair<string, string>(address, index1));
                        }
                    }
                }

                // there is a connection interface by the ip address in the list interface
                foreach (KeyValuePair<string, string> item in listInterface)
                {
                    // Compared as strings against the target's address; when several entries
                    // match, the last one wins.
                    if (item.Key.Equals(this.target.InetAddress.ToString()))
                    {
                        // get the real index taking into account that indexation started from ONE.
                        index = Convert.ToInt32(item.Value) - 1;
                    }
                }

                // A single IP entry decides the answer outright, even over an eth0 or address
                // match: an entry with ifIndex 3 returns physAddr row 2.
                if (listInterface.Count == 1)
                {
                    return new RequestResult(getMacAddress(physAddr.getBytesAt(Convert.ToInt32(listInterface[0].Value) - 1)));
                }
            }
            catch (Exception e)
            {
                logger.LogError("MacAddressOp.GetProperty(): Error taking Interface IP Address and Index. Exception caught:", e);
            }

            // Reached when the IP step fails or finds several entries; a failure there is only
            // logged, so the eth0 or matched index still applies.
            if (index != -1)
            {
                return new RequestResult(getMacAddress(physAddr.getBytesAt(index)));
            }

            return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits with no separators. A negative sbyte converts
        /// with leading F digits, so -86 ends in AA and only the last two are kept; a single digit
        /// such as A gets a leading 0.
        /// </summary>
        private String getMacAddress(sbyte[] byteArray)
        {
            StringBuilder macStringBuilder = new StringBuilder();
            for (int i = 0; i < byteArray.Length; ++i)
            {
                string s = (Convert.ToString(byteArray[i], 16)).ToUpper();
                int length = s.Length;
               
                if (2 < length)
                {
                    macStringBuilder.Append(s.Substring(length - 2, length - (length - 2)));
                }
                else if (length == 2)
                {
                    macStringBuilder.Append(s);
                }
                else if (length == 1)
                {
                    macStringBuilder.Append("0");
                    macStringBuilder.Append(s);
                }
            }

            return macStringBuilder.ToString();
        }


        /// <summary>
        /// Returns null on success, which is what every caller checks; the rows are stored even
        /// when an error is reported.
        /// </summary>
        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage msg = AdaptorMessage.create(this.adaptor);
            msg.Key = this._keyArray[index];
            msg.setType(AdaptorMessage.GET);
            msg.setParameter(idparam);

            this._cxDataArray[index] = this.context.sendMessage(this.adaptor, dt, msg);
            // The send reports failure through the context's error state, read immediately after,
            // rather than through its return value.
            ErrorObject errObj = this.context.getError();
            if (errObj.Error)
            {
                return new ErrorResult(errObj);
            }

            return null;
        }
    }
}
