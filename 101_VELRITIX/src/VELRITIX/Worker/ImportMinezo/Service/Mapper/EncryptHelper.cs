/*
 * Moves encrypted values from the source database into this system's encryption. Each value is
 * Base64-decoded and DES-decrypted with a passphrase from PasswordProvider. For the ReEncrypt
 * methods it is then encrypted again with the EncryptWithRijndaelAlgorithm instance. The static
 * constructor loads the passphrase and encryptor once, and every call shares them. Every
 * non-private path returns an empty string for null or empty input. On any exception it logs and
 * returns the input unchanged, so callers never see an exception but may receive text that is
 * still encrypted.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using Org.BouncyCastle.Security;
using SqlImport;
using System.Text;

namespace VELRITIX.Worker.ImportMinezo.Service.Mapper
{
    /// <summary>
    /// Helper class for re-encrypting and decrypting values.
    /// </summary>
    public static class EncryptHelper
    {
        private static string passPhrase;
        private static IEncryption encrypt;

        /// <summary>
        /// Runs once before first use. If getting the password throws, the type fails to initialise
        /// and every later call throws as well.
        /// </summary>
        static EncryptHelper()
        {
            encrypt = EncryptWithRijndaelAlgorithm.Instance;
            passPhrase = PasswordProvider.GetPassword("NetViewerPassword");
        }

        internal static string ReEncryptRecordField(InsertStatement dataReader, string columnName, ILogger logger)
        {
            return ReEncryptField(dataReader.GetNullableValue<string>(columnName), logger);
        }

        internal static string ReEncryptRecordDoubleField(InsertStatement dataReader, string columnName, ILogger logger)
        {
            return ReEncryptDouble(dataReader.GetNullableValue<string>(columnName), logger);
        }

        internal static string ReEncryptField(string encryptedValue, ILogger logger)
        {
            if (string.IsNullOrEmpty(encryptedValue))
                return string.Empty;

            try
            {
                string decryptedValueNode10 = Decrypt(encryptedValue);
                return encrypt.Encrypt(decryptedValueNode10);
            }
            catch (Exception ex)
            {
                logger.LogError("ReEncrypt error encryptedValue={0}, ex={1}", encryptedValue, ex);
                return encryptedValue;
            }
        }

        private static string ReEncryptDouble(string encryptedValue, ILogger logger)
        {
            if (string.IsNullOrEmpty(encryptedValue))
                return string.Empty;

            try
            {
                // For columns encrypted twice with the same key, both layers are removed before
                // the value is encrypted once.
                string decryptedValueNode10 = Decrypt(Decrypt(encryptedValue));
                return encrypt.Encrypt(decryptedValueNode10);
            }
            catch (Exception ex)
            {
                logger.LogError("ReEncryptDouble error encryptedValue={0}, ex={1}", encryptedValue, ex);
                return encryptedValue;
            }
        }

        internal static string DecryptField(string encryptedValue, ILogger logger)
        {
            if (string.IsNullOrEmpty(encryptedValue))
                return string.Empty;

            try
            {
                return Decrypt(encryptedValue);
            }
            catch (Exception ex)
            {
                logger.LogError("Decrypt error encryptedValue={0}, ex={1}", encryptedValue, ex);
                return encryptedValue;
            }
        }

        /// <summary>
        /// The passphrase's UTF-8 bytes serve as the DES key directly, with no key derivation, and
        /// the plaintext is read back as UTF-8.
        /// </summary>
        private static string Decrypt(string encryptedValue)
        {
            Encoding enc = Encoding.UTF8;
            byte[] passphraseBytes = enc.GetBytes(passPhrase);
            byte[] encryptedValueBytes = Convert.FromBase64String(encryptedValue);
            var decryptedValueBytes = RunBouncyCastle(false, passphraseBytes, encryptedValueBytes, "DES");
            return enc.GetString(decryptedValueBytes);
        }

        /// <summary>
        /// CipherUtilities resolves the algorithm name to a cipher. Passing false for forEncrytion
        /// makes it decrypt, which is how Decrypt always calls it.
        /// </summary>
        private static byte[] RunBouncyCastle(bool forEncrytion, byte[] passphraseBytes, byte[] bytes, string type)
        {
            //Init cipher
            var cipher = CipherUtilities.GetCipher(type);
            var key = ParameterUtilities.CreateKeyParameter(type, passphraseBytes);
            cipher.Init(forEncrytion, key);

            return cipher.DoFinal(bytes);
        }
    }
}
