/*
 * Wraps SNMP get, get-next and set requests against Target for the derived operator classes, using
 * the adaptor from the AdaptorFactory singleton. Set overloads wrap the payload as an octet-string
 * or integer SnmpValue, can append ".index" to the OID, and report success as a no-error SNMP
 * status. A timed-out request throws AddressBookControllerException with DEVICE_TIMEOUT in the
 * overloads that check OpStatus. Get helpers turn the reply into a string, bytes or an int, with a
 * fallback of empty string, null or -1. Timeouts can be raised per call, restored in finally, or
 * across calls with the setTimeoutSettings/restoreTimeoutSettings pair, which keeps the originals
 * in fields.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.AddressBookController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using ISnmpAdaptor = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces.ISnmpAdaptor;
using System.Text;
using System;
using OperationStatus = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus;

namespace VELRITIX.AccessDevice.AddressBookController.Operators
{
    public class BaseOp
    {
        /// <summary>
        /// -1 means "not captured yet". setTimeoutSettings fills both only on its first call, so
        /// later calls and restoreTimeoutSettings always use the very first timeout and retry
        /// values.
        /// </summary>
        private int originalTimeOut = -1;
        private int originalRetries = -1;

        /// <summary>
        /// Only Parent is set here; Target must be assigned before any message helper runs.
        /// </summary>
        protected BaseOp(IDeviceAddressBookController Parent)
        {
            this.Parent = Parent;
        }

        /// <summary>
        /// Must hold an SnmpTarget. The message helpers cast it directly and throw
        /// InvalidCastException otherwise, while the timeout helpers use "as" and silently do
        /// nothing.
        /// </summary>
        public Target Target { get; set; }

        protected IDeviceAddressBookController Parent { get; }

        /// <summary>
        /// Returns true only when ErrorStatus is no-error. A timeout throws instead of returning
        /// false, so callers that handle a false result still need to expect the exception.
        /// </summary>
        protected bool SendSetMessage(string oid, byte[] message)
        {
            var val = new SnmpValue();
            val.Type = SnmpValue.SNMP_TYPE_OCTETSTRING;
            val.SetValue(message);

            var data = GetSnmpAdaptor().SendSet((SnmpTarget) Target, oid, val);
            if (data.OpStatus == OperationStatus.TIMEOUT)
            {
                throw new AddressBookControllerException("Timeout expired", OperationStatusInfo.DEVICE_TIMEOUT);
            }
            return data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR;
        }

        /// <summary>
        /// Raises Timeout to at least minTimeout for this one request. For example, Timeout 5000
        /// with minTimeout 30000 sends at 30000, and Timeout 40000 stays 40000. The saved value is
        /// put back in finally, even when the timeout exception is thrown.
        /// </summary>
        protected bool SendSetMessage(int minTimeout, string oid, byte[] message)
        {
            var val = new SnmpValue();
            val.Type = SnmpValue.SNMP_TYPE_OCTETSTRING;
            val.SetValue(message);

            int tempTimeout = ((SnmpTarget) Target).Timeout;
            ((SnmpTarget) Target).Timeout = ((SnmpTarget) Target).Timeout < minTimeout ? minTimeout : ((SnmpTarget) Target).Timeout;
            try
            {
                var data = GetSnmpAdaptor().SendSet((SnmpTarget) Target, oid, val);
                if (data.OpStatus == OperationStatus.TIMEOUT)
                {
                    throw new AddressBookControllerException("Timeout expired", OperationStatusInfo.DEVICE_TIMEOUT);
                }
                return data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR;
            }
            finally
            {
                ((SnmpTarget) Target).Timeout = tempTimeout;
            }
        }

        /// <summary>
        /// The index is appended after a dot, so oid "X" with index 7 is sent to "X.7". The base
        /// OID must therefore not end in a dot.
        /// </summary>
        protected bool SendSetMessage(string oid, byte[] message, int index)
        {
            var val = new SnmpValue();
            val.Type = SnmpValue.SNMP_TYPE_OCTETSTRING;
            val.SetValue(message);

            oid = oid + "." + index;

            var data = GetSnmpAdaptor().SendSet((SnmpTarget) Target, oid, val);
            if (data.OpStatus == OperationStatus.TIMEOUT)
            {
                throw new AddressBookControllerException("Timeout expired", OperationStatusInfo.DEVICE_TIMEOUT);
            }
            return data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR;
        }

        /// <summary>
        /// Same as the byte[] overload, but SnmpValue converts the string itself.
        /// </summary>
        protected bool SendSetMessage(string oid, string message)
        {
            var val = new SnmpValue();
            val.Type = SnmpValue.SNMP_TYPE_OCTETSTRING;
            val.SetValue(message);

            var data = GetSnmpAdaptor().SendSet((SnmpTarget) Target, oid, val);
            if (data.OpStatus == OperationStatus.TIMEOUT)
            {
                throw new AddressBookControllerException("Timeout expired", OperationStatusInfo.DEVICE_TIMEOUT);
            }

            return data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR;
        }

        protected bool SendSetMessage(string oid, string message, int index)
        {
            var val = new SnmpValue();
            val.Type = SnmpValue.SNMP_TYPE_OCTETSTRING;
            val.SetValue(message);

            oid = oid + "." + index;

            var data = GetSnmpAdaptor().SendSet((SnmpTarget) Target, oid, val);
            if (data.OpStatus == OperationStatus.TIMEOUT)
            {
                throw new AddressBookControllerException("Timeout expired", OperationStatusInfo.DEVICE_TIMEOUT);
            }

            return data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR;
        }

        /// <summary>
        /// Sent as an SNMP INTEGER. The int is widened to long because that is the overload
        /// SetValue takes here.
        /// </summary>
        protected bool SendSetMessage(string oid, int message)
        {
            var val = new SnmpValue();
            val.Type = SnmpValue.SNMP_TYPE_INTEGER;
            val.SetValue((long) message);
            
            var data = GetSnmpAdaptor().SendSet((SnmpTarget) Target, oid, val);
            if (data.OpStatus == OperationStatus.TIMEOUT)
            {
                throw new AddressBookControllerException("Timeout expired", OperationStatusInfo.DEVICE_TIMEOUT);
            }

            return data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR;
        }

        protected bool SendSetMessage(string oid, int message, int index)
        {
            var val = new SnmpValue();
            val.Type = SnmpValue.SNMP_TYPE_INTEGER;
            val.SetValue((long) message);

            oid = oid + "." + index;

            var data = GetSnmpAdaptor().SendSet((SnmpTarget) Target, oid, val);
            if (data.OpStatus == OperationStatus.TIMEOUT)
            {
                throw new AddressBookControllerException("Timeout expired", OperationStatusInfo.DEVICE_TIMEOUT);
            }

            return data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR;
        }

        /// <summary>
        /// Only tells whether the get succeeded; the returned value is not read. OpStatus is not
        /// checked, so the outcome rests solely on ErrorStatus.
        /// </summary>
        protected bool SendCheckGetMessage(string oid)
        {
            var data = GetSnmpAdaptor().SendGet((SnmpTarget) Target, oid);
            return data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR;
        }

        /// <summary>
        /// Decodes the octet bytes as UTF-8. Error status, a null value and null octets all give an
        /// empty string, and OpStatus is not checked.
        /// </summary>
        protected string SendGetMessage(string oid)
        {
            string result = string.Empty;
            var enc = new UTF8Encoding();

            var data = GetSnmpAdaptor().SendGet((SnmpTarget) Target, oid);
            if (data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR)
            {
                var val = data.ToValue(0);
                if (val != null)
                {
                    byte[] buf = val.Octet;
                    if (buf != null)
                    {
                        result = enc.GetString(buf);
                        // A value of exactly one zero byte decodes to "\0" and is reported as
                        // empty, the same as a failed read.
                        if (result.Equals("\x00"))
                            result = string.Empty;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Asks for all OIDs in one request. The result always has exactly one entry per OID, in
        /// the same order, on both paths. Integer values become their decimal text, octet values
        /// become UTF-8 text, and any missing value is an empty string.
        /// </summary>
        protected string[] SendGetMessage(List<string> oids)
        {
            var data = GetSnmpAdaptor().SendGet((SnmpTarget) Target, oids.ToArray());
            var values = new List<string>();

            if (data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR)
            {
                var enc = new UTF8Encoding();
                for (int i = 0; i < oids.Count; i++)
                {
                    var val = data.ToValue(i);

                    if (val != null)
                    {
                        if (val.Type == SnmpValue.SNMP_TYPE_INTEGER)
                            values.Add(val.Num.ToString());
                        else
                        {
                            byte[] buf = val.Octet;
                            if (buf != null)
                            {
                                String result = enc.GetString(buf);
                                if (result.Equals("\x00"))
                                {
                                    values.Add(string.Empty);
                                }
                                else
                                {
                                    values.Add(result);
                                }
                            }
                            else
                            {
                                values.Add(string.Empty);
                            }
                        }
                    }
                    else
                    {
                        values.Add(string.Empty);
                    }
                }
            }
            else
            {
                // The batch returned an error, so each OID is fetched on its own. One failing OID
                // then blanks only its own entry instead of the whole result.
                var enc = new UTF8Encoding();
                foreach (var oid in oids)
                {
                    var data1 = GetSnmpAdaptor().SendGet((SnmpTarget) Target, oid);
                    if (data1.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR)
                    {
                        var val = data1.ToValue(0);
                        if (val != null)
                        {
                            if (val.Type == SnmpValue.SNMP_TYPE_INTEGER)
                                values.Add(val.Num.ToString());
                            else
                            {
                                byte[] buf = val.Octet;
                                if (buf != null)
                                {
                                    string result = enc.GetString(buf);
                                    if (result.Equals("\x00"))
                                    {
                                        values.Add(string.Empty);
                                    }
                                    else
                                    {
                                        values.Add(result);
                                    }
                                }
                                else
                                {
                                    values.Add(string.Empty);
                                }
                            }
                        }
                        else
                        {
                            values.Add(string.Empty);
                        }
                    }
                    else
                    {
                        values.Add(string.Empty);
                    }
                }
            }
            return values.ToArray();
        }

        /// <summary>
        /// Returns the raw octet bytes, with no UTF-8 decoding and no zero-byte mapping. Gives null
        /// on error status or a missing value.
        /// </summary>
        protected byte[] SendGetBytesMessage(string oid)
        {
            byte[] result = null;
            var enc = new UTF8Encoding();

            var data = GetSnmpAdaptor().SendGet((SnmpTarget) Target, oid);
            if (data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR)
            {
                var val = data.ToValue(0);
                if (val != null)
                {
                    result = val.Octet;
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike SendGetMessage(oid), this indexed variant throws on timeout before reading the
        /// status.
        /// </summary>
        protected string SendGetMessage(string oid, int index)
        {
            string result = string.Empty;
            var enc = new UTF8Encoding();

            oid = oid + "." + index;
            var data = GetSnmpAdaptor().SendGet((SnmpTarget) Target, oid);
            if (data.OpStatus == OperationStatus.TIMEOUT)
            {
                throw new AddressBookControllerException("Timeout expired", OperationStatusInfo.DEVICE_TIMEOUT);
            }
            if (data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR)
            {
                var val = data.ToValue(0);
                if (val != null)
                {
                    byte[] buf = val.Octet;
                    if (buf != null)
                    {
                        result = enc.GetString(buf);
                        if (result.Equals("\x00"))
                            result = string.Empty;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns -1 on error status or a null value, so a device value of -1 cannot be told apart
        /// from a failed read.
        /// </summary>
        protected int SendGetIntMessage(string oid)
        {
            int result = -1;

            var data = GetSnmpAdaptor().SendGet((SnmpTarget) Target, oid);
            if (data.OpStatus == OperationStatus.TIMEOUT)
            {
                throw new AddressBookControllerException("Timeout expired", OperationStatusInfo.DEVICE_TIMEOUT);
            }
            if (data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR)
            {
                var val = data.ToValue(0);
                if (val != null)
                {
                    result = (int) val.Num;
                }
            }

            return result;
        }

        protected int SendGetIntMessage(string oid, int index)
        {
            int result = -1;

            oid = oid + "." + index;
            var data = GetSnmpAdaptor().SendGet((SnmpTarget) Target, oid);
            if (data.OpStatus == OperationStatus.TIMEOUT)
            {
                throw new AddressBookControllerException("Timeout expired", OperationStatusInfo.DEVICE_TIMEOUT);
            }
            if (data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR)
            {
                var val = data.ToValue(0);
                if (val != null)
                {
                    result = (int) val.Num;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the OID named in the get-next reply, not its value, or "" on error status. A
        /// timeout throws.
        /// </summary>
        protected string SendGetNextOidMessage(string oid)
        {
            string result = "";

            var data = GetSnmpAdaptor().SendGetNext((SnmpTarget) Target, oid);
            if (data.OpStatus == OperationStatus.TIMEOUT)
            {
                throw new AddressBookControllerException("Timeout expired", OperationStatusInfo.DEVICE_TIMEOUT);
            }
            if (data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR)
            {
                result = data.GetOid(0);
            }

            return result;
        }

        /// <summary>
        /// Same as the single-argument overload, but with a temporary minimum timeout restored in
        /// finally. Note that minTimeout comes last here but first in SendSetMessage.
        /// </summary>
        protected string SendGetNextOidMessage(string oid, int minTimeout)
        {
            string result = "";

            int tempTimeout = ((SnmpTarget) Target).Timeout;
            ((SnmpTarget) Target).Timeout = ((SnmpTarget) Target).Timeout < minTimeout ? minTimeout : ((SnmpTarget) Target).Timeout;
            try
            {
                var data = GetSnmpAdaptor().SendGetNext((SnmpTarget)Target, oid);
                if (data.OpStatus == OperationStatus.TIMEOUT)
                {
                    throw new AddressBookControllerException("Timeout expired", OperationStatusInfo.DEVICE_TIMEOUT);
                }
                if (data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR)
                {
                    result = data.GetOid(0);
                }

                return result;
            }
            finally
            {
                ((SnmpTarget) Target).Timeout = tempTimeout;
            }
        }

        /// <summary>
        /// Returns the value's own ToString text, or null on error status or a missing value,
        /// unlike the empty-string fallback of SendGetMessage. OpStatus is not checked.
        /// </summary>
        protected string SendGetOidMessage(string oid)
        {
            string result = null;

            var data = GetSnmpAdaptor().SendGet((SnmpTarget) Target, oid);
            if (data.ErrorStatus == SnmpData.ERROR_STATUS_NOERROR)
            {
                var val = data.ToValue(0);
                if (val != null)
                {
                    result = val.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// The adaptor is fetched from the factory on every call rather than held in a field.
        /// </summary>
        protected static ISnmpAdaptor GetSnmpAdaptor()
        {
            return AdaptorFactory.Instance.GetSnmpAdaptor();
        }

        /// <summary>
        /// Sets each of timeout and retries to the larger of the requested value and the
        /// first-captured original, so this never lowers them. For example, with originals 5000/1,
        /// a request of 20000/3 gives 20000/3 and a request of 2000/0 gives 5000/1.
        /// </summary>
        protected void setTimeoutSettings(int pTimeOut, int pRetries)
        {
            var target = Target as SnmpTarget;
            if (target != null)
            {
                if (originalTimeOut == -1)
                {
                    originalTimeOut = target.Timeout;
                    originalRetries = target.Retry;
                }
                target.Timeout = Math.Max(pTimeOut, originalTimeOut);
                target.Retry = Math.Max(pRetries, originalRetries);
            }
        }

        /// <summary>
        /// Restores the values captured by the first setTimeoutSettings call, and does nothing if
        /// that call never happened. The fields are not reset to -1, so a later setTimeoutSettings
        /// reuses the same originals.
        /// </summary>
        protected void restoreTimeoutSettings()
        {
            var target = Target as SnmpTarget;
            if (target != null)
            {
                if (originalTimeOut != -1)
                {
                    target.Timeout = originalTimeOut;
                    target.Retry = originalRetries;
                }
            }
        }
    }
}
