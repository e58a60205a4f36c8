/*
 * Wraps one SNMP request item. The key is turned into an OID through the MIB singleton, up to five
 * integer indices are appended to it to form the full OID, and the message value is converted into
 * a typed SnmpValue. setParameter reads an optional reset flag, which NeedsReset reports later,
 * and an optional index, which feeds the same array Oid reads.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
namespace VELRITIX.AccessDevice.DeviceController
{
    public class SnmpMessage : AdaptorMessage
    {
        public override string Key
        {
            set
            {
                // The given name is replaced by what Mib.Instance.GetOid returns before the base
                // stores it.
                value = Mib.Instance.GetOid(value);
                base.Key = value;
            }
        }
        public virtual System.String Oid
        {
            get
            {
                // Each index is appended after a dot: key 1.3.6.1.2 with indices 4 and 7 yields
                // 1.3.6.1.2.4.7, and with no indices the bare key is returned.
                int[] ix = IndexArray;
                if (ix.Length == 0)
                    return key;
                System.Text.StringBuilder buf = new System.Text.StringBuilder(key);
                for (int i = 0; i < ix.Length; i++)
                {
                    buf.Append(".");
                    buf.Append(ix[i]);
                }
                return buf.ToString();
            }
        }
        private const System.String PARAM_INDEX = "index";
        private const System.String PARAM_RESET = "snmp-reset";
        private bool mReset = true;
        private const System.String VALID_MIN = "0";
        private const System.String VALID_MAX = "255";
        private const byte INVALID_MIN = 0;
        private const byte INVALID_MAX = 0xFF;
        
        public override int addIndex(int index)
        {
            // Once indexCount reaches 5, the index is rejected with MSG_INVALID_PARAMETER and
            // nothing is stored.
            if (indexCount == 5)
                return MSG_INVALID_PARAMETER;
            indexArray[indexCount++] = (int) index;
            return 0;
        }
        
        public override int setParameter(System.Collections.Hashtable param)
        {
            if (param == null)
                return MSG_INVALID_PARAMETER;

            // The reset step always returns 0, so the caller's result comes only from the index
            // step.
            AddSettingReset(param);

            return AddIndex(param);
        }
        
        public override void  setType(sbyte t)
        {
            base.setType(t);
            isValid = true;
        }
        
        /// <summary>
        /// This is a plain prefix test: with key 1.3.6.1.2, the OID 1.3.6.1.3.1 counts as out of
        /// table.
        /// </summary>
        public virtual bool isOutofTable(System.String oid)
        {
            // true if oid is out of Table
            return !oid.StartsWith(key);
        }
        
        public virtual SnmpValue toSnmpValue()
        {
            SnmpValue v = null;
            if (messageValue == null)
            {
                v = new SnmpValue(SnmpValue.SNMP_NULL);
            }
            else if (messageValue is System.Int32)
            {
                v = new SnmpValue(SnmpValue.SNMP_INTEGER, (int) messageValue);
            }
            else if (messageValue is System.String)
            {
                // Text holding char 0 or 255 at a position after the first is typed HEX rather
                // than STRING; the text itself is set either way.
                if (((System.String) messageValue).IndexOf((System.Char) (INVALID_MIN + 0)) > 0 || ((System.String) messageValue).IndexOf((System.Char) (INVALID_MAX + 0)) > 0)
                    v = new SnmpValue(SnmpValue.SNMP_HEX);
                else
                    v = new SnmpValue(SnmpValue.SNMP_STRING);
                v.SetValue((System.String) messageValue);
            }
            else if (messageValue is byte[])
            {
                // The scan stops at the first 0 or 0xFF byte, and any such byte makes the value
                // HEX.
                bool invalid = false;

                for (int i = 0; i < ((byte[])messageValue).Length; i++)
                {
                    if (((byte[])messageValue)[i] == INVALID_MIN || ((byte[])messageValue)[i] == INVALID_MAX)
                    {
                        invalid = true;
                        break;
                    }
                }
                if (invalid)
                    v = new SnmpValue(SnmpValue.SNMP_HEX);
                else
                    v = new SnmpValue(SnmpValue.SNMP_STRING);
                v.SetValue((byte[])messageValue);
            }
            else if (messageValue is IPAddress)
            {
                IPAddress temp = (IPAddress)messageValue;
                // An IPv6 address becomes an octet STRING of its 16 raw bytes, while IPv4 uses the
                // IP address type with its dotted text.
                if (temp.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    v = new SnmpValue(SnmpValue.SNMP_STRING);
                    v.SetValue(temp.GetAddressBytes());
                }
                else
                {
                    v = new SnmpValue(SnmpValue.SNMP_IP_ADDRESS);
                    v.SetValue(messageValue.ToString());

                }

            }
            // A value of any other type falls through and null is returned.
            return v;
        }

        public virtual bool NeedsReset()
        {
            return mReset;
        }

        private int AddSettingReset(Hashtable param)
         {
            if (param.ContainsKey(SnmpMessage.PARAM_RESET))
            {
                // The entry must be a boxed bool, or the cast throws.
                mReset = (bool)param[SnmpMessage.PARAM_RESET];
            }
            return 0;
        }

        private int AddIndex(Hashtable param)
        {
            // A missing index entry gives null and counts as success with no index added.
            System.Int32? index = (int?)param[SnmpMessage.PARAM_INDEX];

            if (index.HasValue)
            {
                return addIndex((int)index);
            }

            return 0;
        }
    }
}
