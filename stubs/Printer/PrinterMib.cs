// Stand-in printer: the objects it serves, loaded from printer.json and kept in memory (sets change only the memory copy).
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.Json;
using Lextm.SharpSnmpLib;

namespace Stubs.Printer
{
    /// <summary>
    /// The printer's MIB view: OID to typed value, in OID order. Types in the file: OctetString (text),
    /// Hex (octets in hex), Integer, Counter32, Gauge32, TimeTicks, Counter64, ObjectIdentifier, IpAddress.
    /// Objects marked "readOnly" refuse sets.
    /// </summary>
    internal sealed partial class PrinterMib
    {
        private readonly SortedDictionary<ObjectIdentifier, ISnmpData> _objects = new SortedDictionary<ObjectIdentifier, ISnmpData>();
        private readonly HashSet<ObjectIdentifier> _readOnly = new HashSet<ObjectIdentifier>();
        private readonly object _lock = new object();

        /// <summary>sysUpTime.0, which the printer counts itself (hundredths of a second since it started).</summary>
        private static readonly ObjectIdentifier SysUpTime = new ObjectIdentifier("1.3.6.1.2.1.1.3.0");

        /// <summary>prtGeneralReset.1: a set of powerCycleReset(4) or more restarts the printer (RFC 3805).</summary>
        private static readonly ObjectIdentifier GeneralReset = new ObjectIdentifier("1.3.6.1.2.1.43.5.1.1.3.1");

        /// <summary>The private object the SNMP restart controller sets to 2 for a network restart.</summary>
        private static readonly ObjectIdentifier NetworkRestart = new ObjectIdentifier("1.3.6.1.4.1.1347.40.1.1.1.6.1");

        /// <summary>
        /// The user list security locks (kmUserListSecurtyLock and its extended form). A set naming
        /// the administrator (the login message [length][login][password length][password]...)
        /// unlocks it: it reads "F" after. Any other value is kept as set, so it reads locked.
        /// </summary>
        private static readonly ObjectIdentifier[] SecurityLocks = { new ObjectIdentifier("1.3.6.1.4.1.1347.42.24.1.6.0"), new ObjectIdentifier("1.3.6.1.4.1.1347.42.24.1.16.0") };

        /// <summary>The administrator's id, the one login that unlocks the security locks.</summary>
        private static readonly ObjectIdentifier AdministratorId = new ObjectIdentifier("1.3.6.1.4.1.1347.42.1.2.1.1.1.2.1");

        private DateTime _startedAt = DateTime.UtcNow;

        public string ReadCommunity { get; private set; } = "public";

        public string WriteCommunity { get; private set; } = "public";

        public int Count => _objects.Count;

        public static PrinterMib Load(string file)
        {
            using var document = JsonDocument.Parse(File.ReadAllText(file));
            var root = document.RootElement;
            var mib = new PrinterMib();
            if (root.TryGetProperty("readCommunity", out var read))
            {
                mib.ReadCommunity = read.GetString();
            }

            if (root.TryGetProperty("writeCommunity", out var write))
            {
                mib.WriteCommunity = write.GetString();
            }

            foreach (var item in root.GetProperty("objects").EnumerateArray())
            {
                var oid = new ObjectIdentifier(item.GetProperty("oid").GetString());
                mib._objects[oid] = Parse(item.GetProperty("type").GetString(), item.GetProperty("value").ToString());
                if (item.TryGetProperty("readOnly", out var readOnly) && readOnly.GetBoolean())
                {
                    mib._readOnly.Add(oid);
                }
            }

            return mib;
        }

        private static ISnmpData Parse(string type, string value)
        {
            var n = CultureInfo.InvariantCulture;
            return type switch
            {
                "OctetString" => new OctetString(value),
                "Hex" => new OctetString(Convert.FromHexString(value)),
                "Integer" => new Integer32(int.Parse(value, n)),
                "Counter32" => new Counter32(uint.Parse(value, n)),
                "Gauge32" => new Gauge32(uint.Parse(value, n)),
                "TimeTicks" => new TimeTicks(uint.Parse(value, n)),
                "Counter64" => new Counter64(ulong.Parse(value, n)),
                "ObjectIdentifier" => new ObjectIdentifier(value),
                "IpAddress" => new IP(IPAddress.Parse(value).GetAddressBytes()),
                _ => throw new InvalidDataException($"unknown type {type} in the printer data file"),
            };
        }

        public ISnmpData Get(ObjectIdentifier oid)
        {
            lock (_lock)
            {
                return _objects.TryGetValue(oid, out var value) ? Current(oid, value) : null;
            }
        }

        /// <summary>Keeps a value the printer itself writes (read-only objects too).</summary>
        public void Put(ObjectIdentifier oid, ISnmpData value)
        {
            lock (_lock)
            {
                _objects[oid] = value;
            }
        }

        /// <summary>
        /// Restarts the printer: its uptime starts again from 0 and a reset in progress is over.
        /// </summary>
        public void Restart(string how)
        {
            lock (_lock)
            {
                _startedAt = DateTime.UtcNow;
                _objects[SysUpTime] = new TimeTicks(0);
                if (_objects.ContainsKey(GeneralReset))
                {
                    _objects[GeneralReset] = new Integer32(3);
                }
            }

            Console.WriteLine($"restarted ({how})");
        }

        /// <summary>Until this time the printer's network restarts, and it answers nothing.</summary>
        public DateTime NetworkDownUntil { get; private set; }

        /// <summary>Restarts the network: the printer is out of reach for a few seconds.</summary>
        public void RestartNetwork(string how)
        {
            NetworkDownUntil = DateTime.UtcNow.AddSeconds(3);
            Console.WriteLine($"network restarted ({how})");
        }

        /// <summary>Whether a login message's login (the bytes after its length byte) is the administrator's id.</summary>
        private bool NamesAdministrator(byte[] message)
        {
            return message.Length > 1 && message[0] > 0 && 1 + message[0] <= message.Length
                && _objects.TryGetValue(AdministratorId, out var administrator)
                && Encoding.UTF8.GetString(message, 1, message[0]) == administrator.ToString();
        }

        /// <summary>The uptime as counted from the file's value at the (re)start.</summary>
        private ISnmpData Current(ObjectIdentifier oid, ISnmpData value)
        {
            return oid.Equals(SysUpTime)
                ? new TimeTicks(((TimeTicks)value).ToUInt32() + (uint)((DateTime.UtcNow - _startedAt).TotalMilliseconds / 10))
                : value;
        }

        /// <summary>Whether any object lies below the OID (then a missing instance is noSuchInstance).</summary>
        public bool HasObject(ObjectIdentifier oid)
        {
            lock (_lock)
            {
                var arcs = oid.ToNumerical();
                if (arcs.Length < 3)
                {
                    return false;
                }

                var parent = new ObjectIdentifier(arcs.Take(arcs.Length - 1).ToArray());
                return _objects.Keys.Any(k => k.StartsWith(parent));
            }
        }

        /// <summary>The first object after the OID in OID order, or null at the end of the view.</summary>
        public Variable Next(ObjectIdentifier oid)
        {
            lock (_lock)
            {
                foreach (var pair in _objects)
                {
                    if (pair.Key.CompareTo(oid) > 0)
                    {
                        return new Variable(pair.Key, Current(pair.Key, pair.Value));
                    }
                }

                return null;
            }
        }

        public ErrorCode CheckSet(Variable variable)
        {
            lock (_lock)
            {
                if (!_objects.TryGetValue(variable.Id, out var current))
                {
                    return ErrorCode.NoCreation;
                }

                if (_readOnly.Contains(variable.Id))
                {
                    return ErrorCode.NotWritable;
                }

                if (variable.Id.Equals(AccountCreate) && variable.Data.ToString().Length == 0)
                {
                    return ErrorCode.WrongValue;
                }

                return current.TypeCode == variable.Data.TypeCode ? ErrorCode.NoError : ErrorCode.WrongType;
            }
        }

        public void Set(Variable variable)
        {
            lock (_lock)
            {
                _objects[variable.Id] = SecurityLocks.Contains(variable.Id) && NamesAdministrator(((OctetString)variable.Data).GetRaw())
                    ? new OctetString("F")
                    : variable.Data;
                SetJobObject(variable);
            }

            if (variable.Id.Equals(GeneralReset) && ((Integer32)variable.Data).ToInt32() >= 4)
            {
                Restart("prtGeneralReset " + variable.Data);
            }
            else if (variable.Id.Equals(NetworkRestart) && ((Integer32)variable.Data).ToInt32() == 2)
            {
                RestartNetwork("SNMP set");
            }
        }
    }
}
