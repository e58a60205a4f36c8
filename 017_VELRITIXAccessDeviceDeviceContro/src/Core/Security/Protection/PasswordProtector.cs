/*
 * Encrypts and decrypts strings with TripleDES in CBC mode, deriving both the key and the IV from
 * a password through Rfc2898DeriveBytes. Ciphertext travels as uppercase hex with no separators.
 * Unprotect parses that hex back, skipping any non-hex characters, before it decrypts. The
 * single-argument overloads use a password looked up by name in the constructor, with a 192-bit
 * key and a 64-bit block. Any failure, including bad input, reaches the caller as a
 * ProtectionException wrapping the original error.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using OBROVIK.Utility.Common.Security;

namespace VELRITIX.AccessDevice.DeviceController.Core.Security.Protection
{
    /// <summary>
    /// Defines necessary description of how to protect protected data
    /// and provides methods to protect, unprotect and  encrypt data.
    /// </summary>
    public class PasswordProtector : IPasswordProtector
    {
        #region private field
        private static SymmetricAlgorithm algorithm = TripleDES.Create();

        /// <summary>
        /// Read once at construction, so a changed stored password only takes effect in a new
        /// instance.
        /// </summary>
        private readonly string serverPassword;
        /// <summary>
        /// This is the salt for key derivation. Changing these bytes changes every derived key, so
        /// earlier ciphertext would no longer decrypt.
        /// </summary>
        private readonly byte[] salt = Encoding.UTF8.GetBytes(@"JALROVIK CALDAZA Corporation");
        /// <summary>
        /// These bytes are not the IV itself. They are the salt for a second derivation from the
        /// same password, and that derivation produces the IV.
        /// </summary>
        private readonly byte[] iv = Encoding.UTF8.GetBytes(@"Copyright © 2009 JALROVIK CALDAZA Corporation");
        /// <summary>
        /// 192 bits gives keylen &gt;&gt; 3 = 24 key bytes, the three-key TripleDES size.
        /// </summary>
        private readonly int keylenght = 192;
        /// <summary>
        /// 64 bits gives blockSize &gt;&gt; 3 = 8 IV bytes, which is the TripleDES block size.
        /// </summary>
        private readonly int blockSize = 64;
        #endregion

        #region public methods

        /// <summary>
        /// Initialization
        /// </summary>
        public PasswordProtector()
        {
            // PasswordProvider must be able to supply this named password, or construction fails.
            // ProtectionService builds this class inside its own constructor.
            serverPassword = PasswordProvider.GetPassword("NetViewerPassword");
        }
        
        /// <summary>
        /// Protects the data
        /// </summary>
        public string Protect(string source)
        {
            return Protect(source, serverPassword, keylenght, blockSize);           
        }

        /// <summary>
        /// Protects the data
        /// </summary>
        public string Protect(string source, string pwd, int keylen, int blockSize)
        {
            try
            {
                // A new algorithm object per call keeps each call's key and IV separate. This
                // local hides the static field.
                var algorithm = TripleDES.Create();

                using (var pdb = new Rfc2898DeriveBytes(pwd, salt))
                {
                    // KeySize is set before Key, and the key bytes must match it: keylen 192 gives
                    // 24 bytes.
                    algorithm.KeySize = keylen;
                    //Key
                    algorithm.Key = pdb.GetBytes(keylen >> 3);
                    //CBC
                    algorithm.Mode = CipherMode.CBC;
                    // BlockSize is set before the IV, whose length blockSize >> 3 must match it.
                    algorithm.BlockSize = blockSize;
                    //IV
                    algorithm.IV = new Rfc2898DeriveBytes(pwd, iv).GetBytes(blockSize >> 3);
                }
                using (ICryptoTransform desencrypt = algorithm.CreateEncryptor())
                {
                    byte[] encryptstring = Encoding.UTF8.GetBytes(source);
                    // UTF-8 input is padded to whole 8-byte blocks (PKCS7 by default). For
                    // example, 5 bytes become one block and 16 hex characters, while 8 bytes
                    // become two blocks because a full padding block is added.
                    byte[] resultArray1 = desencrypt.TransformFinalBlock(encryptstring, 0, encryptstring.Length);
                    algorithm.Dispose();
                    return BitConverter.ToString(resultArray1).Replace("-", String.Empty);
                }

            }
            catch (Exception ex)
            {
                // Every exception type is wrapped here, not only cryptographic ones.
                throw new ProtectionException("Data was not encrypted. ", ex);
            }
        }

        /// <summary>
        /// Unprotects the data
        /// </summary>
        public string Unprotect(string source)
        {
            return Unprotect(source, serverPassword, keylenght, blockSize);
        }

        /// <summary>
        /// Unprotects the data
        /// </summary>
        public string Unprotect(string source, string pwd, int keylen, int blockSize)
        {
            try
            {
                // A null or empty source is rejected here and, through the catch below, reaches
                // the caller as a ProtectionException.
                if (string.IsNullOrEmpty(source))
                    throw new Exception("Source string cannot be null or empty");

                var algorithm = TripleDES.Create();

                using (var pdb = new Rfc2898DeriveBytes(pwd, salt))
                {                  
                    algorithm.KeySize = keylen;
                    algorithm.BlockSize = blockSize;

                    algorithm.Key =  pdb.GetBytes(keylen >> 3);
                    algorithm.Mode = CipherMode.CBC;
                    algorithm.IV = new Rfc2898DeriveBytes(pwd, iv).GetBytes(blockSize >> 3);
                }
                using (ICryptoTransform desdecrypt = algorithm.CreateDecryptor())
                {
                    int tmp;
                    byte[] source1 = FromHex(source, out tmp);
                    // source1 supplies the length for a second, identical parse, so the whole
                    // parsed array is decrypted.
                    byte[] resultArray = desdecrypt.TransformFinalBlock(FromHex(source, out tmp), 0, source1.Length);
                    algorithm.Dispose();
                    // Decoded as UTF-8 to match Protect. A wrong password or altered hex generally
                    // fails at padding removal and surfaces as a ProtectionException.
                    return Encoding.UTF8.GetString(resultArray);
                }
            }
            catch (Exception ex)
            {
                throw new ProtectionException("Data was not decrypted.", ex);
            }
        }
        #endregion

        #region private method
        /// <summary>
        /// Convert hex string to byte
        /// </summary>
        private byte FromHex(string hex)
        {
            // Accepts only one or two characters, so each call yields one byte, for example "7F"
            // gives 127.
            if (hex.Length > 2 || hex.Length <= 0)
                throw new ArgumentException("hex must be 1 or 2 characters in length");
            return byte.Parse(hex, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Gets a byte array from a passed hex string.
        /// </summary>
        /// <param name="hexstring">The string containing the hex values.</param>
        /// <param name="found">The number of invalid characters encountered in the string.</param>
        /// <returns>Returns null if no valid hex characters were found, or a byte array containing the hexstring's values
        /// otherwise.</returns>
        private byte[] FromHex(string hexstring, out int found)
        {
            found = 0;
            string string_result = string.Empty;
            char c;
            StringBuilder strB = new StringBuilder();
            for (int i = 0; i < hexstring.Length; i++)
            {
                c = hexstring[i];
                // Non-hex characters are dropped and counted in found, so "AB-CD" parses as "ABCD"
                // with found = 1.
                if (CheckHexChar(c))
                    strB.Append(c);
                else
                    found++;
            }

            // An odd digit count drops the last digit and counts it, so "ABC" gives the single
            // byte 0xAB with found = 1. Empty or all-invalid input yields an empty array.
            if ((strB.ToString().Length % 2) != 0)
            {
                found++;
                string_result = strB.ToString().Substring(0, strB.ToString().Length - 1);
            }
            else
                string_result = strB.ToString();

            byte[] result = new byte[string_result.Length / 2];
            int n = 0;
            StringBuilder tmpB;
            for (int i = 0; i < result.Length; i++)
            {
                tmpB = new StringBuilder();
                // Digits are taken in pairs from the left, high nibble first.
                tmpB.Append(new char[2] { string_result[n], string_result[n + 1] });
                result[i] = FromHex(tmpB.ToString());
                n = n + 2;
            }
            return result;
        }

        /// <summary>
        /// Checks a character to see if it is a valid hex digit.
        /// </summary>
        /// <param name="c">The character to check.</param>
        private bool CheckHexChar(char c)
        {
            int iAsciiA, iAscii0, ci;
            iAsciiA = Convert.ToInt32('A');
            iAscii0 = Convert.ToInt32('0');
            c = Char.ToUpper(c);
            ci = Convert.ToInt32(c);
            // Upper-casing first lets a–f pass the 'A'–'F' range test, and '0'–'9' are accepted
            // below.
            if ((ci >= iAsciiA) && (ci < (iAsciiA + 6)))
                return true;
            if ((ci >= iAscii0) && ci < (iAscii0 + 10))
                return true;
            return false;
        }

        #endregion
    }
}
