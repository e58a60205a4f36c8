/*
 * Turns strings into hex text and back by passing their UTF-8 bytes through the shared data
 * protector from ProtectionService.Instance. Protect encodes the string, protects the bytes and
 * prints two uppercase hex digits per byte. Unprotect parses the hex, skipping non-hex characters
 * and a trailing odd digit, unprotects the bytes and decodes them as UTF-8. The hex helpers behave
 * the same as those in PasswordProtector.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace VELRITIX.AccessDevice.DeviceController.Core.Security.Protection
{
    /// <summary>
    /// Defines necessary description of how to protect protected string
    /// and provides methods to protect and unprotect data
    /// </summary>
    class XmlStringProtector : IStringProtector
    {
        /// <summary>
        /// Protects the string
        /// </summary>
        public string Protect(string data)
        {
        
            // For example, "Hi" becomes bytes 48 69, which are then printed as "4869" after the
            // data protector runs. A null string throws from GetBytes.
            return BitConverter.ToString(ProtectionService.Instance.DataProtector.Protect(Encoding.UTF8.GetBytes(data))).Replace("-", string.Empty);
        }

        /// <summary>
        /// Unprotects the string
        /// </summary>
        public string Unprotect(string data)
        {
            int tmp;
            // tmp receives the count of skipped characters and is never checked, so malformed hex
            // is decoded as far as it parses.
            byte[] unprotectResult = ProtectionService.Instance.DataProtector.Unprotect(FromHex(data, out tmp));
            return Encoding.UTF8.GetString(unprotectResult);
        }

        #region private method

        private static byte[] FromHex(string hexstring, out int found)
        {
            found = 0;
            string string_result = string.Empty;
            char c;
            StringBuilder strB = new StringBuilder();
            for (int i = 0; i < hexstring.Length; i++)
            {
                c = hexstring[i];

                if (CheckHexChar(c))
                    strB.Append(c);
                else
                    found++;
            }

            // An odd count of hex digits drops the last one, so "4869A" decodes like "4869".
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
                tmpB.Append(new char[2] { string_result[n], string_result[n + 1] });
                // Each pair of digits becomes one byte, for example "48" gives 72.
                result[i] = FromHex(tmpB.ToString());
                n = n + 2;
            }
            return result;
        }

        private static bool CheckHexChar(char c)
        {
            int iAsciiA, iAscii0, ci;
            iAsciiA = Convert.ToInt32('A');
            iAscii0 = Convert.ToInt32('0');
            // Upper-casing first lets lowercase a–f pass the 'A'–'F' range test.
            c = Char.ToUpper(c);
            ci = Convert.ToInt32(c);
            if ((ci >= iAsciiA) && (ci < (iAsciiA + 6)))
                return true;
            if ((ci >= iAscii0) && ci < (iAscii0 + 10))
                return true;
            return false;
        }


        private static byte FromHex(string hex)
        {
            // Limits input to one or two digits so the parse always fits in a byte.
            if (hex.Length > 2 || hex.Length <= 0)
                throw new ArgumentException("hex must be 1 or 2 characters in length");
            return byte.Parse(hex, System.Globalization.NumberStyles.HexNumber);
        }

        #endregion
    }
}
