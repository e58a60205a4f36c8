/*
 * Holds one SNMP variable binding as an OID string plus a value whose kind is given by a
 * VariableType code. At most one typed field, the one matching that code, is filled and the others
 * stay null. Values come from typed constructors or from a SharpSnmpLib Variable, and ToVariable
 * turns the object back into a Variable. The getters read the field for their own kind, so callers
 * check GetVariableType before calling one.
 */
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using Lextm.SharpSnmpLib;
using System.Net;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp {
    internal class SnmpVariable {

        private string _oid;
        private VariableType _type;
        private OctetString _octetString;
        private Integer32 _integer;
        private Counter32 _counter;
        private TimeTicks _timeTicks;
        private IP _ipAddress;
        private ObjectIdentifier _objectId;
        private static readonly ILogger<SnmpVariable> Log = Logger.Create<SnmpVariable>();

        internal SnmpVariable(string oid) {
            _oid = oid;
            _type = VariableType.Null;
        }

        /// <summary>
        /// Each typed constructor sets _type through the private one, then fills a field only when
        /// the type fits the overload; a mismatch such as a byte array with VariableType.Integer
        /// leaves every value field null.
        /// </summary>
        internal SnmpVariable(string oid, VariableType type, byte[] value) : this(oid, type) {

            if (type == VariableType.OctetStr) {
                _octetString = new OctetString(value);
            }
        }

        internal SnmpVariable(string oid, VariableType type, IPAddress value) : this(oid, type) {

            if (type == VariableType.IPAddress) {
                _ipAddress = new IP(value.GetAddressBytes());
            }
        }

        internal SnmpVariable(string oid, VariableType type, string value) : this(oid, type) {

            if (type == VariableType.ObjectID) {
                _objectId = new ObjectIdentifier(value);
            }
        }

        /// <summary>
        /// The casts truncate in the default unchecked context: 4294967297 as Integer becomes 1,
        /// and -1 as Timeticks becomes 4294967295.
        /// </summary>
        internal SnmpVariable(string oid, VariableType type, long value) : this(oid, type) {

            if (type == VariableType.Integer) {
                _integer = new Integer32((int)value);
                return;
            }

            if (type == VariableType.Timeticks) {
                _timeTicks = new TimeTicks((uint)value);
                return;
            }

            if (type == VariableType.Counter32) {
                _counter = new Counter32((uint)value);
            }
        }

        /// <summary>
        /// Types are mapped one by one; any other, such as Gauge32 or Counter64, only logs a
        /// warning and leaves _type at its default value with no field set.
        /// </summary>
        internal SnmpVariable(Variable variable) {
            _oid = variable.Id.ToString();

            if (variable.Data.TypeCode == SnmpType.Integer32) {
                _type = VariableType.Integer;
                _integer = variable.Data as Integer32;
                return;
            }

            if (variable.Data.TypeCode == SnmpType.Counter32) {
                _type = VariableType.Counter32;
                _counter = variable.Data as Counter32;
                return;
            }

            if (variable.Data.TypeCode == SnmpType.OctetString) {
                _type = VariableType.OctetStr;
                _octetString = variable.Data as OctetString;
                return;
            }

            if (variable.Data.TypeCode == SnmpType.IP) {
                _type = VariableType.IPAddress;
                _ipAddress = variable.Data as IP;
                return;
            }

            if (variable.Data.TypeCode == SnmpType.TimeTicks) {
                _type = VariableType.Timeticks;
                _timeTicks = variable.Data as TimeTicks;
                return;
            }

            if (variable.Data.TypeCode == SnmpType.ObjectIdentifier) {
                _type = VariableType.ObjectID;
                _objectId = variable.Data as ObjectIdentifier;
                return;
            }

            // A missing object on the agent becomes a Null value rather than an error, so callers
            // see it as an empty binding.
            if (variable.Data.TypeCode == SnmpType.NoSuchObject) {
                Log.LogWarning("SnmpVariable(): NoSuchObject returns Null");
                _type = VariableType.Null;
                return;
            }

            if (variable.Data.TypeCode == SnmpType.Null) {
                _type = VariableType.Null;
                return;
            }

            Log.LogWarning("SnmpVariable(): Unsupported data type " + variable.Data.TypeCode);
        }

        private SnmpVariable(string oid, VariableType type) {
            _oid = oid;
            _type = type;
        }

        public string GetOid() {
            return _oid;
        }

        public VariableType GetVariableType() {
            return _type;
        }

        /// <summary>
        /// This and the other unguarded getters throw NullReferenceException when the variable
        /// holds a different kind; only GetIPAddress checks, returning an empty string.
        /// </summary>
        public string GetOctetString() {
            return _octetString.ToString();
        }

        public int GetInteger() {
            return _integer.ToInt32();
        }

        public uint GetCounter32() {
            return _counter.ToUInt32();
        }

        public uint GetTimeticks() {
            return _timeTicks.ToUInt32();
        }

        public string GetIPAddress() {
            if (_ipAddress != null) {
                return _ipAddress.ToString();
            }

            return string.Empty;
        }

        public string GetObjectID() {
            return _objectId.ToString();
        }

        /// <summary>
        /// Returns the octet string's raw bytes without decoding them to text.
        /// </summary>
        public byte[] GetRawBytes() {
            return _octetString.GetRaw();
        }

        // The names SnmpData reads the value by.
        public VariableType TypeCode() => _type;

        public int ToInt() => GetInteger();

        public uint ToCounter() => GetCounter32();

        public byte[] ToBuffer() => GetRawBytes();

        public string ToOid() => GetObjectID();

        public string ToIP() => GetIPAddress();

        public uint ToTicks() => GetTimeticks();

        /// <summary>
        /// Round trip: a Variable read in by the constructor comes back carrying the same data
        /// object; a type with no case below leaves data null.
        /// </summary>
        internal Variable ToVariable() {
            ISnmpData data = null;

            switch (_type) {
                case VariableType.Integer:
                    data = _integer;
                    break;
                case VariableType.Counter32:
                    data = _counter;
                    break;
                case VariableType.OctetStr:
                    data = _octetString;
                    break;
                case VariableType.IPAddress:
                    data = _ipAddress;
                    break;
                case VariableType.Timeticks:
                    data = _timeTicks;
                    break;
                case VariableType.ObjectID:
                    data = _objectId;
                    break;
                case VariableType.Null:
                    // A new Null is built here because no field stores one.
                    data = new Lextm.SharpSnmpLib.Null();
                    break;
            }

            // The OID string is parsed only at this point, so a malformed one throws here rather
            // than when the object was built.
            return new Variable(new ObjectIdentifier(_oid), data);
        }
    }
}
