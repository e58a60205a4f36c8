/*
 * Base class for SNMP get and set operations against one device; callers pass short names, which
 * mibDictionary turns into OIDs. Derived operators set Target, which every request casts to
 * SnmpTarget, and then call the protected Send methods. Each Send method fetches the adaptor from
 * AdaptorFactory, sends one request and reads the SnmpData reply. All of them except the
 * single-key SendGetMessage turn an OpStatus of Timeout into OptionalFunctionException
 * "exc_timeout". Other protocol errors come back as false, String.Empty or -1 rather than as
 * exceptions. Indexed overloads append "." plus the index to the OID to address one instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Text;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.OptionalFunctionsController.Exceptions;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Snmp
{
    /// <summary> Per a description see the Summary of the entity method</summary>
    public class BaseOperator
    {
        // HR Device MIB
        protected const String PRINTER_DETECTED_ERROR_STATE = "hrPrinterDetectedErrorState";
        /// <summary>
        /// These names are looked up in mibDictionary, so each must be a key there or the lookup
        /// fails.
        /// </summary>
        protected const String PRINTER_STATUS = "hrPrinterStatus";
        protected const String DEVICE_STATUS = "hrDeviceStatus";

        // Km Device MIB
        protected const String USER_LIST_SECURITY_LOCK = "kmUserListSecurtyLock";

        // Application MIB
        protected const String OID_APPLICATION_ID = "KmApplicationID";
        protected const String OID_APPLICATION_NAME = "KmApplicationName";
        protected const String OID_APPLICATION_VERSION = "KmApplicationVersion";
        protected const String OID_APPLICATION_STATE = "KmApplicationState";

        /// <summary> /// </summary>
        protected Target target;

        /// <summary> /// </summary>
        protected IDictionary<String, String> mibDictionary;

        /// <summary>
        /// </summary>
        /// <param name="mibDictionary"></param>
        protected BaseOperator(IDictionary<String, String> mibDictionary)
        {
            // The dictionary is kept by reference, not copied, so later changes by its owner show
            // up in lookups.
            this.mibDictionary = mibDictionary;
        }

        /// <summary>
        /// Must be set before any Send call. Every request casts it to SnmpTarget, so another
        /// Target type throws InvalidCastException, and a null target is passed on to the adaptor
        /// as null.
        /// </summary>
        public Target Target
        {
            get { return target; }

            set { target = value; }
        }

        /// <summary>
        /// Turns a short name into its OID. A null or empty name throws ArgumentException, and a
        /// name absent from mibDictionary fails in the dictionary's indexer.
        /// </summary>
        private String GetOid(String key)
        {
            if ((key == null) || key.Equals(String.Empty))
            {
                throw new ArgumentException("key");
            }

            return mibDictionary[key];
        }

        /// <summary>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        protected Boolean SendSetMessage(String key, Byte[] message)
        {
            // The bytes are sent as an OCTET STRING.
            SnmpValue _value = new SnmpValue { Type = SnmpType.SNMP_OCTET };
            _value.SetValue(message);

            String _key = GetOid(key);

            ISnmpAdaptor _adaptor = GetSnmpAdaptor();
            // Only OpStatus Timeout becomes an exception; any other failure shows up as a false
            // return through ErrorStatus.
            SnmpData _data = _adaptor.SendSet((SnmpTarget) target, _key, _value);

            if (_data.OpStatus == OperationStatus.Timeout)
            {
                throw new OptionalFunctionException("exc_timeout");
            }

            return (_data.ErrorStatus == SnmpData.NO_ERROR);
        }

        /// <summary>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        protected Boolean SendSetMessage(Int32 minTimeout, String key, Byte[] message)
        {
            // Works like the first overload, but the target's timeout is raised to at least
            // minTimeout for this one request.
            SnmpValue _value = new SnmpValue { Type = SnmpType.SNMP_OCTET };
            _value.SetValue(message);

            String _key = GetOid(key);

            ISnmpAdaptor _adaptor = GetSnmpAdaptor();
            // Saved so the finally block can restore it, because the target is used again by later
            // calls. For example, Timeout 2000 with minTimeout 5000 sends with 5000 and then
            // restores 2000, while Timeout 8000 stays 8000.
            Int32 timeoutStore = ((SnmpTarget) target).Timeout;
            ((SnmpTarget) target).Timeout = (((SnmpTarget) target).Timeout < minTimeout) ? minTimeout : ((SnmpTarget) target).Timeout;
            // The finally block runs both on a normal return and on the timeout exception.
            try
            {
                SnmpData _data = _adaptor.SendSet((SnmpTarget) target, _key, _value);
                if (_data.OpStatus == OperationStatus.Timeout)
                {
                    throw new OptionalFunctionException("exc_timeout");
                }

                return (_data.ErrorStatus == SnmpData.NO_ERROR);
            }
            finally
            {
                ((SnmpTarget) target).Timeout = timeoutStore;
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="message"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected Boolean SendSetMessage(String key, Byte[] message, Int32 index)
        {
            SnmpValue _value = new SnmpValue { Type = SnmpType.SNMP_OCTET };
            _value.SetValue(message);

            String _key = GetOid(key);

            ISnmpAdaptor _adaptor = GetSnmpAdaptor();
            // An index of 3 addresses the OID followed by ".3".
            SnmpData _data = _adaptor.SendSet((SnmpTarget) target, _key + "." + index.ToString(), _value);
            if (_data.OpStatus == OperationStatus.Timeout)
            {
                throw new OptionalFunctionException("exc_timeout");
            }

            return (_data.ErrorStatus == SnmpData.NO_ERROR);
        }

        /// <summary>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        protected Boolean SendSetMessage(String key, String message)
        {
            // An empty string is sent as it is here, unlike in the indexed overload.
            SnmpValue _value = new SnmpValue { Type = SnmpType.SNMP_OCTET };
            _value.SetValue(message);

            String _key = GetOid(key);

            ISnmpAdaptor _Adaptor = GetSnmpAdaptor();
            SnmpData _data = _Adaptor.SendSet((SnmpTarget) target, _key, _value);

            if (_data.OpStatus == OperationStatus.Timeout)
            {
                throw new OptionalFunctionException("exc_timeout");
            }

            return (_data.ErrorStatus == SnmpData.NO_ERROR);
        }

        /// <summary>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="message"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected Boolean SendSetMessage(String key, String message, Int32 index)
        {
            SnmpValue _value = new SnmpValue { Type = SnmpType.SNMP_OCTET };
            // An empty message is replaced by a single NUL character. SendGetMessage(key, index)
            // maps a NUL reply back to String.Empty, so the pair round-trips empty values.
            if (String.Empty.Equals(message))
            {
                message = "\0";
            }

            _value.SetValue(message);

            String _key = GetOid(key);

            ISnmpAdaptor _Adaptor = GetSnmpAdaptor();
            SnmpData _data = _Adaptor.SendSet((SnmpTarget) target, _key + "." + index.ToString(), _value);
            if (_data.OpStatus == OperationStatus.Timeout)
            {
                throw new OptionalFunctionException("exc_timeout");
            }

            return (_data.ErrorStatus == SnmpData.NO_ERROR);
        }

        /// <summary>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        protected Boolean SendSetMessage(String key, Int32 message)
        {
            // The value is sent as an SNMP INTEGER, not as an octet string.
            SnmpValue _value = new SnmpValue { Type = SnmpType.SNMP_INTEGER };
            _value.SetValue(message);

            String _key = GetOid(key);

            ISnmpAdaptor _Adaptor = GetSnmpAdaptor();
            SnmpData _data = _Adaptor.SendSet((SnmpTarget) target, _key, _value);

            if (_data.OpStatus == OperationStatus.Timeout)
            {
                throw new OptionalFunctionException("exc_timeout");
            }

            return (_data.ErrorStatus == SnmpData.NO_ERROR);
        }

        /// <summary>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="message"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected Boolean SendSetMessage(String key, Int32 message, Int32 index)
        {
            // The integer is sent to the OID followed by "." and the index.
            SnmpValue _value = new SnmpValue { Type = SnmpType.SNMP_INTEGER };
            _value.SetValue(message);

            String _key = GetOid(key);

            ISnmpAdaptor _Adaptor = GetSnmpAdaptor();
            SnmpData _data = _Adaptor.SendSet((SnmpTarget) target, _key + "." + index.ToString(), _value);
            if (_data.OpStatus == OperationStatus.Timeout)
            {
                throw new OptionalFunctionException("exc_timeout");
            }

            return (_data.ErrorStatus == SnmpData.NO_ERROR);
        }

        /// <summary>
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected String SendGetMessage(String key)
        {
            // Starts as String.Empty, which is returned when ErrorStatus is not NO_ERROR, or when
            // the reply has no value or no octets.
            String value = String.Empty;

            String key1 = GetOid(key);

            ISnmpAdaptor adaptor = GetSnmpAdaptor();
            // OpStatus is not examined here; the result depends only on ErrorStatus and on the
            // returned value.
            SnmpData data = adaptor.SendGet((SnmpTarget) target, key1);
            if (data.ErrorStatus == SnmpData.NO_ERROR)
            {
                SnmpValue _value = data.ToValue(0);
                if (_value != null)
                {
                    Byte[] binValue = _value.Octet;
                    if (binValue != null)
                    {
                        // The octets are decoded as UTF-8, so the reply must be a text octet
                        // string to read back as meaningful text.
                        value = Encoding.UTF8.GetString(binValue);
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected String SendGetMessage(String key, Int32 index)
        {
            String value = String.Empty;

            // For example, index 2 reads the instance "<oid>.2".
            String key1 = GetOid(key) + "." + index.ToString();

            ISnmpAdaptor adaptor = GetSnmpAdaptor();
            SnmpData data = adaptor.SendGet((SnmpTarget) target, key1);
            if (data.OpStatus == OperationStatus.Timeout)
            {
                throw new OptionalFunctionException("exc_timeout");
            }

            if (data.ErrorStatus == SnmpData.NO_ERROR)
            {
                SnmpValue _value = data.ToValue(0);
                if (_value != null)
                {
                    Byte[] binValue = _value.Octet;
                    if (binValue != null)
                    {
                        value = Encoding.UTF8.GetString(binValue);
                        // A reply that is exactly one NUL character counts as empty, matching what
                        // the indexed string set writes for String.Empty.
                        if (value.Equals("\0"))
                        {
                            value = string.Empty;
                        }
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected String[] SendGetMessage(List<String> keys, Int32 index)
        {
            // Builds one instance OID per name, all with the same index, and fetches them together
            // in a single request.
            List<String> keys1 = new List<String>();
            foreach (String key in keys)
            {
                keys1.Add(GetOid(key) + "." + index.ToString());
            }

            ISnmpAdaptor adaptor = GetSnmpAdaptor();
            SnmpData data = adaptor.SendGet((SnmpTarget) target, keys1.ToArray());
            if (data.OpStatus == OperationStatus.Timeout)
            {
                throw new OptionalFunctionException("exc_timeout");
            }

            List<String> values = new List<String>();

            // On an error status the result is an empty array, not one empty string per key.
            if (data.ErrorStatus == SnmpData.NO_ERROR)
            {
                // Null values and octet values with null bytes are skipped, not padded, so the
                // array can be shorter than keys and later entries shift. For keys a, b, c where b
                // is null, the result holds a's value then c's value.
                for (Int32 i = 0; i < keys.Count; i++)
                {
                    SnmpValue _value = data.ToValue(i);
                    if (_value != null)
                    {
                        // Integers are formatted with the invariant culture, so 1234 becomes
                        // "1234" whatever the current culture; other types are read as UTF-8
                        // octets.
                        if (_value.Type == SnmpType.SNMP_INTEGER)
                        {
                            values.Add(_value.Num.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            Byte[] binValue = _value.Octet;
                            if (binValue != null)
                            {
                                values.Add(Encoding.UTF8.GetString(binValue));
                            }
                        }
                    }
                }
            }

            return values.ToArray();
        }

        /// <summary>
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected Int32 SendGetIntMessage(String key)
        {
            // -1 means no value: it is returned on an error status or a null value, so a real -1
            // from the device cannot be told apart from it.
            Int32 value = -1;

            // Reads mibDictionary directly, which skips GetOid's check for a null or empty name.
            String key1 = mibDictionary[key];

            ISnmpAdaptor adaptor = GetSnmpAdaptor();
            SnmpData data = adaptor.SendGet((SnmpTarget) target, key1);
            if (data.OpStatus == OperationStatus.Timeout)
            {
                throw new OptionalFunctionException("exc_timeout");
            }

            if (data.ErrorStatus == SnmpData.NO_ERROR)
            {
                SnmpValue _value = data.ToValue(0);
                if (_value != null)
                {
                    value = (Int32) _value.Num;
                }
            }

            return value;
        }

        /// <summary>
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected Int32 SendGetNextIntMessage(String key)
        {
            Int32 value = -1;

            String key1 = mibDictionary[key];
            ISnmpAdaptor adaptor = GetSnmpAdaptor();
            // GetNext on the base OID returns the first instance after it, so no index is needed
            // to read a single-instance object.
            SnmpData data = adaptor.SendGetNext((SnmpTarget) target, key1);
            if (data.OpStatus == OperationStatus.Timeout)
            {
                throw new OptionalFunctionException("exc_timeout");
            }

            if (data.ErrorStatus == SnmpData.NO_ERROR)
            {
                SnmpValue _value = data.ToValue(0);
                if (_value != null)
                {
                    value = (Int32) _value.Num;
                }
            }

            return value;
        }

        /// <summary>
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected Int32 SendGetNextIntMessageHEX(String key)
        {
            // Here too -1 means no value, and it is also the result for an empty octet string.
            Int32 value = -1;

            String key1 = mibDictionary[key];
            ISnmpAdaptor adaptor = GetSnmpAdaptor();
            SnmpData data = adaptor.SendGetNext((SnmpTarget) target, key1);
            if (data.OpStatus == OperationStatus.Timeout)
            {
                throw new OptionalFunctionException("exc_timeout");
            }

            if (data.ErrorStatus == SnmpData.NO_ERROR)
            {
                SnmpValue _value = data.ToValue(0);
                if (_value != null)
                {
                    if (_value.Type == SnmpType.SNMP_OCTET)
                    {
                        var valueBytes = _value.Octet;
                        // right rank come first;
                        // see number data type 32bit/16bit/8bit
                        if (valueBytes.Length >= 4)
                        {
                            // BitConverter uses the machine's byte order. On a little-endian
                            // machine, bytes 01 02 00 00 give 513, and any bytes past the fourth
                            // are ignored.
                            value = BitConverter.ToInt32(new[] { valueBytes[0], valueBytes[1], valueBytes[2], valueBytes[3] }, 0);
                        }
                        else if (valueBytes.Length >= 2)
                        {
                            // Two or three bytes are read as a signed 16-bit value from the first
                            // two only, so bytes 00 80 give -32768 on a little-endian machine.
                            value = BitConverter.ToInt16(new[] { valueBytes[0], valueBytes[1] }, 0);
                        }
                        else if (valueBytes.Length > 0)
                        {
                            // A single byte is taken as unsigned, giving 0 to 255.
                            value = valueBytes[0];
                        }
                    }
                    else
                    {
                        // Replies that are not octet strings use their numeric value, as in
                        // SendGetNextIntMessage.
                        value = (Int32) _value.Num;
                    }
                }
            }

            return value;
        }

        protected Int32 SendGetIntMessage(String key, Int32 index)
        {
            Int32 value = -1;

            // Works like SendGetIntMessage, but reads the OID followed by "." and the index with a
            // plain Get.
            String key1 = mibDictionary[key] + "." + index.ToString();

            ISnmpAdaptor adaptor = GetSnmpAdaptor();
            SnmpData data = adaptor.SendGet((SnmpTarget) target, key1);
            if (data.OpStatus == OperationStatus.Timeout)
            {
                throw new OptionalFunctionException("exc_timeout");
            }

            if (data.ErrorStatus == SnmpData.NO_ERROR)
            {
                SnmpValue _value = data.ToValue(0);
                if (_value != null)
                {
                    value = (Int32) _value.Num;
                }
            }

            return value;
        }

        /// <summary>
        /// Fetched again on every request from the AdaptorFactory singleton rather than kept in the
        /// operator.
        /// </summary>
        protected static ISnmpAdaptor GetSnmpAdaptor()
        {
            return AdaptorFactory.Instance.GetSnmpAdaptor();
        }
    }
}
