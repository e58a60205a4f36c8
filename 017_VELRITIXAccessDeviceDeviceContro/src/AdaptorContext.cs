/*
 * Sends one adaptor request over the matching transport and records the outcome in two fields:
 * cxData holds the reply and errObj holds the failure, and callers read both back after each
 * sendMessage. TCP and FTP adaptors go to a new context created for each call, and that context's
 * reply and error are copied over. SNMP requests are dispatched by message type to a walk, a set,
 * or a set followed by a get. Every SNMP reply goes through checkReply, which turns the transport
 * status and the SNMP error-status into operator error codes, and through addValue, which turns
 * each typed value into an int, string or byte entry. Both fields are overwritten on every call,
 * so one instance holds only the latest result, and concurrent sends on it would overwrite each
 * other's state.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Sends one message through an adaptor and keeps the reply: the data in cxData, or the
    /// failure in errObj (read with getError after each send). TCP and FTP messages go to their
    /// own contexts; SNMP is handled here.
    /// </summary>
    public class AdaptorContext
    {
        // SNMP error-status codes (RFC 3416) that map to operator results.
        private const int SNMP_NO_SUCH_NAME = 2;
        private const int SNMP_BAD_VALUE = 3;
        private const int SNMP_READ_ONLY = 4;
        private const int SNMP_WRONG_TYPE = 7;
        private const int SNMP_WRONG_LENGTH = 8;
        private const int SNMP_WRONG_VALUE = 10;
        /// <summary>
        /// These constants are declared out of numeric order; only their values matter, because
        /// checkReply switches on them.
        /// </summary>
        private const int SNMP_NO_ACCESS = 6;
        private const int SNMP_NOT_WRITABLE = 17;

        /// <summary>
        /// Starts as a default ErrorObject, so getError returns an object even before the first
        /// send.
        /// </summary>
        protected ErrorObject errObj = new ErrorObject();
        /// <summary>
        /// Null until a reply succeeds. Each SNMP helper creates a new instance per reply, and
        /// addValue appends to whichever instance is current.
        /// </summary>
        protected ContextData cxData;

        /// <summary>The data of the last reply, null when it failed.</summary>
        public virtual ContextData CXData
        {
            get { return cxData; }
        }

        /// <summary>The error of the last send; its Error flag is false after a success.</summary>
        public virtual ErrorObject getError()
        {
            return errObj;
        }

        /// <summary>
        /// Returns the reply data, or null when the send fails; getError then tells why. The checks
        /// run in this order: null arguments first, then the TCP and FTP subclasses, and only then
        /// the SNMP casts. That way an adaptor of any other kind ends with OP_NOT_SUPPORTED instead
        /// of failing later.
        /// </summary>
        public virtual ContextData sendMessage(Adaptor adaptor, Target target, AdaptorMessage message)
        {
            // Clears the previous result first, so a failing call never leaves an earlier reply
            // visible through CXData.
            cxData = null;
            errObj = new ErrorObject();
            if (adaptor == null || target == null || message == null)
            {
                errObj = new ErrorObject(Operator_Fields.OP_INVALID_PARAMETER);
                return null;
            }
            if (adaptor is TcpAdaptor)
            {
                TcpContext tcp = new TcpContext();
                cxData = tcp.sendMessage(adaptor, target, message);
                // Takes over the TCP context's error, so callers check the same getError for every
                // transport.
                errObj = tcp.getError();
                return cxData;
            }
            if (adaptor is FtpAdaptor)
            {
                FtpContext ftp = new FtpContext();
                cxData = ftp.sendMessage(adaptor, target, message);
                errObj = ftp.getError();
                return cxData;
            }
            SnmpAdaptor snmp = adaptor as SnmpAdaptor;
            SnmpMessage msg = message as SnmpMessage;
            SnmpTarget st = target as SnmpTarget;
            // If any one of the three objects is not its SNMP form, for example an SnmpAdaptor
            // paired with a non-SNMP target, the combination cannot be handled here.
            if (snmp == null || msg == null || st == null)
            {
                errObj = new ErrorObject(Operator_Fields.OP_NOT_SUPPORTED);
                return null;
            }
            switch (msg.getType())
            {
                case AdaptorMessage.GET:
                    return snmpWalk(snmp, st, msg);
                case AdaptorMessage.SET:
                    return snmpSet(snmp, st, msg);
                case AdaptorMessage.SETGET:
                    // snmpSet returns null only after setting an error, so the get runs only after
                    // a successful set. The reply then holds the value read back from the device,
                    // not the value written.
                    if (snmpSet(snmp, st, msg) == null && errObj.Error)
                        return null;
                    return snmpGet(snmp, st, msg);
                default:
                    errObj = new ErrorObject(Operator_Fields.OP_INVALID_PARAMETER);
                    return null;
            }
        }

        /// <summary>
        /// Reads a single OID and stores its value under the last entry of IndexArray, or under 0
        /// when that array is empty. For example, IndexArray {1, 3} stores the value at index 3.
        /// </summary>
        private ContextData snmpGet(SnmpAdaptor snmp, SnmpTarget target, SnmpMessage msg)
        {
            SnmpData data = snmp.SendGet(target, msg.Oid);
            if (!checkReply(data))
                return null;
            cxData = new ContextData();
            cxData.Key = msg.Key;
            int[] ix = msg.IndexArray;
            addValue(data.ToValue(0), ix.Length > 0 ? ix[ix.Length - 1] : 0);
            return cxData;
        }

        /// <summary>
        /// Reads every object below the message OID with get-next, in order; each value is
        /// stored with the last sub-identifier of its OID as index. With nothing below the OID
        /// (a leaf), the OID itself is read with a get.
        /// </summary>
        private ContextData snmpWalk(SnmpAdaptor snmp, SnmpTarget target, SnmpMessage msg)
        {
            cxData = new ContextData();
            cxData.Key = msg.Key;
            string prefix = msg.Oid + ".";
            string oid = msg.Oid;
            int added = 0;
            while (true)
            {
                SnmpData data = snmp.SendGetNext(target, oid);
                // A reply that arrived but carries an SNMP error-status ends the walk normally.
                // Only failed or unauthenticated exchanges abort the walk through checkReply.
                if (data != null && data.OpStatus == OperationStatus.Success && data.ErrorStatus != 0)
                    break;
                if (!checkReply(data))
                    return null;
                string next = data.GetOid(0);
                // Get-next returns the next OID anywhere in the agent's tree, so the walk stops
                // when the returned OID leaves the subtree. The prefix includes the trailing dot,
                // so a walk of 1.3.6.1.2 does not pick up 1.3.6.1.20. The equality check stops an
                // agent that keeps returning the same OID from looping forever.
                if (string.IsNullOrEmpty(next) || next == oid || !next.StartsWith(prefix))
                    break;
                SnmpValue v = data.ToValue(0);
                // A missing value or a NULL-typed value also ends the walk; addValue would store
                // nothing for it anyway.
                if (v == null || v.Type == SnmpValue.NULL)
                    break;
                int index = 0;
                // The index is the last sub-identifier, so 1.3.6.1.2.1.2.2.1.2.7 gives 7. If that
                // part is not a number, or is outside the int range, TryParse sets index to 0.
                int.TryParse(next.Substring(next.LastIndexOf('.') + 1), out index);
                addValue(v, index);
                added++;
                // Continues from the OID just read, so each get-next moves one object further.
                oid = next;
            }
            // When nothing lies below the OID, it is read as a single object with a plain get, and
            // that get reports the error if the object does not exist.
            if (added == 0)
                return snmpGet(snmp, target, msg);
            return cxData;
        }

        /// <summary>
        /// Writes the message's value to its OID and stores the value the agent returns at index 0.
        /// A message that yields no SnmpValue fails with OP_INVALID_PARAMETER before anything is
        /// sent.
        /// </summary>
        private ContextData snmpSet(SnmpAdaptor snmp, SnmpTarget target, SnmpMessage msg)
        {
            SnmpValue value = msg.toSnmpValue();
            if (value == null)
            {
                errObj = new ErrorObject(Operator_Fields.OP_INVALID_PARAMETER);
                return null;
            }
            SnmpData data = snmp.SendSet(target, msg.Oid, value);
            if (!checkReply(data))
                return null;
            cxData = new ContextData();
            cxData.Key = msg.Key;
            addValue(data.ToValue(0), 0);
            return cxData;
        }

        /// <summary>
        /// Appends one value to cxData at the given index according to its type. Every numeric SNMP
        /// type becomes an int, addresses and object IDs become strings, and NULL adds nothing.
        /// Every other type is kept as raw bytes, with an empty array when Octet is null.
        /// </summary>
        private void addValue(SnmpValue v, int index)
        {
            if (v == null)
                return;
            switch (v.Type)
            {
                case SnmpValue.INTEGER:
                case SnmpValue.COUNTER32:
                case SnmpValue.GAUGE32:
                case SnmpValue.TIMETICKS:
                case SnmpValue.UINTEGER32:
                case SnmpValue.COUNTER64:
                    cxData.addInt((int)v.Num, index);
                    break;
                case SnmpValue.IPADDRESS:
                    cxData.addString(v.InetAddress == null ? null : v.InetAddress.ToString(), index);
                    break;
                case SnmpValue.OBJECTID:
                    cxData.addString(v.Oid == null ? null : string.Join(".", v.Oid), index);
                    break;
                case SnmpValue.NULL:
                    break;
                default:
                    cxData.addBytes(v.Octet ?? new byte[0], index);
                    break;
            }
        }

        /// <summary>
        /// Sets errObj from the reply and returns true when it carries data. No reply or a
        /// connection problem is a timeout.
        /// </summary>
        private bool checkReply(SnmpData data)
        {
            if (data == null || data.OpStatus == OperationStatus.ConnectionProblem)
            {
                errObj = new ErrorObject(Operator_Fields.OP_TIMEOUT);
                return false;
            }
            if (data.OpStatus == OperationStatus.AuthenticationFailed)
            {
                errObj = new ErrorObject(Operator_Fields.OP_AUTHENTICATION_ERROR);
                return false;
            }
            // Any other non-success status is reported with the reply's SubError as its detail.
            if (data.OpStatus != OperationStatus.Success)
            {
                errObj = new ErrorObject(Operator_Fields.OP_UNEXPECTED_RESPONSE, data.SubError);
                return false;
            }
            // The SNMP error-status is read only after the exchange itself succeeded. A status of
            // 0 means success, the listed codes map to operator results, and any other code, such
            // as genErr (5), becomes OP_UNEXPECTED_RESPONSE carrying the raw status.
            switch (data.ErrorStatus)
            {
                case 0:
                    return true;
                case SNMP_NO_SUCH_NAME:
                    errObj = new ErrorObject(Operator_Fields.OP_NOT_SUPPORTED);
                    return false;
                case SNMP_READ_ONLY:
                case SNMP_NO_ACCESS:
                case SNMP_NOT_WRITABLE:
                    errObj = new ErrorObject(Operator_Fields.OP_READ_ONLY);
                    return false;
                case SNMP_BAD_VALUE:
                case SNMP_WRONG_TYPE:
                case SNMP_WRONG_LENGTH:
                case SNMP_WRONG_VALUE:
                    errObj = new ErrorObject(Operator_Fields.OP_INVALID_PARAMETER);
                    return false;
                default:
                    errObj = new ErrorObject(Operator_Fields.OP_UNEXPECTED_RESPONSE, data.ErrorStatus);
                    return false;
            }
        }
    }
}
