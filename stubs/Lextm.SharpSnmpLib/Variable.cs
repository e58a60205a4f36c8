// Stand-in for Lextm.SharpSnmpLib (not served by NuGet): a variable binding, VarBind of RFC 3416.
using System;
using System.Collections.Generic;
using System.IO;

namespace Lextm.SharpSnmpLib
{
    /// <summary>
    /// One variable binding: an OID and its value (NULL in requests that only name the OID).
    /// </summary>
    public sealed class Variable
    {
        public Variable(ObjectIdentifier id) : this(id, new Null())
        {
        }

        public Variable(uint[] id) : this(new ObjectIdentifier(id))
        {
        }

        public Variable(ObjectIdentifier id, ISnmpData data)
        {
            Id = id ?? throw new ArgumentNullException(nameof(id));
            Data = data ?? throw new ArgumentNullException(nameof(data));
        }

        public ObjectIdentifier Id { get; }

        public ISnmpData Data { get; }

        public override string ToString() => $"Variable: Id: {Id}; Data: {Data}";

        internal byte[] ToBytes()
        {
            using var value = new MemoryStream();
            Data.AppendBytesTo(value);
            return Ber.Constructed(0x30, Id.ToBytes(), value.ToArray());
        }

        internal static byte[] ListToBytes(IList<Variable> variables)
        {
            var items = new byte[variables.Count][];
            for (var i = 0; i < items.Length; i++)
            {
                items[i] = variables[i].ToBytes();
            }

            return Ber.Constructed(0x30, items);
        }

        internal static IList<Variable> ListFrom(byte[] content)
        {
            var list = new List<Variable>();
            foreach (var (tag, item) in Ber.Items(content))
            {
                if (tag != 0x30)
                {
                    throw new SnmpException("variable binding is not a SEQUENCE");
                }

                var parts = Ber.Items(item);
                if (parts.Count != 2 || parts[0].Tag != (byte)SnmpType.ObjectIdentifier)
                {
                    throw new SnmpException("malformed variable binding");
                }

                list.Add(new Variable(new ObjectIdentifier(ObjectIdentifier.DecodeContent(parts[0].Content)), Ber.Decode(parts[1].Tag, parts[1].Content)));
            }

            return list;
        }
    }
}
