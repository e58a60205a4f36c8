/*
 * Converts ASN.1-encoded bytes to an int by parsing them with BouncyCastle and reading the parsed
 * object's text form.
 */
using System;
using Org.BouncyCastle.Asn1;

namespace Scep
{
    internal class Asn1Helper
    {
        /// <summary>
        /// Returns int status code from ASN1 octets byte array.
        /// </summary>
        /// <param name="bytes">The ASN1 octets byte array.</param>
        /// <returns>Returns int status code from ASN1 octets.</returns>
        public static int DecodeInt(byte[] bytes)
        {
            // Convert.ToInt32 throws a FormatException when the parsed object's text is not a
            // decimal integer.
            return Convert.ToInt32(Asn1Object.FromByteArray(bytes).ToString());
        }
    }
}
