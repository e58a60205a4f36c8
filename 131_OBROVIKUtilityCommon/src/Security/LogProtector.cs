using System.Security.Cryptography;
using System.Text;

namespace OBROVIK.Utility.Common.Security
{
    /// <summary>
    /// Keeps identifying and secret values out of log text. <see cref="Hash(object)"/> gives a
    /// short keyed hash, equal for equal values, so entries about one device can still be
    /// matched; <see cref="Protect(string)"/> gives the value encrypted for this installation,
    /// readable only with its key.
    /// </summary>
    public static class LogProtector
    {
        private const string ProtectedPrefix = "[protected:";
        private static readonly Lazy<byte[]> HashKey = new Lazy<byte[]>(() => Encoding.UTF8.GetBytes(PasswordProvider.GetPassword("LogHashKey")));

        /// <summary>
        /// Null gives "null"; otherwise the first 12 hex digits of HMAC-SHA256 over the value's
        /// text.
        /// </summary>
        public static string Hash(this object value)
        {
            if (value == null)
            {
                return "null";
            }

            var hash = HMACSHA256.HashData(HashKey.Value, Encoding.UTF8.GetBytes(value.ToString()));

            return Convert.ToHexString(hash, 0, 6).ToLowerInvariant();
        }

        /// <summary>
        /// Null and empty text are returned unchanged.
        /// </summary>
        public static string Protect(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return ProtectedPrefix + EncryptWithRijndaelAlgorithm.Instance.Encrypt(value) + "]";
        }

        public static string Protect(byte[] value)
        {
            if (value == null || value.Length == 0)
            {
                return string.Empty;
            }

            return Protect(Convert.ToHexString(value));
        }
    }
}
