// Stand-in for Lextm.SharpSnmpLib (not served by NuGet): decoding of received SNMP messages (v1, v2c, v3 with USM).
using System;
using System.Collections.Generic;
using System.Linq;
using Lextm.SharpSnmpLib.Security;

namespace Lextm.SharpSnmpLib.Messaging
{
    /// <summary>
    /// Decodes the SNMP messages in a datagram. v3 messages are decrypted and their digest checked with the
    /// user's provider from the registry; an encrypted message of an unknown user cannot be read.
    /// </summary>
    public static class MessageFactory
    {
        public static IList<ISnmpMessage> ParseMessages(byte[] buffer, UserRegistry registry)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException(nameof(buffer));
            }

            var list = new List<ISnmpMessage>();
            var offset = 0;
            while (offset < buffer.Length)
            {
                var start = offset;
                var content = Ber.Expect(buffer, ref offset, 0x30);
                var bytes = new byte[offset - start];
                Buffer.BlockCopy(buffer, start, bytes, 0, bytes.Length);
                list.Add(Parse(content, bytes, registry));
            }

            return list;
        }

        private static ISnmpMessage Parse(byte[] content, byte[] whole, UserRegistry registry)
        {
            var items = Ber.Items(content);
            if (items.Count < 3 || items[0].Tag != 0x02)
            {
                throw new SnmpException("not an SNMP message");
            }

            var version = (VersionCode)(int)Ber.ReadSigned(items[0].Content);
            if (version != VersionCode.V3)
            {
                if (items.Count != 3 || items[1].Tag != 0x04)
                {
                    throw new SnmpException("malformed community message");
                }

                var pdu = PduBase.Decode(items[2].Tag, items[2].Content);
                return Create(pdu.TypeCode, version, Header.Empty, SecurityParameters.Create(new OctetString(items[1].Content)), new Scope(pdu), null, whole);
            }

            if (items.Count != 4 || items[1].Tag != 0x30 || items[2].Tag != 0x04)
            {
                throw new SnmpException("malformed SNMPv3 message");
            }

            var global = Ber.Items(items[1].Content);
            if (global.Count != 4 || global[2].Content.Length != 1)
            {
                throw new SnmpException("malformed SNMPv3 header");
            }

            var levels = (Levels)global[2].Content[0];
            var header = new Header(new Integer32((int)Ber.ReadSigned(global[0].Content)), new Integer32((int)Ber.ReadSigned(global[1].Content)), levels);
            header.SecurityModel = new Integer32((int)Ber.ReadSigned(global[3].Content));

            var inner = 0;
            var usm = Ber.Items(Ber.Expect(items[2].Content, ref inner, 0x30));
            if (usm.Count != 6)
            {
                throw new SnmpException("malformed USM security parameters");
            }

            var parameters = new SecurityParameters(
                new OctetString(usm[0].Content),
                new Integer32((int)Ber.ReadSigned(usm[1].Content)),
                new Integer32((int)Ber.ReadSigned(usm[2].Content)),
                new OctetString(usm[3].Content),
                new OctetString(usm[4].Content),
                new OctetString(usm[5].Content));

            var privacy = registry?.Find(parameters.UserName);
            if ((levels & Levels.Authentication) != 0 && privacy != null)
            {
                CheckDigest(whole, parameters, privacy.AuthenticationProvider);
            }

            byte[] scopedBytes;
            if ((levels & Levels.Privacy) != 0)
            {
                if (privacy == null || !privacy.IsEncrypting)
                {
                    throw new SnmpException($"cannot decrypt a message of user '{parameters.UserName}': no privacy settings for it");
                }

                if (items[3].Tag != 0x04)
                {
                    throw new SnmpException("encrypted PDU is not an OCTET STRING");
                }

                scopedBytes = privacy.Decrypt(items[3].Content, parameters.EngineId, parameters.EngineBoots.ToInt32(), parameters.EngineTime.ToInt32(), parameters.PrivacyParameters.GetRaw());
            }
            else
            {
                scopedBytes = Ber.Tlv(items[3].Tag, items[3].Content);
            }

            var at = 0;
            var scopedItems = Ber.Items(Ber.Expect(scopedBytes, ref at, 0x30));
            if (scopedItems.Count != 3)
            {
                throw new SnmpException("malformed scoped PDU");
            }

            var scopedPdu = PduBase.Decode(scopedItems[2].Tag, scopedItems[2].Content);
            var scope = new Scope(new OctetString(scopedItems[0].Content), new OctetString(scopedItems[1].Content), scopedPdu);
            return Create(scopedPdu.TypeCode, version, header, parameters, scope, privacy, whole);
        }

        /// <summary>RFC 3414 3.2 step 6: the digest over the message with zeros in its place must match.</summary>
        private static void CheckDigest(byte[] whole, SecurityParameters parameters, IAuthenticationProvider auth)
        {
            var digest = parameters.AuthenticationParameters.GetRaw();
            if (digest.Length != auth.DigestLength || digest.Length == 0)
            {
                throw new SnmpException("wrong digest length");
            }

            var position = IndexOf(whole, digest);
            if (position < 0)
            {
                throw new SnmpException("digest not found");
            }

            var copy = (byte[])whole.Clone();
            Array.Clear(copy, position, digest.Length);
            var expected = auth.ComputeHash(copy, parameters.EngineId).GetRaw();
            if (!expected.SequenceEqual(digest))
            {
                throw new SnmpException("wrong digest: the message was not authenticated with this user's key");
            }
        }

        private static int IndexOf(byte[] haystack, byte[] needle)
        {
            for (var i = 0; i + needle.Length <= haystack.Length; i++)
            {
                var j = 0;
                while (j < needle.Length && haystack[i + j] == needle[j])
                {
                    j++;
                }

                if (j == needle.Length)
                {
                    return i;
                }
            }

            return -1;
        }

        private static ISnmpMessage Create(SnmpType type, VersionCode version, Header header, SecurityParameters parameters, Scope scope, IPrivacyProvider privacy, byte[] whole)
        {
            SnmpMessageBase message = type switch
            {
                SnmpType.GetRequestPdu => new GetRequestMessage(),
                SnmpType.GetNextRequestPdu => new GetNextRequestMessage(),
                SnmpType.SetRequestPdu => new SetRequestMessage(),
                SnmpType.GetBulkRequestPdu => new GetBulkRequestMessage(),
                SnmpType.ResponsePdu => new ResponseMessage(),
                SnmpType.ReportPdu => new ReportMessage(),
                SnmpType.TrapV1Pdu => new TrapV1Message(),
                SnmpType.TrapV2Pdu => new TrapV2Message(),
                SnmpType.InformRequestPdu => new InformRequestMessage(),
                _ => throw new SnmpException($"unsupported PDU type {type}"),
            };
            message.SetParsed(version, header, parameters, scope, privacy, whole);
            return message;
        }
    }
}
