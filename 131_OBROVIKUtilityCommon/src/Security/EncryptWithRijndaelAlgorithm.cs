/*
 * Encrypts and decrypts strings with AES-256 in CBC mode through one shared instance. The key is
 * derived once, on first use, from the named secret that PasswordProvider supplies. Each cipher
 * text is the base64 of a 16-byte random IV followed by the encrypted bytes.
 */
using System.Security.Cryptography;
using System.Text;
using OBROVIK.Utility.Common.Security.Abstract;

namespace OBROVIK.Utility.Common.Security
{
    /// <summary>
    /// AES (Rijndael with 128-bit blocks) in CBC mode with PKCS7 padding. The key is derived from
    /// the installation's "RijndaelPassword" secret; each result carries its own random IV in
    /// front of the cipher text, all base64 encoded.
    /// </summary>
    public sealed class EncryptWithRijndaelAlgorithm : IEncryption
    {
        private const string SecretName = "RijndaelPassword";
        /// <summary>
        /// The salt is fixed, so two installations that hold the same secret derive the same key
        /// and can read each other's values.
        /// </summary>
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("OBROVIK.Utility.Common.Security.Rijndael");
        /// <summary>
        /// The default Lazy mode builds the single instance only once, even when threads race for
        /// it.
        /// </summary>
        private static readonly Lazy<EncryptWithRijndaelAlgorithm> LazyInstance = new Lazy<EncryptWithRijndaelAlgorithm>(() => new EncryptWithRijndaelAlgorithm());

        private readonly Lazy<byte[]> _key;

        private EncryptWithRijndaelAlgorithm()
        {
            // PBKDF2 with SHA-256 and 10000 iterations gives 32 bytes, which is an AES-256 key;
            // the secret is only read when the first Encrypt or Decrypt runs.
            _key = new Lazy<byte[]>(() => Rfc2898DeriveBytes.Pbkdf2(PasswordProvider.GetPassword(SecretName), Salt, 10000, HashAlgorithmName.SHA256, 32));
        }

        public static EncryptWithRijndaelAlgorithm Instance => LazyInstance.Value;

        public string Encrypt(string plainText)
        {
            if (plainText == null)
            {
                return null;
            }

            using var aes = Aes.Create();
            aes.Key = _key.Value;
            // A fresh IV on every call means the same text encrypts to a different result each
            // time.
            aes.GenerateIV();
            var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV, PaddingMode.PKCS7);

            // The layout is IV (16 bytes) then cipher text; Decrypt splits it at byte 16.
            return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
        }

        public string Decrypt(string cipherText)
        {
            if (cipherText == null)
            {
                return null;
            }

            // An empty input returns an empty string without decryption, although Encrypt("")
            // itself yields a non-empty value.
            if (cipherText.Length == 0)
            {
                return string.Empty;
            }

            // Text that is not base64 throws a FormatException here.
            var data = Convert.FromBase64String(cipherText);
            // PKCS7 padding always adds at least one 16-byte block, so a real value is never
            // shorter than 16 IV bytes plus 16 cipher bytes.
            if (data.Length < 32)
            {
                throw new CryptographicException("The text is not an encrypted value");
            }

            using var aes = Aes.Create();
            aes.Key = _key.Value;
            var plain = aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16), PaddingMode.PKCS7);

            return Encoding.UTF8.GetString(plain);
        }
    }
}
