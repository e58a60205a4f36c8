/*
 * Wraps SNMP get, get-next and set requests against one device target, turning symbolic MIB names
 * into OID strings through an injected dictionary. Each request works the same way. It resolves
 * its key to an OID, optionally appends ".index" to reach a table row, and sends through the
 * adaptor from the shared AdaptorFactory. It then converts the reply into a bool, string, string
 * array or int. The Target property must be assigned before any request, since every method casts
 * it to SnmpTarget. In most methods an OpStatus of SnmpopError surfaces as an exception, while a
 * nonzero ErrorStatus yields false, an empty string or -1.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.TcpSendDataController
{
    /// <summary>
    /// Base for device operators; holds the target and the name-to-OID map that all request helpers
    /// share.
    /// </summary>
    class BaseOperator
    {

        /// <summary>
        /// These names are keys into mibDictionary, not OIDs themselves; the dictionary supplies
        /// the OID text that is actually sent.
        /// </summary>
        protected const string PRINTER_DETECTED_ERROR_STATE = "hrPrinterDetectedErrorState";

        protected const string PRINTER_STATUS = "hrPrinterStatus";

        protected const string DEVICE_STATUS = "hrDeviceStatus";

        protected const string USER_LIST_SECURITY_LOCK = "kmUserListSecurtyLock";

        protected const string OID_APPLICATION_ID = "KmApplicationID";

        protected const string OID_APPLICATION_NAME = "KmApplicationName";

        protected const string OID_APPLICATION_VERSION = "KmApplicationVersion";

        protected const string OID_APPLICATION_STATE = "KmApplicationState";

        /// <summary>
        /// Set through the Target property; every request casts it to SnmpTarget, so a Target of
        /// another type fails with InvalidCastException on first use.
        /// </summary>
        protected Target target;

        /// <summary>
        /// Maps symbolic names such as the constants above to OID strings; this class only reads
        /// it.
        /// </summary>
        protected IDictionary<string, string> mibDictionary;

        protected BaseOperator(IDictionary<string, string> mibDictionary)
        {
            this.mibDictionary = mibDictionary;
        }

        public Target Target
        {
            set
            {
                target = value;
            }
            get
            {
                return target;
            }
        }

        /// <summary>
        /// Rejects a null or empty key with ArgumentException before the lookup; an unknown key
        /// fails in the dictionary's indexer. SendGetIntMessage, SendGetNextIntMessage and
        /// SendGetNextIntMessageHEX index mibDictionary directly and skip this check.
        /// </summary>
        string GetOid(string key)
        {
            if ((key == null) || (key.Equals(string.Empty)))
            {
                throw new ArgumentException("key");
            }
            return this.mibDictionary[key];
        }

        /// <summary>
        /// Sets an octet value with type code 4, the code SendGetNextIntMessageHEX reads back
        /// through Octet. It throws when the adaptor reports SnmpopError, and otherwise returns
        /// true only for ErrorStatus 0, so a rejection by the agent comes back as false.
        /// </summary>
        protected bool SendSetMessage(string key, byte[] message)
        {
            SnmpValue snmpValue = new SnmpValue();
            snmpValue.Type = 4;
            snmpValue.SetValue(message);
            var oid = GetOid(key);
            SnmpData ret = GetSnmpAdaptor().SendSet((SnmpTarget)target, oid, snmpValue);
            if (ret.OpStatus == OperationStatus.SnmpopError)
            {
                throw new System.Exception("tiemout");
            }
            return (ret.ErrorStatus == 0);
        }

        /// <summary>
        /// Same as the byte[] set, but first raises the target's Timeout to at least minTimeout for
        /// this one request. Example: Timeout 2000 with minTimeout 5000 sends with 5000, while
        /// Timeout 8000 stays 8000. Either way the finally block restores the earlier value, even
        /// when SendSet or the error check throws.
        /// </summary>
        protected bool SendSetMessage(int minTimeout, string key, byte[] message)
        {
            SnmpValue snmpValue = new SnmpValue();
            snmpValue.Type = 4;
            snmpValue.SetValue(message);
            var oid = GetOid(key);
            var timeoutBK = ((SnmpTarget)target).Timeout;
            ((SnmpTarget)target).Timeout = (((SnmpTarget)target).Timeout < minTimeout ? minTimeout : ((SnmpTarget)target).Timeout);
            try
            {
                SnmpData ret = GetSnmpAdaptor().SendSet((SnmpTarget)target, oid, snmpValue);
                if (ret.OpStatus == OperationStatus.SnmpopError)
                {
                    throw new System.Exception("tiemout");
                }
                return (ret.ErrorStatus == 0);
            }
            finally
            {
                ((SnmpTarget)target).Timeout = timeoutBK;
            }
        }

        /// <summary>
        /// Addresses a table cell by appending the row index: a key mapped to OID "X" with index 3
        /// sends to "X.3".
        /// </summary>
        protected bool SendSetMessage(string key, byte[] message, int index)
        {
            SnmpValue snmpValue = new SnmpValue();
            snmpValue.Type = 4;
            snmpValue.SetValue(message);
            var oid = GetOid(key);
            SnmpData ret = GetSnmpAdaptor().SendSet((SnmpTarget)target, oid + "." + index.ToString(), snmpValue);
            if (ret.OpStatus == OperationStatus.SnmpopError)
            {
                throw new System.Exception("tiemout");
            }
            return (ret.ErrorStatus == 0);
        }

        /// <summary>
        /// Sends the string with type code 4; unlike the indexed string overload, an empty string
        /// is passed through unchanged.
        /// </summary>
        protected bool SendSetMessage(string key, string message)
        {
            SnmpValue snmpValue = new SnmpValue();
            snmpValue.Type = 4;
            snmpValue.SetValue(message);
            string oid = GetOid(key);
            SnmpData ret = GetSnmpAdaptor().SendSet((SnmpTarget)target, oid, snmpValue);
            if (ret.OpStatus == OperationStatus.SnmpopError)
            {
                throw new System.Exception("tiemout");
            }
            return (ret.ErrorStatus == 0);
        }

        protected bool SendSetMessage(string key, string message, int index)
        {
            SnmpValue snmpValue = new SnmpValue();
            snmpValue.Type = 4;
            // An empty string becomes a single NUL character, which the indexed SendGetMessage
            // turns back into an empty string on read.
            if (string.Empty.Equals(message))
            {
                message = "\0";
            }
            snmpValue.SetValue(message);
            string oid = GetOid(key);
            SnmpData ret = GetSnmpAdaptor().SendSet((SnmpTarget)target, oid + "." + index.ToString(),
                snmpValue);
            if (ret.OpStatus == OperationStatus.SnmpopError)
            {
                throw new System.Exception("tiemout");
            }
            return (ret.ErrorStatus == 0);
        }

        /// <summary>
        /// Integer variant using type code 2, the code the list reader treats as a number through
        /// Num.
        /// </summary>
        protected bool SendSetMessage(string key, int message)
        {
            SnmpValue snmpValue = new SnmpValue();
            snmpValue.Type = 2;
            snmpValue.SetValue(message);
            string oid = GetOid(key);
            SnmpData ret = GetSnmpAdaptor().SendSet((SnmpTarget)target, oid, snmpValue);
            if (ret.OpStatus == OperationStatus.SnmpopError)
            {
                throw new System.Exception("tiemout");
            }
            return (ret.ErrorStatus == 0);
        }

        /// <summary>
        /// Indexed integer set; the OID is built as in the indexed byte[] overload.
        /// </summary>
        protected bool SendSetMessage(string key, int message, int index)
        {
            SnmpValue snmpValue = new SnmpValue();
            snmpValue.Type = 2;
            snmpValue.SetValue(message);
            string oid = GetOid(key);
            SnmpData ret = GetSnmpAdaptor().SendSet((SnmpTarget)target, oid + "." + index.ToString(),
                snmpValue);
            if (ret.OpStatus == OperationStatus.SnmpopError)
            {
                throw new System.Exception("tiemout");
            }
            return (ret.ErrorStatus == 0);
        }

        /// <summary>
        /// Decodes the first returned value's octets as UTF-8 text. Returns an empty string when
        /// ErrorStatus is nonzero, no value comes back, or the value has no octets.
        /// </summary>
        protected string SendGetMessage(string key)
        {
            string ret = string.Empty;
            System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
            string oid = GetOid(key);
            SnmpData snmpData = GetSnmpAdaptor().SendGet((SnmpTarget)target, oid);
            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue snmpValue = snmpData.ToValue(0);
                if (null != snmpValue)
                {
                    byte[] buff = snmpValue.Octet;
                    if (null != buff)
                    {
                        ret = encoder.GetString(buff);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Same decoding as the single-key read, but throws on SnmpopError and maps a lone NUL
        /// reply, as written by the indexed string set, to an empty string.
        /// </summary>
        protected string SendGetMessage(string key, int index)
        {
            string ret = string.Empty;
            System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
            string oid = GetOid(key) + "." + index.ToString();
            SnmpData snmpData = GetSnmpAdaptor().SendGet((SnmpTarget)target, oid);
            if (snmpData.OpStatus == OperationStatus.SnmpopError)
            {
                throw new System.Exception("tiemout");
            }
            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue snmpValue = snmpData.ToValue(0);
                if (null != snmpValue)
                {
                    byte[] buff = snmpValue.Octet;
                    if (null != buff)
                    {
                        ret = encoder.GetString(buff);
                        if (ret.Equals("\0"))
                        {
                            ret = string.Empty;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads several columns of the same row in one get request, one OID per key with the same
        /// index appended. When ErrorStatus is nonzero the result is an empty array; otherwise it
        /// has exactly keys.Count entries in key order.
        /// </summary>
        protected string[] SendGetMessage(List<string> keys, int index)
        {
            // OID作成
            List<string> paramWork = new List<string>();
            foreach (string key in keys)
            {
                paramWork.Add(GetOid(key) + "." + index.ToString());
            }

            // SNMPアクセス実施
            SnmpData snmpData = GetSnmpAdaptor().SendGet((SnmpTarget)target,
                                                paramWork.ToArray());

            // 通信結果判定
            if (snmpData.OpStatus == OperationStatus.SnmpopError)
            {
                throw new System.Exception("tiemout");
            }

            // 戻り値領域確保
            List<string> ret = new List<string>();

            if (snmpData.ErrorStatus == 0)
            {
                // ※文字設定項目検索のためUTF8を使用
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
                for (int i = 0; i < keys.Count; i++)
                {
                    SnmpValue snmpValue = snmpData.ToValue(i);
                    if (null != snmpValue)
                    {
                        // Type code 2 values are reported as their number in text; every other
                        // type is decoded from its octets.
                        if (2 != snmpValue.Type)
                        {   // 文字列
                            byte[] buff = snmpValue.Octet;
                            if (null != buff)
                            {
                                string value = encoder.GetString(buff);
                                ret.Add(value.Equals("\0") ? string.Empty : value);
                            }
                        }
                        else
                        {   // int
                            ret.Add(snmpValue.Num.ToString());
                        }
                    }
                    // Pads a slot whose value or octets were missing, so positions keep matching
                    // keys: keys [a, b, c] with no value for b yield ["x", "", "z"].
                    if (ret.Count == i)
                    {
                        ret.Add(string.Empty);
                    }
                }
            }
            return ret.ToArray();
        }

        /// <summary>
        /// Returns the value's Num as int, or -1 when ErrorStatus is nonzero or no value comes
        /// back; SnmpopError throws.
        /// </summary>
        protected int SendGetIntMessage(string key)
        {
            int ret = -1;
            string oid = mibDictionary[key];
            SnmpData snmpData = GetSnmpAdaptor().SendGet((SnmpTarget)target, oid);
            if (snmpData.OpStatus == OperationStatus.SnmpopError)
            {
                throw new System.Exception("tiemout");
            }
            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue snmpValue = snmpData.ToValue(0);
                if (null != snmpValue)
                {
                    ret = (int)snmpValue.Num;
                }
            }
            return ret;
        }

        /// <summary>
        /// Uses get-next, so the reply is the first object after the OID for key, which for a table
        /// column is its first row; result rules match SendGetIntMessage.
        /// </summary>
        protected int SendGetNextIntMessage(string key)
        {
            int ret = -1;
            string oid = mibDictionary[key];
            SnmpData snmpData = GetSnmpAdaptor().SendGetNext((SnmpTarget)target,
                                                          oid);
            if (snmpData.OpStatus == OperationStatus.SnmpopError)
            {
                throw new System.Exception("tiemout");
            }
            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue snmpValue = snmpData.ToValue(0);
                if (null != snmpValue)
                {
                    ret = (int)snmpValue.Num;
                }
            }
            return ret;
        }

        /// <summary>
        /// Get-next read that also accepts an octet reply: for type code 4 the leading bytes are
        /// converted to an int according to their length, otherwise Num is used.
        /// </summary>
        protected int SendGetNextIntMessageHEX(string key)
        {
            int ret = -1;
            string oid = mibDictionary[key];
            SnmpData snmpData = GetSnmpAdaptor().SendGetNext((SnmpTarget)target,
                                                          oid);
            if (snmpData.OpStatus == OperationStatus.SnmpopError)
            {
                throw new System.Exception("tiemout");
            }
            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue snmpValue = snmpData.ToValue(0);
                if (null != snmpValue)
                {
                    if (snmpValue.Type == 4)
                    {
                        //※def_enum変更値によって、snmpValue.NumがInt32型の範囲で値を設定せず、
                        //  byte[]型の値の長さによって、int型に変換して値を設定
                        byte[] buffer = snmpValue.Octet;
                        // Only the first four, two or one bytes are used, in BitConverter's
                        // platform byte order. On a little-endian machine, bytes 01 00 00 00 give
                        // 1, two bytes FF FF give -1 because Int16 is sign-extended, and one byte
                        // FF gives 255. An empty buffer leaves -1.
                        if (buffer.Length >= 4)
                        {
                            // 4バイト長
                            ret = BitConverter.ToInt32(new byte[] { buffer[0], buffer[1], buffer[2], buffer[3] }, 0);
                        }
                        else if (buffer.Length >= 2)
                        {
                            // 2バイト長
                            ret = BitConverter.ToInt16(new byte[] { buffer[0], buffer[1] }, 0);
                        }
                        else if (buffer.Length >= 1)
                        {
                            // 1バイト長
                            ret = buffer[0];
                        }
                    }
                    else
                    {
                        ret = (int)snmpValue.Num;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Indexed form of SendGetIntMessage: a key mapped to "X" with index 5 reads "X.5".
        /// </summary>
        protected int SendGetIntMessage(string key, int index)
        {
            int ret = -1;
            string oid = mibDictionary[key] + "." + index.ToString();
            SnmpData snmpData = GetSnmpAdaptor().SendGet((SnmpTarget)target, oid);

            if (snmpData.OpStatus == OperationStatus.SnmpopError)
            {
                throw new System.Exception("tiemout");
            }
            if (snmpData.ErrorStatus == 0)
            {
                SnmpValue snmpValue = snmpData.ToValue(0);
                if (null != snmpValue)
                {
                    ret = (int)snmpValue.Num;
                }
            }
            return ret;

        }

        /// <summary>
        /// Asks the AdaptorFactory singleton for the adaptor on every request; this class keeps no
        /// adaptor instance.
        /// </summary>
        protected static ISnmpAdaptor GetSnmpAdaptor()
        {
            return AdaptorFactory.Instance.GetSnmpAdaptor();
        }
    }
}
