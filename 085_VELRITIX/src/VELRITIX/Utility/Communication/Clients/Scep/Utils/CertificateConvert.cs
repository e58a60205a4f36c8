using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Security;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;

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
