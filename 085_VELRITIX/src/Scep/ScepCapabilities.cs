/*
 * Reads the capability strings an authority returns and turns them into flags plus one digest
 * choice, held in a ScepOperation value as DigestAlgorithmMap pairs them. A null list marks
 * capabilities as unavailable and leaves every flag false. The digest is picked as the strongest
 * SHA variant listed.
 */
using System;
using System.Linq;

namespace Scep
{
    internal class ScepCapabilities
    {
        /// <summary>A value indicating whether capabilities were received.</summary>
        public readonly bool IsAvailable;
        /// <summary>A value indicating whether "Renewal" messages are supported.</summary>
        public readonly bool SupportsRenewal;
        /// <summary>A value indicating whether POST method is supported for PKI operations.</summary>
        public readonly bool SupportsPostPkiOperation;
        /// <summary>A value indicating whether "GetNextCACert" is supported.</summary>
        public readonly bool SupportsGetNextCaCert;
        /// <summary>
        /// Set only when options are present; with a null list it keeps the enum's default value,
        /// which HasPreferredDigest ignores because IsAvailable is false.
        /// </summary>
        public ScepOperation DigestAlgorithm;

        /// <summary>Requests go by POST when the authority supports POST for PKI operations.</summary>
        public bool UsePost => SupportsPostPkiOperation;

        /// <summary>A value indicating whether the authority named a SHA digest of its own.</summary>
        public bool HasPreferredDigest => IsAvailable && DigestAlgorithm != ScepOperation.NextCaCert;

        /// <summary>The digest the authority prefers (see <see cref="DigestAlgorithm"/>).</summary>
        public ScepOperation PreferredDigest => DigestAlgorithm;

        /// <summary>Initializes a new instance of the <see cref="ScepCapabilities"/> class.</summary>
        public ScepCapabilities(string[] options)
        {
            // Null means no capabilities were received, so IsAvailable, UsePost and
            // HasPreferredDigest all stay false.
            if (options == null)
            {
                return;
            }

            IsAvailable = true;
            // Contains compares whole strings with the default, case-sensitive comparer, so
            // "renewal" would not match.
            SupportsRenewal = options.Contains("Renewal");
            SupportsPostPkiOperation = options.Contains("POSTPKIOperation");
            SupportsGetNextCaCert = options.Contains("GetNextCACert");
            // Priority is SHA-512, then SHA-256, then SHA-1; e.g. ["SHA-1", "SHA-256"] gives
            // CaCert.
            if (options.Contains("SHA-512"))
            {
                DigestAlgorithm = ScepOperation.CaCaps;
            }
            else
            {
                if (options.Contains("SHA-256"))
                {
                    DigestAlgorithm = ScepOperation.CaCert;
                }
                else
                {
                    if (options.Contains("SHA-1"))
                    {
                        DigestAlgorithm = ScepOperation.PkiOperation;
                    }
                    else
                    {
                        // With no SHA entry the choice is NextCaCert, the MD5 pairing, and
                        // HasPreferredDigest reports false.
                        DigestAlgorithm = ScepOperation.NextCaCert;
                    }
                }
            }
        }
    }
}
