/*
 * Reads the certificates imported on a device through a CertificateController and turns each one
 * into a DeviceCertificate for the device settings model. The controller is built once in the
 * constructor, and both ExtractProperties and GetConstraints use it. ExtractProperties calls
 * CreateCertificate for each entry. CreateCertificate calls GetCertificateContent only for PEM
 * content, and that method uses GetRSAPrivateKeyParameterValues to get the RSA modulus and
 * exponent. GetConstraints reports which protocols the controller says the device supports.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.CertificateController;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Certificates.Models;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Certificates
{
    /// <summary>
    /// One instance serves one device, which is fixed at construction, and its result is that
    /// device's certificate list.
    /// </summary>
    public class CertificatesExtractor : IDevicePropertiesExtractor<IEnumerable<DeviceCertificate>>
    {
        private readonly Lazy<ILogger<CertificatesExtractor>> _lazyLogger = IoC.Instance().GetLazy<ILogger<CertificatesExtractor>>();
        private ILogger<CertificatesExtractor> _logger => _lazyLogger.Value;

        /// <summary>
        /// Assigned once in the constructor and never replaced, so every certificate read and every
        /// constraint flag uses the same connection settings.
        /// </summary>
        private CertificateController certificateController;
        /// <summary>
        /// Content that begins with this PEM header gets a readable text dump in front of it;
        /// content in any other form is passed through unchanged.
        /// </summary>
        private const string BeginCertificate = "-----BEGIN CERTIFICATE-----";

        public CertificatesExtractor(string deviceId, DeviceAdaptorParams adaptorParams)
        {
            var settings = new CommunicationSettings(deviceId, adaptorParams);
            certificateController = new CertificateController(settings);
        }

        /// <summary>
        /// pollingJobOperation is not read here. Returns null when the controller returns null, so
        /// a caller can tell a failed read from a device with no certificates, which yields an
        /// empty list.
        /// </summary>
        public IEnumerable<DeviceCertificate> ExtractProperties(bool? pollingJobOperation = null)
        {
            var certList = new List<DeviceCertificate>();
            var certificateList = certificateController.GetImportedCertificates();

            if (certificateList == null)
                return null;

            foreach (var certEntity in certificateList)
            {
                var cert = CreateCertificate(certEntity);
                // Duplicate detection depends on how DeviceCertificate defines equality; entries
                // it treats as equal are kept once, in first-seen order.
                if (!certList.Contains(cert))
                    certList.Add(cert);
            }

            return certList;
        }

        /// <summary>
        /// Each flag is read from the controller when this is called; nothing is cached in the
        /// returned object.
        /// </summary>
        public AvailableProtocolsConstraints GetConstraints() =>
            new AvailableProtocolsConstraints
            {
                SupportWifi = certificateController.WifiSupported,
                SupportDSM = certificateController.DSMScanSupported,
                SupportEscl = certificateController.EsclOverSslSupported,
                SupportThinprint = certificateController.IsUG_33_Activated,
                SupportSyslog = certificateController.SyslogSupported,
                SupportSMime = certificateController.SMimeSupported,
                SupportRestOverSsl = certificateController.RestOverSslSupported,
                SupportVncOverSsl = certificateController.VncOverSslSupported,
                SupportEnhancedVncOverSsl = certificateController.EnhancedVncOverSslSupported
            };

        private DeviceCertificate CreateCertificate(CertificateWrapper certEntity)
        {
            DeviceCertificate dc = new DeviceCertificate();
            // Device certificates are numbered by their device installation area and all other
            // types by their root installation area; for example, a Device entry in area 2 gives
            // "2".
            dc.CertificateNumber = certEntity.Type == CertificateType.Device ? certEntity.DeviceInstallationArea.ToString() : certEntity.RootInstallationArea.ToString();
            dc.ScepEnrollmentStatus = certEntity.ScepStatus;
            dc.Status = certEntity.Status;
            dc.AssignedProtocols = certEntity.AssignedProtocols;
            // Without a parsed certificate, Subject becomes an empty string, Thumbprint stays null
            // and CertificateContent is left unset.
            dc.Subject = certEntity.Certificate != null ? certEntity.Certificate.Subject : string.Empty;
            dc.Expiration = certEntity.Expiration;
            dc.Thumbprint = certEntity.Certificate?.Thumbprint;

            if (certEntity.Certificate != null)
            {
                // The header must be at the very start; content with leading whitespace fails this
                // check and is copied verbatim.
                if (certEntity.Content.StartsWith(BeginCertificate))
                {
                    dc.CertificateContent = GetCertificateContent(certEntity.Certificate, certEntity.Content);
                }
                else
                {
                    dc.CertificateContent = certEntity.Content;
                }

            }

            return dc;
        }

        /// <summary>
        /// Builds a multi-line text description of cert one field at a time, then appends the raw
        /// bytes in hex and finally the original content, so the result always ends with content.
        /// </summary>
        private string GetCertificateContent(X509Certificate2 cert, string content)
        {
            StringBuilder data = new StringBuilder();
            data.AppendLine("Certificate:");
            data.AppendLine("    Data:");
            data.AppendFormat("      Version: {0}", cert.Version).AppendLine();
            // SerialNumber is an uppercase hex string; lowercasing it matches the lowercase hex
            // used for the modulus and raw data below.
            data.AppendFormat("      Serial Number: {0}", cert.SerialNumber.ToLowerInvariant()).AppendLine();
            data.AppendFormat("  Signature Algorithm: {0}", cert.SignatureAlgorithm.FriendlyName).AppendLine();
            data.AppendFormat("      Issuer: {0}", cert.Issuer).AppendLine();
            data.AppendLine("      Validity");

            // If converting the dates throws, the error is logged and the dump carries on without
            // the missing validity lines; a failure on Not After still leaves Not Before in the
            // output.
            try
            {
                data.AppendFormat("          Not Before: {0}", cert.NotBefore.ToUniversalTime().ToString("r")).AppendLine();
                data.AppendFormat("          Not After : {0}", cert.NotAfter.ToUniversalTime().ToString("r")).AppendLine();
            }
            catch (Exception e)
            {
                _logger.LogError($"CertProperties->GetCertificateContent() Exception caught: {e}");
            }

            data.AppendFormat("      Subject: {0}", cert.SubjectName.Name).AppendLine();
            data.AppendLine("      Subject Public Key Info:");

            // The friendly name of the key algorithm's OID decides how the key size is read; any
            // name other than RSA or ECC leaves the size at 0, which prints as "(0 bit)".
            string publicKeyAlgorithm = cert.PublicKey.EncodedKeyValue.Oid.FriendlyName;
            data.AppendFormat("          Public Key Algorithm: {0}", publicKeyAlgorithm).AppendLine();
            int keyBitLength = 0;
            if (publicKeyAlgorithm == "RSA")
            {
                keyBitLength = cert.GetRSAPublicKey().KeySize;
            }
            else if (publicKeyAlgorithm == "ECC")
            {
                keyBitLength = cert.GetECDsaPublicKey().KeySize;
            }
            data.AppendFormat("              Public-Key: {0}", $"({keyBitLength} bit)").AppendLine();
            // Modulus and exponent come only from an RSA key tied to a private key. For a
            // certificate without one, both stay empty arrays, so the headings below are still
            // printed with nothing after them.
            GetRSAPrivateKeyParameterValues(cert, out byte[] exponent, out byte[] modulus);

            if (modulus != null)
            {
                // Bytes are shown as lowercase, colon-separated hex; for example, { 0xAB, 0x01 }
                // becomes "ab:01".
                data.AppendFormat("              Modulus:" + Environment.NewLine + "{0}", BitConverter.ToString(modulus).Replace("-", ":").ToLower()).AppendLine();
            }
            if (exponent != null)
            {
                data.AppendFormat("              Exponent: {0}", "655370x" + BitConverter.ToString(exponent).Replace("-", string.Empty)).AppendLine();
            }
            // Extensions are read by position. Index 0 is taken as Basic Constraints, 1 as Key
            // Usage, 2 as Subject Key Identifier, and 3 as Extended Key Usage. Any other order
            // makes a cast yield null, and that value is then left blank.
            if (cert.Extensions != null && cert.Extensions.Count > 0)
            {
                data.AppendLine("      X509v3 extensions:");
                data.AppendFormat("          X509v3 Basic Constraints: {0}", cert.Extensions[0].Critical ? "critical" : string.Empty).AppendLine();
                data.AppendFormat("              CA:{0}", (cert.Extensions[0] as X509BasicConstraintsExtension)?.CertificateAuthority.ToString().ToUpper()).AppendLine();

                if (cert.Extensions.Count > 1)
                {
                    data.AppendFormat("          X509v3 Key Usage: {0}", cert.Extensions[1].Critical ? "critical" : string.Empty).AppendLine();
                    data.AppendFormat("              {0}", (cert.Extensions[1] as X509KeyUsageExtension)?.KeyUsages.ToString()).AppendLine();
                }

                if (cert.Extensions.Count > 2)
                {
                    data.AppendLine("          X509v3 Subject Key Identifier:");
                    data.AppendFormat("             {0}", (cert.Extensions[2] as X509SubjectKeyIdentifierExtension)?.SubjectKeyIdentifier?.ToUpperInvariant()).AppendLine();
                }

                if (cert.Extensions.Count > 3)
                {
                    data.AppendLine("          X509v3 Extended Key Usage:");
                    var enhancedKeyUsage = cert.Extensions[3] as X509EnhancedKeyUsageExtension;
                    var usageNames = new List<string>();
                    if (enhancedKeyUsage != null)
                    {
                        foreach (Oid usage in enhancedKeyUsage.EnhancedKeyUsages)
                            usageNames.Add(usage.FriendlyName);
                    }
                    data.AppendFormat("             {0}", string.Join(",", usageNames)).AppendLine();
                }

            }

            data.AppendFormat("  Signature Algorithm: {0}", cert.SignatureAlgorithm.FriendlyName).AppendLine();
            // The whole DER encoding, in the same colon-separated lowercase hex form.
            data.AppendLine(BitConverter.ToString(cert.RawData).Replace("-", ":").ToLower());
            data.AppendLine(content);

            return data.ToString();
        }

        /// <summary>
        /// Always assigns both outputs: empty arrays when cert has no RSA private key, otherwise
        /// the values exported from that key.
        /// </summary>
        private void GetRSAPrivateKeyParameterValues(X509Certificate2 cert, out byte[] exponent, out byte[] modulus)
        {
            exponent = new byte[0];
            modulus = new byte[0];

            RSA key = cert.GetRSAPrivateKey();

            if (key != null)
            {
                // Passing false exports only the public parameters, which is all the modulus and
                // exponent need.
                RSAParameters privateKeyParams = key.ExportParameters(false);
                exponent = privateKeyParams.Exponent;
                modulus = privateKeyParams.Modulus;
            }
        }
    }
}
