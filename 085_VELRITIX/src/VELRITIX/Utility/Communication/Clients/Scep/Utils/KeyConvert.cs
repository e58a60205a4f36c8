using System;
using System.IO;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.OpenSsl;

namespace VELRITIX.Utility.Communication.Clients.Scep.Utils
{
    /// <summary>
    /// Converts a private key to the text a certificate keeps it as (PEM) and back.
    /// </summary>
    public static class KeyConvert
    {
        /// <summary>
        /// The key as PEM text.
        /// </summary>
        public static string ToStringKey(AsymmetricKeyParameter key)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            using (var writer = new StringWriter())
            {
                var pemWriter = new PemWriter(writer);
                pemWriter.WriteObject(key);
                pemWriter.Writer.Flush();
                return writer.ToString();
            }
        }

        /// <summary>
        /// The private key of PEM text written by <see cref="ToStringKey"/> (a key pair or a lone key).
        /// </summary>
        public static AsymmetricKeyParameter ToAsymmetricKeyParameter(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentException("The key text is empty.", nameof(key));

            using (var reader = new StringReader(key))
            {
                var pemObject = new PemReader(reader).ReadObject();
                switch (pemObject)
                {
                    case AsymmetricCipherKeyPair pair:
                        return pair.Private;
                    case AsymmetricKeyParameter parameter:
                        return parameter;
                    default:
                        throw new InvalidOperationException("The key text holds no private key.");
                }
            }
        }
    }
}
