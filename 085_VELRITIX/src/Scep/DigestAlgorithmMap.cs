/*
 * Maps digest algorithms to ScepOperation values and to BouncyCastle algorithm names: SHA512 to
 * CaCaps, SHA256 to CaCert, SHA1 to PkiOperation and MD5 to NextCaCert. The static constructor
 * borrows BouncyCastle's own OID-to-digest-name table. FromOid looks an OID up in that table and
 * turns the name into a ScepOperation. ToDigestName and ToSignatureAlgorithmName go the other way,
 * from a ScepOperation to BouncyCastle's digest OID string or to a "<digest>WithRSAEncryption"
 * signature name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Cms;

namespace Scep
{
    internal class DigestAlgorithmMap
    {
        private const string Sha512Name = "SHA512";
        private const string Sha256Name = "SHA256";
        private const string Sha1Name = "SHA1";
        private const string Md5Name = "MD5";

        /// <summary>
        /// Filled once by the static constructor and only read afterwards; keys are digest OIDs and
        /// values are names such as "SHA256".
        /// </summary>
        private static readonly Dictionary<DerObjectIdentifier, string> DigestAlgorithms;

        static DigestAlgorithmMap()
        {
            // Reads the non-public static m_digestAlgs field of BouncyCastle's internal
            // CmsSignedHelper by reflection. If the type or field cannot be found, or holds
            // another type, the exception surfaces as a TypeInitializationException on first use
            // of this class.
            DigestAlgorithms = (Dictionary<DerObjectIdentifier, string>)typeof(CmsSignedData).Assembly
                .GetType("Org.BouncyCastle.Cms.CmsSignedHelper")
                .GetField("m_digestAlgs", BindingFlags.NonPublic | BindingFlags.Static)
                .GetValue(null);
        }

        /// <summary>
        /// Returns name of hash algorithm for the specified object identifier, which identify algorithm.
        /// </summary>
        /// <param name="id">The encryption object identifier.</param>
        /// <returns>Returns name of hash algorithm for the specified object identifier.</returns>
        /// <exception cref="ArgumentException"></exception>
        public static ScepOperation FromOid(DerObjectIdentifier id)
        {
            // The indexer throws KeyNotFoundException for an OID missing from the table, so the
            // default branch is reached only by a listed OID whose name is none of the four, e.g.
            // an OID named "SHA256" returns CaCert.
            switch (DigestAlgorithms[id])
            {
            case Sha512Name:
                return ScepOperation.CaCaps;
            case Sha256Name:
                return ScepOperation.CaCert;
            case Sha1Name:
                return ScepOperation.PkiOperation;
            case Md5Name:
                return ScepOperation.NextCaCert;
            default:
                throw new ArgumentException($"{id} is not supposed to use.", nameof(id));
            }
        }

        /// <summary>
        /// Returns hash algorithm BouncyCastle value algorithms name for given hash algorithm.
        /// </summary>
        /// <param name="value">The hash algorithm.</param>
        /// <returns>Returns hash algorithm BouncyCastle value algorithms name for given hash algorithm.</returns>
        /// <exception cref="ArgumentException"></exception>
        public static string ToDigestName(ScepOperation value)
        {
            // Example: PkiOperation yields BouncyCastle's SHA-1 digest OID string, which CMS
            // signing code can take as the digest to use.
            switch (value)
            {
            case ScepOperation.CaCaps:
                return CmsSignedGenerator.DigestSha512;
            case ScepOperation.CaCert:
                return CmsSignedGenerator.DigestSha256;
            case ScepOperation.PkiOperation:
                return CmsSignedGenerator.DigestSha1;
            case ScepOperation.NextCaCert:
                return CmsSignedGenerator.DigestMD5;
            default:
                throw new ArgumentException(nameof(value));
            }
        }

        /// <summary>
        /// Returns name of hash algorithm with encrypt with RSA for given hash algorithm.
        /// </summary>
        /// <param name="algorithm">The given hash algorithm.</param>
        /// <returns>Returns name of hash algorithm with encrypt with RSA for given hash algorithm.</returns>
        /// <exception cref="ArgumentException"></exception>
        public static string ToSignatureAlgorithmName(ScepOperation algorithm)
        {
            // Stays null for any value outside the four cases, such as an integer cast to
            // ScepOperation, which the check below turns into an ArgumentException.
            string hashAlgorithm = null;
            switch (algorithm)
            {
            case ScepOperation.CaCaps:
                hashAlgorithm = Sha512Name;
                break;
            case ScepOperation.CaCert:
                hashAlgorithm = Sha256Name;
                break;
            case ScepOperation.PkiOperation:
                hashAlgorithm = Sha1Name;
                break;
            case ScepOperation.NextCaCert:
                hashAlgorithm = Md5Name;
                break;
            }

            if (hashAlgorithm == null)
            {
                throw new ArgumentException($"Incorrect hash algorithm {algorithm}.", nameof(algorithm));
            }

            // Example: CaCert gives "SHA256" and so "SHA256WithRSAEncryption".
            return hashAlgorithm + "WithRSAEncryption";
        }
    }
}
