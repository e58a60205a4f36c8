/*
 * Wraps SNMP get, get-next and set calls against the current Target, using the adaptor supplied by
 * AdaptorFactory. Every send casts Target to SnmpTarget, so a derived operator must assign Target
 * before calling any of them. Set methods wrap the payload in an SnmpValue, optionally append
 * ".index" to the OID, and return true when ErrorStatus is zero. Get methods decode octets as
 * UTF-8 and return empty, null or -1 when no value comes back. SetTimeoutSettings and
 * RestoreTimeoutSettings share two captured fields, so a raised timeout should be followed by a
 * restore.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;
using VELRITIX.AccessDevice.NetworkGroupsController.Exceptions;
using System;
using System.Collections.Generic;
using System.Text;

namespace VELRITIX.AccessDevice.NetworkGroupsController.Operators
{
    /// <summary>
    /// The constructor is protected, so only derived operators can create an instance.
    /// </summary>
    internal class BaseOperator
    {
        #region Fields
        /// <summary>
        /// -1 means the target's own timeout has not been captured yet; SetTimeoutSettings fills
        /// this on its first call and RestoreTimeoutSettings checks it before restoring.
        /// </summary>
        int _originalTimeOut = -1;
        /// <summary>
        /// Captured together with _originalTimeOut and restored with it.
        /// </summary>
        int _originalRetries = -1;
        public Target Target { get; set; }
        /// <summary>
        /// Set once in the constructor and exposed read-only to derived operators.
        /// </summary>
        protected SnmpPACController SnmpController { get; }
        #endregion
        #region Constructor
        protected BaseOperator(SnmpPACController snmpController)
        {
            this.SnmpController = snmpController;
        }
        #endregion
        #region Protected methods
        /// <summary>
        /// Sends a byte array as an OctetString to the exact OID given, without adding an index.
        /// </summary>
        protected bool SendSetMessage(string oid, byte[] message)
        {
            var snmpValue = new SnmpValue
            {
                Type = SnmpTypes.OctetString
            };
            snmpValue.SetValue(message);
            var result = GetSnmpAdaptor().SendSet((SnmpTarget)this.Target, oid, snmpValue);
            // A timeout throws instead of returning false, so false means only that ErrorStatus
            // was nonzero.
            if (result.OpStatus == OperationStatus.TimeOut)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            return result.ErrorStatus == 0;
        }
        protected bool SendSetMessage(string oid, byte[] message, int index)
        {
            var snmpValue = new SnmpValue
            {
                Type = SnmpTypes.OctetString
            };
            snmpValue.SetValue(message);
            oid = oid + "." + index.ToString();
            var result = GetSnmpAdaptor().SendSet((SnmpTarget)this.Target, oid, snmpValue);
            if (result.OpStatus == OperationStatus.TimeOut)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            return result.ErrorStatus == 0;
        }
        /// <summary>
        /// String payloads are also sent as OctetString; how the text becomes bytes is left to
        /// SnmpValue.SetValue.
        /// </summary>
        protected bool SendSetMessage(string oid, string message)
        {
            var snmpValue = new SnmpValue
            {
                Type = SnmpTypes.OctetString
            };
            snmpValue.SetValue(message);
            var result = GetSnmpAdaptor().SendSet((SnmpTarget)this.Target, oid, snmpValue);
            if (result.OpStatus == OperationStatus.TimeOut)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            return result.ErrorStatus == 0;
        }
        protected bool SendSetMessage(string oid, string message, int index)
        {
            var snmpValue = new SnmpValue
            {
                Type = SnmpTypes.OctetString
            };
            snmpValue.SetValue(message);
            oid = oid + "." + index.ToString();
            var result = GetSnmpAdaptor().SendSet((SnmpTarget)this.Target, oid, snmpValue);
            if (result.OpStatus == OperationStatus.TimeOut)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            return result.ErrorStatus == 0;
        }
        /// <summary>
        /// Integer payloads are typed Integer32 rather than OctetString.
        /// </summary>
        protected bool SendSetMessage(string oid, int message)
        {
            var snmpValue = new SnmpValue
            {
                Type = SnmpTypes.Integer32
            };
            snmpValue.SetValue(message);
            var result = GetSnmpAdaptor().SendSet((SnmpTarget)this.Target, oid, snmpValue);
            if (result.OpStatus == OperationStatus.TimeOut)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            return result.ErrorStatus == 0;
        }
        /// <summary>
        /// Integer set on a table row, with ".index" appended the same way as the other indexed
        /// overloads.
        /// </summary>
        protected bool SendSetMessage(string oid, int message, int index)
        {
            var snmpValue = new SnmpValue
            {
                Type = SnmpTypes.Integer32
            };
            snmpValue.SetValue(message);
            oid = oid + "." + index.ToString();
            var result = GetSnmpAdaptor().SendSet((SnmpTarget)this.Target, oid, snmpValue);
            if (result.OpStatus == OperationStatus.TimeOut)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            return result.ErrorStatus == 0;
        }
        /// <summary>
        /// Only ErrorStatus is checked here, so any nonzero status gives an empty string rather
        /// than an exception.
        /// </summary>
        protected string SendGetMessage(string oid)
        {
            string value = string.Empty;
            UTF8Encoding encoding = new UTF8Encoding();
            var result = GetSnmpAdaptor().SendGet((SnmpTarget)this.Target, oid);
            if (result.ErrorStatus == 0)
            {
                var snmpValue = result.ToValue(0);
                if (snmpValue is not null)
                {
                    var octet = snmpValue.Octet;
                    if (octet is not null)
                    {
                        value = encoding.GetString(octet);
                        // Only a value that is exactly one NUL character is treated as empty;
                        // "abc\0" is returned unchanged, trailing NUL included.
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
        /// Returns exactly one entry per requested OID, in request order, whichever branch runs, so
        /// callers can index the array by the position of the OID in the list.
        /// </summary>
        protected string[] SendGetMessage(List<string> oids)
        {
            var result = GetSnmpAdaptor().SendGet((SnmpTarget)this.Target, oids.ToArray());
            // A timeout on the combined request aborts at once, before the per-OID fallback is
            // tried.
            if (result.OpStatus == OperationStatus.TimeOut)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            List<string> results = new List<string>();
            if (result.ErrorStatus == 0)
            {
                UTF8Encoding encoding = new UTF8Encoding();
                for (var i = 0; i < oids.Count; i++)
                {
                    // Values are read by position, so ToValue(i) must line up with oids[i].
                    var snmpValue = result.ToValue(i);
                    if (snmpValue is not null)
                    {
                        // Integer32 values are returned as decimal text (for example 42 becomes
                        // "42"); every other type is decoded from its octets.
                        if (snmpValue.Type == SnmpTypes.Integer32)
                        {
                            results.Add(snmpValue.Num.ToString());
                        }
                        else
                        {
                            var octet = snmpValue.Octet;
                            if (octet is not null)
                            {
                                var value = encoding.GetString(octet);
                                if (value.Equals("\0"))
                                {
                                    results.Add(string.Empty);
                                }
                                else
                                {
                                    results.Add(value);
                                }
                            }
                            else
                            {
                                results.Add(string.Empty);
                            }
                        }
                    }
                    else
                    {
                        results.Add(string.Empty);
                    }
                }
            }
            else //Cannot use GetMultiple, use Get.
            {
                UTF8Encoding encoding = new UTF8Encoding();
                // Fallback path: one Get per OID. A timeout on any OID throws and discards the
                // values already read, while an error status on a single OID only leaves its slot
                // empty.
                foreach (var oid in oids)
                {
                    var getResult = GetSnmpAdaptor().SendGet((SnmpTarget)this.Target, oid);

                    if (getResult.OpStatus == OperationStatus.TimeOut)
                    {
                        throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
                    }
                    if (getResult.ErrorStatus == 0)
                    {
                        var snmpValue = getResult.ToValue(0);
                        if (snmpValue is not null)
                        {
                            if (snmpValue.Type == SnmpTypes.Integer32)
                            {
                                results.Add(snmpValue.Num.ToString());
                            }
                            else
                            {
                                var octet = snmpValue.Octet;
                                if (octet is not null)
                                {
                                    var value = encoding.GetString(octet);
                                    if (value.Equals("\0"))
                                    {
                                        results.Add(string.Empty);
                                    }
                                    else
                                    {
                                        results.Add(value);
                                    }
                                }
                                else
                                {
                                    results.Add(string.Empty);
                                }
                            }
                        }
                        else
                        {
                            results.Add(string.Empty);
                        }
                    }
                    else
                    {
                        results.Add(string.Empty);
                    }
                }
            }
            return results.ToArray();
        }
        /// <summary>
        /// Returns the raw octets with no UTF-8 decoding and no NUL handling. The result is null
        /// when ErrorStatus is nonzero or no value comes back.
        /// </summary>
        protected byte[] SendGetBytesMessage(string oid)
        {
            byte[] value = null;
            var result = GetSnmpAdaptor().SendGet((SnmpTarget)this.Target, oid);
            if (result.ErrorStatus == 0)
            {
                var snmpValue = result.ToValue(0);
                if (snmpValue is not null)
                {
                    value = snmpValue.Octet;
                }
            }
            return value;
        }
        /// <summary>
        /// Indexed string get that decodes like SendGetMessage(string). Unlike that overload, it
        /// throws PACControllerException when the request times out.
        /// </summary>
        protected string SendGetMessage(string oid, int index)
        {
            string value = string.Empty;
            UTF8Encoding encoding = new UTF8Encoding();
            oid = oid + "." + index.ToString();
            var result = GetSnmpAdaptor().SendGet((SnmpTarget)this.Target, oid);
            if (result.OpStatus == OperationStatus.TimeOut)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            if (result.ErrorStatus == 0)
            {
                var snmpValue = result.ToValue(0);

                if (snmpValue is not null)
                {
                    var octet = snmpValue.Octet;
                    if (octet is not null)
                    {
                        value = encoding.GetString(octet);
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
        /// Returns -1 when ErrorStatus is nonzero or no value is present, so a device value of -1
        /// cannot be told apart from a failed read.
        /// </summary>
        protected int SendGetIntMessage(string oid)
        {
            int value = -1;
            var result = GetSnmpAdaptor().SendGet((SnmpTarget)this.Target, oid);
            if (result.OpStatus == OperationStatus.TimeOut)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            if (result.ErrorStatus == 0)
            {
                var snmpValue = result.ToValue(0);
                if (snmpValue is not null)
                {
                    value = (int)snmpValue.Num;
                }
            }
            return value;
        }
        /// <summary>
        /// Indexed form of SendGetIntMessage, with the same -1 result on failure.
        /// </summary>
        protected int SendGetIntMessage(string oid, int index)
        {
            int value = -1;
            oid = oid + "." + index.ToString();
            var result = GetSnmpAdaptor().SendGet((SnmpTarget)this.Target, oid);
            if (result.OpStatus == OperationStatus.TimeOut)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            if (result.ErrorStatus == 0)
            {
                var snmpValue = result.ToValue(0);
                if (snmpValue is not null)
                {
                    value = (int)snmpValue.Num;
                }
            }
            return value;
        }
        /// <summary>
        /// Reads a value the adaptor exposes as a signed Num and maps it onto the unsigned 32-bit
        /// range, returned as a long. For Num of at least int.MinValue, every successful read is 0
        /// or more, which keeps -1 free to mark failure.
        /// </summary>
        protected long SendGetUIntMessage(string oid)
        {
            long value = -1;
            var result = GetSnmpAdaptor().SendGet((SnmpTarget)this.Target, oid);
            if (result.OpStatus == OperationStatus.TimeOut)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            if (result.ErrorStatus == 0)
            {
                var snmpValue = result.ToValue(0);

                if (snmpValue is not null)
                {
                    if (snmpValue.Num < 0)
                    {
                        // Two's-complement wrap, done in long arithmetic so it cannot overflow:
                        // Num -1 gives 4294967295 + (-1) + 1 = 4294967295, and Num -2 gives
                        // 4294967294.
                        value = (uint.MaxValue + snmpValue.Num + 1);
                    }
                    else
                    {
                        value = snmpValue.Num;
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// Indexed form of SendGetUIntMessage, with the same negative-to-unsigned mapping and -1 on
        /// failure.
        /// </summary>
        protected long SendGetUIntMessage(string oid, int index)
        {
            long value = -1;
            oid = oid + "." + index.ToString();
            var result = GetSnmpAdaptor().SendGet((SnmpTarget)this.Target, oid);
            if (result.OpStatus == OperationStatus.TimeOut)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            if (result.ErrorStatus == 0)
            {
                var snmpValue = result.ToValue(0);
                if (snmpValue is not null)
                {
                    if (snmpValue.Num < 0)
                    {
                        value = (uint.MaxValue + snmpValue.Num + 1);
                    }
                    else
                    {
                        value = snmpValue.Num;
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// Returns the OID of the next object after the given one, not its value. Feeding the
        /// returned OID back in steps further, and an empty string means ErrorStatus was nonzero.
        /// </summary>
        protected string SendGetNextOidMessage(string oid)
        {
            string value = string.Empty;
            var result = GetSnmpAdaptor().SendGetNext((SnmpTarget)this.Target, oid);
            if (result.OpStatus == OperationStatus.TimeOut)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            if (result.ErrorStatus == 0)
            {
                value = result.GetOid(0);

            }
            return value;
        }
        /// <summary>
        /// Every send calls this, so the adaptor instance is looked up from the factory singleton
        /// on each request rather than stored.
        /// </summary>
        protected static ISnmpAdaptor GetSnmpAdaptor()
        {
            return AdaptorFactory.Instance.GetSnmpAdaptor();
        }
        /// <summary>
        /// Only the first call captures the target's own Timeout and Retry. Each call compares
        /// against those captured values, not the current ones, so settings never go below the
        /// originals. Example: original timeout 2000 with 1 retry; (5000, 0) gives 5000 and 1, then
        /// a later (1000, 3) gives 2000 and 3.
        /// </summary>
        protected void SetTimeoutSettings(int pTimeOut, int pRetries)
        {
            if (this.Target is SnmpTarget snmpTarget)
            {
                if (_originalTimeOut == -1)
                {
                    _originalTimeOut = snmpTarget.Timeout;
                    _originalRetries = snmpTarget.Retry;
                }
                snmpTarget.Timeout = Math.Max(pTimeOut, _originalTimeOut);
                snmpTarget.Retry = Math.Max(pRetries, _originalRetries);
            }
        }
        protected void RestoreTimeoutSettings()
        {
            // Does nothing if Target is not an SnmpTarget or SetTimeoutSettings never captured the
            // originals.
            if (this.Target is SnmpTarget snmpTarget && _originalTimeOut != -1)
            {
                // The captured fields are not reset, so later SetTimeoutSettings calls still
                // compare against the values captured the first time.
                snmpTarget.Timeout = _originalTimeOut;
                snmpTarget.Retry = _originalRetries;
            }
        }
        #endregion
    }
}
