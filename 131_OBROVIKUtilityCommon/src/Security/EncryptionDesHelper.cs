using System.Security.Cryptography;
using System.Text;
using VELRITIX.AccessDevice.DeviceController.Core.Security.Protection;

namespace OBROVIK.Utility.Common.Security
{
    /// <summary>
    /// Protects device passwords with Triple DES (CBC, PKCS7) under a key derived from the
    /// installation's "DesHelperPassword" secret; results are upper-case hex. A salted result
    /// carries eight random bytes before the text, so equal passwords give different results;
    /// <see cref="Unprotect"/> reads both forms. Failures throw <see cref="ProtectionException"/>.
    /// </summary>
    public class EncryptionDesHelper
    {
        private const string SecretName = "DesHelperPassword";
        private const byte PlainMarker = 0;
        private const byte SaltedMarker = 1;
        private const int SaltLength = 8;
        private static readonly byte[] KeySalt = Encoding.UTF8.GetBytes("OBROVIK.Utility.Common.Security.Des");
        private static readonly Lazy<byte[]> Key = new Lazy<byte[]>(() => Rfc2898DeriveBytes.Pbkdf2(PasswordProvider.GetPassword(SecretName), KeySalt, 10000, HashAlgorithmName.SHA256, 24));

        /// <param name="forProtection">Whether the helper is made to protect (true) or to
        /// unprotect (false) values; both directions use the same key.</param>
        public EncryptionDesHelper(bool forProtection)
        {
            ForProtection = forProtection;
        }

        public bool ForProtection { get; }

        /// <summary>
        /// Protects a value with a random salt, as passwords read from imported files are stored.
        /// </summary>
        public static string AddSalt(string value)
        {
            return new EncryptionDesHelper(true).Protect(value, true);
        }

        /// <summary>
        /// The protected form of a value; no value (a password a device does not tell, an OAuth2
        /// password of a model without one) stays none, as the user readers hand every one over.
        /// </summary>
        public string Protect(string value, bool addSalt = false)
        {
            if (value == null)
            {
                return null;
            }

            try
            {
                var valueBytes = Encoding.UTF8.GetBytes(value);
                byte[] plain;
                if (addSalt)
                {
                    plain = new[] { SaltedMarker }.Concat(RandomNumberGenerator.GetBytes(SaltLength)).Concat(valueBytes).ToArray();
                }
                else
                {
                    plain = new[] { PlainMarker }.Concat(valueBytes).ToArray();
                }

                using var des = TripleDES.Create();
                des.Key = Key.Value;
                des.GenerateIV();
                var cipher = des.EncryptCbc(plain, des.IV, PaddingMode.PKCS7);

                return Convert.ToHexString(des.IV.Concat(cipher).ToArray());
            }
            catch (Exception ex)
            {
                throw new ProtectionException("Data was not encrypted.", ex);
            }
        }

        public string Unprotect(string value)
        {
            try
            {
                // No value (a user imported without a password) stays none, as Protect leaves it.
                if (string.IsNullOrEmpty(value))
                {
                    return value;
                }

                var data = Convert.FromHexString(value);
                if (data.Length < 16)
                {
                    throw new ArgumentException("Source string is not a protected value");
                }

                using var des = TripleDES.Create();
                des.Key = Key.Value;
                var plain = des.DecryptCbc(data.AsSpan(8), data.AsSpan(0, 8), PaddingMode.PKCS7);

                switch (plain.Length > 0 ? plain[0] : byte.MaxValue)
                {
                    case PlainMarker:
                        return Encoding.UTF8.GetString(plain, 1, plain.Length - 1);
                    case SaltedMarker when plain.Length > SaltLength:
                        return Encoding.UTF8.GetString(plain, 1 + SaltLength, plain.Length - 1 - SaltLength);
                    default:
                        throw new ArgumentException("Source string is not a protected value");
                }
            }
            catch (ProtectionException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new ProtectionException("Data was not decrypted.", ex);
            }
        }
    }
}
