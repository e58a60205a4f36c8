// Stand-in for Lextm.SharpSnmpLib (not served by NuGet): the User-based Security Model of RFC 3414 (keys, HMAC digests, DES), RFC 7860 (HMAC-SHA-2) and RFC 3826 (AES).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;

namespace Lextm.SharpSnmpLib.Security
{
    /// <summary>
    /// An authentication protocol: localizes the user's key and computes the truncated HMAC of a message.
    /// </summary>
    public interface IAuthenticationProvider
    {
        /// <summary>Length of msgAuthenticationParameters (0 for no authentication).</summary>
        int DigestLength { get; }

        /// <summary>The zeros that stand in msgAuthenticationParameters while the digest is computed.</summary>
        OctetString CleanDigest { get; }

        /// <summary>Password-to-key and localization of RFC 3414 A.2.</summary>
        byte[] PasswordToKey(byte[] password, byte[] engineId);

        /// <summary>The truncated HMAC over the whole message, keyed with the user's localized key.</summary>
        OctetString ComputeHash(byte[] wholeMessage, OctetString engineId);
    }

    /// <summary>
    /// A privacy protocol with the authentication protocol it goes with.
    /// </summary>
    public interface IPrivacyProvider
    {
        IAuthenticationProvider AuthenticationProvider { get; }

        /// <summary>Encrypts the encoded scoped PDU; privacyParameters receives msgPrivacyParameters (the salt).</summary>
        byte[] Encrypt(byte[] scopedPdu, OctetString engineId, int engineBoots, int engineTime, out byte[] privacyParameters);

        byte[] Decrypt(byte[] encrypted, OctetString engineId, int engineBoots, int engineTime, byte[] privacyParameters);

        /// <summary>Whether this provider encrypts (false for no privacy).</summary>
        bool IsEncrypting { get; }
    }

    /// <summary>No authentication (noAuth).</summary>
    public sealed class DefaultAuthenticationProvider : IAuthenticationProvider
    {
        public static readonly DefaultAuthenticationProvider Instance = new DefaultAuthenticationProvider();

        private DefaultAuthenticationProvider()
        {
        }

        public int DigestLength => 0;

        public OctetString CleanDigest => OctetString.Empty;

        public byte[] PasswordToKey(byte[] password, byte[] engineId) => Array.Empty<byte>();

        public OctetString ComputeHash(byte[] wholeMessage, OctetString engineId) => OctetString.Empty;
    }

    /// <summary>
    /// HMAC authentication with one hash function: the key comes from the password by RFC 3414 A.2.
    /// </summary>
    public abstract class HashAuthenticationProviderBase : IAuthenticationProvider
    {
        private readonly byte[] _password;
        private readonly Dictionary<string, byte[]> _localizedKeys = new Dictionary<string, byte[]>();

        protected HashAuthenticationProviderBase(OctetString phrase)
        {
            _password = (phrase ?? throw new ArgumentNullException(nameof(phrase))).GetRaw();
        }

        public abstract int DigestLength { get; }

        public OctetString CleanDigest => new OctetString(new byte[DigestLength]);

        protected abstract HashAlgorithm CreateHash();

        protected abstract HMAC CreateHmac(byte[] key);

        public byte[] PasswordToKey(byte[] password, byte[] engineId)
        {
            if (password.Length == 0)
            {
                throw new ArgumentException("an SNMPv3 password may not be empty", nameof(password));
            }

            using var hash = CreateHash();
            // Ku: the hash of 1 048 576 octets made of the password repeated (RFC 3414 A.2.1).
            var block = new byte[64];
            var index = 0;
            for (var count = 0; count < 1048576; count += 64)
            {
                for (var i = 0; i < 64; i++)
                {
                    block[i] = password[index++ % password.Length];
                }

                hash.TransformBlock(block, 0, 64, null, 0);
            }

            hash.TransformFinalBlock(Array.Empty<byte>(), 0, 0);
            var ku = hash.Hash;

            // Kul = H(Ku || engineID || Ku).
            using var local = CreateHash();
            var buffer = new byte[ku.Length * 2 + engineId.Length];
            Buffer.BlockCopy(ku, 0, buffer, 0, ku.Length);
            Buffer.BlockCopy(engineId, 0, buffer, ku.Length, engineId.Length);
            Buffer.BlockCopy(ku, 0, buffer, ku.Length + engineId.Length, ku.Length);
            return local.ComputeHash(buffer);
        }

        internal byte[] LocalizedKey(byte[] password, OctetString engineId)
        {
            var id = engineId?.GetRaw() ?? Array.Empty<byte>();
            var cacheKey = Convert.ToHexString(password) + "/" + Convert.ToHexString(id);
            lock (_localizedKeys)
            {
                if (!_localizedKeys.TryGetValue(cacheKey, out var key))
                {
                    key = PasswordToKey(password, id);
                    _localizedKeys[cacheKey] = key;
                }

                return key;
            }
        }

        public OctetString ComputeHash(byte[] wholeMessage, OctetString engineId)
        {
            using var hmac = CreateHmac(LocalizedKey(_password, engineId));
            var full = hmac.ComputeHash(wholeMessage);
            var digest = new byte[DigestLength];
            Buffer.BlockCopy(full, 0, digest, 0, DigestLength);
            return new OctetString(digest);
        }

        internal byte[] Hash(byte[] data)
        {
            using var hash = CreateHash();
            return hash.ComputeHash(data);
        }
    }

    /// <summary>usmHMACMD5AuthProtocol (RFC 3414): HMAC-MD5-96.</summary>
    public sealed class MD5AuthenticationProvider : HashAuthenticationProviderBase
    {
        public MD5AuthenticationProvider(OctetString phrase) : base(phrase)
        {
        }

        public override int DigestLength => 12;

        protected override HashAlgorithm CreateHash() => MD5.Create();

        protected override HMAC CreateHmac(byte[] key) => new HMACMD5(key);
    }

    /// <summary>usmHMACSHAAuthProtocol (RFC 3414): HMAC-SHA-96.</summary>
    public sealed class SHA1AuthenticationProvider : HashAuthenticationProviderBase
    {
        public SHA1AuthenticationProvider(OctetString phrase) : base(phrase)
        {
        }

        public override int DigestLength => 12;

        protected override HashAlgorithm CreateHash() => SHA1.Create();

        protected override HMAC CreateHmac(byte[] key) => new HMACSHA1(key);
    }

    /// <summary>usmHMAC128SHA224AuthProtocol (RFC 7860).</summary>
    public sealed class SHA224AuthenticationProvider : HashAuthenticationProviderBase
    {
        public SHA224AuthenticationProvider(OctetString phrase) : base(phrase)
        {
        }

        public override int DigestLength => 16;

        protected override HashAlgorithm CreateHash() =>
            throw new NotSupportedException("SHA-224 is not offered by .NET; SNMPv3 with HMAC-SHA-224 is not supported by this stand-in");

        protected override HMAC CreateHmac(byte[] key) =>
            throw new NotSupportedException("SHA-224 is not offered by .NET; SNMPv3 with HMAC-SHA-224 is not supported by this stand-in");
    }

    /// <summary>usmHMAC192SHA256AuthProtocol (RFC 7860).</summary>
    public sealed class SHA256AuthenticationProvider : HashAuthenticationProviderBase
    {
        public SHA256AuthenticationProvider(OctetString phrase) : base(phrase)
        {
        }

        public override int DigestLength => 24;

        protected override HashAlgorithm CreateHash() => SHA256.Create();

        protected override HMAC CreateHmac(byte[] key) => new HMACSHA256(key);
    }

    /// <summary>usmHMAC256SHA384AuthProtocol (RFC 7860).</summary>
    public sealed class SHA384AuthenticationProvider : HashAuthenticationProviderBase
    {
        public SHA384AuthenticationProvider(OctetString phrase) : base(phrase)
        {
        }

        public override int DigestLength => 32;

        protected override HashAlgorithm CreateHash() => SHA384.Create();

        protected override HMAC CreateHmac(byte[] key) => new HMACSHA384(key);
    }

    /// <summary>usmHMAC384SHA512AuthProtocol (RFC 7860).</summary>
    public sealed class SHA512AuthenticationProvider : HashAuthenticationProviderBase
    {
        public SHA512AuthenticationProvider(OctetString phrase) : base(phrase)
        {
        }

        public override int DigestLength => 48;

        protected override HashAlgorithm CreateHash() => SHA512.Create();

        protected override HMAC CreateHmac(byte[] key) => new HMACSHA512(key);
    }

    /// <summary>No privacy (noPriv), with the given authentication.</summary>
    public sealed class DefaultPrivacyProvider : IPrivacyProvider
    {
        /// <summary>noAuthNoPriv.</summary>
        public static readonly DefaultPrivacyProvider DefaultPair = new DefaultPrivacyProvider(DefaultAuthenticationProvider.Instance);

        public DefaultPrivacyProvider(IAuthenticationProvider auth)
        {
            AuthenticationProvider = auth ?? throw new ArgumentNullException(nameof(auth));
        }

        public IAuthenticationProvider AuthenticationProvider { get; }

        public bool IsEncrypting => false;

        public byte[] Encrypt(byte[] scopedPdu, OctetString engineId, int engineBoots, int engineTime, out byte[] privacyParameters)
        {
            privacyParameters = Array.Empty<byte>();
            return scopedPdu;
        }

        public byte[] Decrypt(byte[] encrypted, OctetString engineId, int engineBoots, int engineTime, byte[] privacyParameters) => encrypted;
    }

    /// <summary>
    /// Base of the encrypting providers: the privacy key is localized from the privacy password with the
    /// authentication protocol's hash (RFC 3414 2.6); a local counter makes each salt new.
    /// </summary>
    public abstract class PrivacyProviderBase : IPrivacyProvider
    {
        private static long _salt = RandomNumberGenerator.GetInt32(int.MaxValue);
        private readonly byte[] _phrase;

        protected PrivacyProviderBase(OctetString phrase, IAuthenticationProvider auth)
        {
            _phrase = (phrase ?? throw new ArgumentNullException(nameof(phrase))).GetRaw();
            AuthenticationProvider = auth ?? throw new ArgumentNullException(nameof(auth));
            if (auth is not HashAuthenticationProviderBase)
            {
                throw new ArgumentException("privacy needs authentication", nameof(auth));
            }
        }

        public IAuthenticationProvider AuthenticationProvider { get; }

        public bool IsEncrypting => true;

        protected static long NextSalt() => Interlocked.Increment(ref _salt);

        protected byte[] PrivacyKey(OctetString engineId, int length)
        {
            var auth = (HashAuthenticationProviderBase)AuthenticationProvider;
            var key = auth.LocalizedKey(_phrase, engineId);
            // Keys longer than the hash (AES-192/256 with a short hash) are extended by hashing the key
            // so far and appending the result.
            while (key.Length < length)
            {
                var more = auth.Hash(key);
                var longer = new byte[key.Length + more.Length];
                Buffer.BlockCopy(key, 0, longer, 0, key.Length);
                Buffer.BlockCopy(more, 0, longer, key.Length, more.Length);
                key = longer;
            }

            var result = new byte[length];
            Buffer.BlockCopy(key, 0, result, 0, length);
            return result;
        }

        public abstract byte[] Encrypt(byte[] scopedPdu, OctetString engineId, int engineBoots, int engineTime, out byte[] privacyParameters);

        public abstract byte[] Decrypt(byte[] encrypted, OctetString engineId, int engineBoots, int engineTime, byte[] privacyParameters);

        protected static void WriteInt32(byte[] buffer, int offset, long value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }
    }

    /// <summary>usmDESPrivProtocol (RFC 3414 8.1.1): DES-CBC, IV = pre-IV XOR salt.</summary>
    public sealed class DESPrivacyProvider : PrivacyProviderBase
    {
        public DESPrivacyProvider(OctetString phrase, IAuthenticationProvider auth) : base(phrase, auth)
        {
        }

        public override byte[] Encrypt(byte[] scopedPdu, OctetString engineId, int engineBoots, int engineTime, out byte[] privacyParameters)
        {
            var salt = new byte[8];
            WriteInt32(salt, 0, engineBoots);
            WriteInt32(salt, 4, NextSalt());
            privacyParameters = salt;

            var padded = new byte[(scopedPdu.Length + 7) / 8 * 8];
            Buffer.BlockCopy(scopedPdu, 0, padded, 0, scopedPdu.Length);
            using var des = CreateDes(engineId, salt, out var iv);
            return des.EncryptCbc(padded, iv, PaddingMode.None);
        }

        public override byte[] Decrypt(byte[] encrypted, OctetString engineId, int engineBoots, int engineTime, byte[] privacyParameters)
        {
            if (privacyParameters.Length != 8 || encrypted.Length % 8 != 0)
            {
                throw new SnmpException("DES: wrong salt or data length");
            }

            using var des = CreateDes(engineId, privacyParameters, out var iv);
            return des.DecryptCbc(encrypted, iv, PaddingMode.None);
        }

        private DES CreateDes(OctetString engineId, byte[] salt, out byte[] iv)
        {
            var key = PrivacyKey(engineId, 16);
            var des = DES.Create();
            var desKey = new byte[8];
            Buffer.BlockCopy(key, 0, desKey, 0, 8);
            des.Key = desKey;
            iv = new byte[8];
            for (var i = 0; i < 8; i++)
            {
                iv[i] = (byte)(key[8 + i] ^ salt[i]);
            }

            return des;
        }
    }

    /// <summary>
    /// usmAesCfb128Protocol (RFC 3826) and its 192/256-bit variants: AES in CFB-128,
    /// IV = engine boots || engine time || 64-bit salt.
    /// </summary>
    public abstract class AESPrivacyProviderBase : PrivacyProviderBase
    {
        private readonly int _keyBytes;

        protected AESPrivacyProviderBase(int keyBytes, OctetString phrase, IAuthenticationProvider auth) : base(phrase, auth)
        {
            _keyBytes = keyBytes;
        }

        public static bool IsSupported => true;

        public override byte[] Encrypt(byte[] scopedPdu, OctetString engineId, int engineBoots, int engineTime, out byte[] privacyParameters)
        {
            var salt = new byte[8];
            var value = NextSalt();
            WriteInt32(salt, 0, value >> 32);
            WriteInt32(salt, 4, value);
            privacyParameters = salt;
            using var aes = CreateAes(engineId);
            return Cfb(scopedPdu, data => aes.EncryptCfb(data, Iv(engineBoots, engineTime, salt), PaddingMode.None, 128));
        }

        public override byte[] Decrypt(byte[] encrypted, OctetString engineId, int engineBoots, int engineTime, byte[] privacyParameters)
        {
            if (privacyParameters.Length != 8)
            {
                throw new SnmpException("AES: wrong salt length");
            }

            using var aes = CreateAes(engineId);
            return Cfb(encrypted, data => aes.DecryptCfb(data, Iv(engineBoots, engineTime, privacyParameters), PaddingMode.None, 128));
        }

        /// <summary>
        /// CFB is a stream mode: the data is zero-filled to whole blocks for the cipher call and the
        /// result cut back to the data's length, so no padding goes on the wire (RFC 3826 3.1.3).
        /// </summary>
        private static byte[] Cfb(byte[] data, Func<byte[], byte[]> transform)
        {
            var whole = new byte[(data.Length + 15) / 16 * 16];
            Buffer.BlockCopy(data, 0, whole, 0, data.Length);
            var result = transform(whole);
            Array.Resize(ref result, data.Length);
            return result;
        }

        private Aes CreateAes(OctetString engineId)
        {
            var aes = Aes.Create();
            aes.Key = PrivacyKey(engineId, _keyBytes);
            return aes;
        }

        private static byte[] Iv(int engineBoots, int engineTime, byte[] salt)
        {
            var iv = new byte[16];
            WriteInt32(iv, 0, engineBoots);
            WriteInt32(iv, 4, engineTime);
            Buffer.BlockCopy(salt, 0, iv, 8, 8);
            return iv;
        }
    }

    public sealed class AESPrivacyProvider : AESPrivacyProviderBase
    {
        public AESPrivacyProvider(OctetString phrase, IAuthenticationProvider auth) : base(16, phrase, auth)
        {
        }
    }

    public sealed class AES192PrivacyProvider : AESPrivacyProviderBase
    {
        public AES192PrivacyProvider(OctetString phrase, IAuthenticationProvider auth) : base(24, phrase, auth)
        {
        }
    }

    public sealed class AES256PrivacyProvider : AESPrivacyProviderBase
    {
        public AES256PrivacyProvider(OctetString phrase, IAuthenticationProvider auth) : base(32, phrase, auth)
        {
        }
    }

    /// <summary>
    /// The SNMPv3 users known to a receiver: user name to privacy provider (which holds the authentication).
    /// </summary>
    public sealed class UserRegistry
    {
        private readonly Dictionary<string, IPrivacyProvider> _users = new Dictionary<string, IPrivacyProvider>();

        public UserRegistry Add(OctetString userName, IPrivacyProvider provider)
        {
            lock (_users)
            {
                _users[Convert.ToHexString(userName.GetRaw())] = provider ?? throw new ArgumentNullException(nameof(provider));
            }

            return this;
        }

        public IPrivacyProvider Find(OctetString userName)
        {
            lock (_users)
            {
                return _users.TryGetValue(Convert.ToHexString(userName.GetRaw()), out var provider) ? provider : null;
            }
        }

        public int Count
        {
            get
            {
                lock (_users)
                {
                    return _users.Count;
                }
            }
        }
    }
}
