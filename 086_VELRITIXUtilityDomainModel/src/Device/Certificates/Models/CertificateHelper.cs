using System;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace VELRITIX.Utility.DomainModel.Device.Certificates.Models
{
    /// <summary>
    /// Reads a certificate the device sent, as DER bytes or as PEM text.
    /// </summary>
    public class CertificateHelper
    {
        private const string PemBegin = "-----BEGIN";

        private readonly byte[] data;

        public CertificateHelper(byte[] data)
        {
            this.data = data ?? Array.Empty<byte>();
        }

        /// <summary>
        /// The certificate in base 64 (its DER encoding), as stored in the certificate wrapper.
        /// </summary>
        public string X64EncodedString => Convert.ToBase64String(GetX509Certificate().RawData);

        /// <summary>
        /// Parses the data: PEM text when it starts with a BEGIN line, DER otherwise.
        /// </summary>
        public X509Certificate2 GetX509Certificate()
        {
            string decodedText = Encoding.ASCII.GetString(data).TrimStart();
            if (decodedText.StartsWith(PemBegin, StringComparison.Ordinal))
            {
                return X509Certificate2.CreateFromPem(decodedText);
            }

            return X509CertificateLoader.LoadCertificate(data);
        }
    }
}
