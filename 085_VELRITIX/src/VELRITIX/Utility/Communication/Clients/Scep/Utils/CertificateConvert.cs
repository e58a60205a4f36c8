using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;
using Certificate = VELRITIX.Utility.DomainModel.SCEPCertificates.Client.Certificate;

namespace VELRITIX.Utility.Communication.Clients.Scep.Utils
{
    /// <summary>
    /// Converts certificates between the .NET and BouncyCastle forms and builds the subject and the
    /// subject alternative names of a certificate request from its <see cref="CsrConfiguration"/>.
    /// </summary>
    public static class CertificateConvert
    {
        // Codes of the [type, value] pairs in CsrConfiguration.SubjectAlternativeNames, as the SCEP
        // worker writes them.
        private const string SanNone = "0";
        private const string SanAllDnsNames = "1";
        private const string SanAllIpAddresses = "2";
        private const string SanIpAddress = "3";
        private const string SanIpAddressV6 = "4";
        private const string SanFqdn = "5";

        private static readonly char[] ValueSeparators = { ',', ';', ' ' };

        /// <summary>
        /// The BouncyCastle form of a .NET certificate.
        /// </summary>
        public static Org.BouncyCastle.X509.X509Certificate FromX509Certificate(X509Certificate2 certificate)
        {
            if (certificate == null)
                throw new ArgumentNullException(nameof(certificate));

            return DotNetUtilities.FromX509Certificate(certificate);
        }

        /// <summary>
        /// The .NET form of a BouncyCastle certificate.
        /// </summary>
        public static X509Certificate2 ToX509Certificate(Org.BouncyCastle.X509.X509Certificate certificate)
        {
            if (certificate == null)
                throw new ArgumentNullException(nameof(certificate));

            return new X509Certificate2(certificate.GetEncoded());
        }

        /// <summary>
        /// The subject name (CN, OU, O, L, ST, C) of the configuration; empty parts are left out.
        /// </summary>
        public static X509Name GetSubjectName(CsrConfiguration config)
        {
            if (config == null)
                throw new ArgumentNullException(nameof(config));

            var oids = new List<DerObjectIdentifier>();
            var values = new List<string>();
            Add(oids, values, X509Name.CN, config.CommonName);
            Add(oids, values, X509Name.OU, config.OrganizationalUnitName);
            Add(oids, values, X509Name.O, config.OrganizationName);
            Add(oids, values, X509Name.L, config.LocalityName);
            Add(oids, values, X509Name.ST, config.StateOrProvinceName);
            Add(oids, values, X509Name.C, config.CountryName);
            return new X509Name(oids, values);
        }

        /// <summary>
        /// The subject alternative names of the configuration: DNS names for the DNS and FQDN
        /// codes, IP addresses for the address codes; a value may list several, separated by
        /// commas, semicolons or spaces.
        /// </summary>
        public static GeneralNames GetSubjectAlternativeName(CsrConfiguration config)
        {
            if (config == null)
                throw new ArgumentNullException(nameof(config));

            var names = new List<GeneralName>();
            foreach (var entry in config.SubjectAlternativeNames ?? Array.Empty<string[]>())
            {
                if (entry == null || entry.Length < 2 || string.IsNullOrWhiteSpace(entry[1]) || entry[0] == SanNone)
                {
                    continue;
                }

                int tag;
                switch (entry[0])
                {
                    case SanAllDnsNames:
                    case SanFqdn:
                        tag = GeneralName.DnsName;
                        break;
                    case SanAllIpAddresses:
                    case SanIpAddress:
                    case SanIpAddressV6:
                        tag = GeneralName.IPAddress;
                        break;
                    default:
                        continue;
                }

                foreach (var value in entry[1].Split(ValueSeparators, StringSplitOptions.RemoveEmptyEntries))
                {
                    names.Add(new GeneralName(tag, value.Trim()));
                }
            }

            return new GeneralNames(names.ToArray());
        }

        /// <summary>
        /// The certificates of a chain stored as Base64 PFX text (as the system configuration keeps
        /// the SCEP CA chains); null when nothing is stored.
        /// </summary>
        public static X509Certificate2Collection ToX509Collection(string base64Chain)
        {
            if (string.IsNullOrEmpty(base64Chain))
            {
                return null;
            }

            var collection = new X509Certificate2Collection();
            collection.Import(Convert.FromBase64String(base64Chain), null, X509KeyStorageFlags.Exportable);
            return collection;
        }

        /// <summary>
        /// The certificate and its private key (as PEM text) of Base64 PFX content.
        /// </summary>
        public static Certificate PfxToCertificate(string base64Pfx, string password)
        {
            if (string.IsNullOrEmpty(base64Pfx))
                throw new ArgumentException("The certificate content is empty.", nameof(base64Pfx));

            using (var pfx = new X509Certificate2(Convert.FromBase64String(base64Pfx), password, X509KeyStorageFlags.Exportable))
            {
                using (var rsa = pfx.GetRSAPrivateKey())
                {
                    if (rsa == null)
                        throw new InvalidOperationException("The certificate content holds no RSA private key.");

                    var keyPair = DotNetUtilities.GetRsaKeyPair(rsa.ExportParameters(true));
                    return new Certificate(new X509Certificate2(pfx.RawData), KeyConvert.ToStringKey(keyPair.Private));
                }
            }
        }

        /// <summary>
        /// The certificate joined with its private key, as an exportable certificate whose PFX is
        /// protected by <paramref name="password"/>.
        /// </summary>
        public static X509Certificate2 ToPfxX509(Certificate certificate, string password)
        {
            if (certificate?.Public == null)
                throw new ArgumentNullException(nameof(certificate));

            var privateKey = KeyConvert.ToAsymmetricKeyParameter(certificate.Private) as RsaPrivateCrtKeyParameters
                             ?? throw new InvalidOperationException("The certificate's private key is no RSA key.");

            using (var rsa = RSA.Create(DotNetUtilities.ToRSAParameters(privateKey)))
            using (var withKey = certificate.Public.CopyWithPrivateKey(rsa))
            {
                return new X509Certificate2(withKey.Export(X509ContentType.Pfx, password), password, X509KeyStorageFlags.Exportable);
            }
        }

        /// <summary>
        /// A request configuration that repeats a certificate: its subject parts, its subject
        /// alternative names (DNS names with the FQDN code, IP addresses with the IPv4/IPv6 codes)
        /// and its key length.
        /// </summary>
        public static CsrConfiguration GetCsrConfiguration(X509Certificate2 certificate)
        {
            if (certificate == null)
                throw new ArgumentNullException(nameof(certificate));

            var subject = DotNetUtilities.FromX509Certificate(certificate).SubjectDN;
            string First(DerObjectIdentifier oid) => subject.GetValueList(oid).FirstOrDefault();

            var alternativeNames = new List<string[]>();
            var sanExtension = certificate.Extensions["2.5.29.17"];
            if (sanExtension != null)
            {
                var names = GeneralNames.GetInstance(Asn1Object.FromByteArray(sanExtension.RawData)).GetNames();
                foreach (var name in names)
                {
                    if (name.TagNo == GeneralName.DnsName)
                    {
                        alternativeNames.Add(new[] { SanFqdn, name.Name.ToString() });
                    }
                    else if (name.TagNo == GeneralName.IPAddress)
                    {
                        var address = new IPAddress(Asn1OctetString.GetInstance(name.Name).GetOctets());
                        var code = address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? SanIpAddressV6 : SanIpAddress;
                        alternativeNames.Add(new[] { code, address.ToString() });
                    }
                }
            }

            if (alternativeNames.Count == 0)
            {
                alternativeNames.Add(new[] { SanNone, string.Empty });
            }

            return new CsrConfiguration
            {
                CommonName = First(X509Name.CN),
                OrganizationalUnitName = First(X509Name.OU),
                OrganizationName = First(X509Name.O),
                LocalityName = First(X509Name.L),
                StateOrProvinceName = First(X509Name.ST),
                CountryName = First(X509Name.C),
                SubjectAlternativeNames = alternativeNames.ToArray(),
                KeyLength = certificate.PublicKey.GetRSAPublicKey()?.KeySize ?? 0,
            };
        }

        private static void Add(List<DerObjectIdentifier> oids, List<string> values, DerObjectIdentifier oid, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                oids.Add(oid);
                values.Add(value);
            }
        }
    }
}
