using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Use POP3 user information algorithm for compare two POP3 collections 
    /// </summary>
    public sealed class POP3FunctionalityComparison : List<POP3User>
    {
        /// <summary>
        /// Compares two POP3 user collections
        /// </summary>
        public static bool Compare(IList firstCollection, IList secondCollection, int propID)
        {
            /// if the firstCollection and the secondCollection are Null,
            /// they are similar
            if (firstCollection == null && secondCollection == null)
            {
                // Two missing collections count as matching.
                return true;
            }

            /// if the firstCollection or the secondCollection are not Null,
            /// they are not similar
            if (firstCollection == null || secondCollection == null)
            {
                return false;
            }

            // This stays true unless a first element finds no match. An empty pair of equal count
            // therefore compares as equal.
            bool isCompare = true;

            // Collections of different sizes never match, even when every element of one appears
            // in the other.
            if (firstCollection.Count != secondCollection.Count)
            {
                return false;
            }

            // Only the property IDs 10134 and 60283 are compared element by element. Any other ID
            // returns true once the counts match, whatever the elements hold.
            if (propID == 10134)
            {
                // Each first element must have some match in the second collection. Matches aren't
                // consumed, so [A, A] against [A, B] still returns true because both A's find the
                // same A.
                for (int i = 0; i < firstCollection.Count; i++)
                {
                    bool isIncludein = false;

                    for (int j = 0; j < secondCollection.Count; j++)
                    {
                        // This uses POP3User.Equals, so the rule for a match is whatever that
                        // override defines.
                        if (firstCollection[i].Equals(secondCollection[j]))
                        {
                            isIncludein = true;
                            break;
                        }
                    }

                    /// This element of the firstCollection (firstCollection[i])
                    /// isn't found in the secondCollection
                    if (!isIncludein)
                    {
                        isCompare = false;
                        break;
                    }
                }
            }
            else if (propID == 60283)
            {
                // Here a match means the certificate settings agree, following
                // CompareUserCertificateConfig. That check is one-sided, so swapping the two
                // collections can change the result.
                for (int indexFirstCollection = 0;
                    indexFirstCollection < firstCollection.Count;
                    indexFirstCollection++)
                {
                    bool isIncludein = false;

                    for (int indexSecondCollection = 0;
                    indexSecondCollection < secondCollection.Count;
                    indexSecondCollection++)
                    {
                        if (CompareUserCertificateConfig(
                            firstCollection[indexFirstCollection],
                            secondCollection[indexSecondCollection]))
                        {
                            isIncludein = true;
                            break;
                        }
                    }

                    /// This element of the firstCollection (firstCollection[i])
                    /// isn't found in the secondCollection
                    if (!isIncludein)
                    {
                        isCompare = false;
                        break;
                    }
                }
            }

            return isCompare;
        }

        /// <summary>
        /// Compare user certificate configurations
        /// </summary>
        /// <param name="firstCertificateConfig">The first certificate config</param>
        /// <param name="secondCertificateConfig">The second certificate config</param>
        /// <returns>User certificate configurations equality</returns>
        private static bool CompareUserCertificateConfig(
            object firstCertificateConfig, 
            object secondCertificateConfig)
        {
            bool result = false;
            
            // An element that isn't a POP3User never matches, so a collection holding other types
            // fails the comparison.
            if (firstCertificateConfig is POP3User && secondCertificateConfig is POP3User)
            {
                POP3User firstPOP3User = (POP3User)firstCertificateConfig;
                POP3User secondPOP3User = (POP3User)secondCertificateConfig;

                // Only the second user's values act as the wanted settings. A null field, or an
                // empty signing list, counts as matching whatever the first user has.
                if ((secondPOP3User.CertificateVerification == null
                    || secondPOP3User.CertificateVerification == firstPOP3User.CertificateVerification)
                    && (secondPOP3User.UserRevocationMode == null
                    || secondPOP3User.UserRevocationMode == firstPOP3User.UserRevocationMode)
                    && (secondPOP3User.CertificateSigning == null
                    || secondPOP3User.CertificateSigning.Count == 0
                    || (firstPOP3User.CertificateSigning != null
                    && CompareList(
                    secondPOP3User.CertificateSigning,
                    firstPOP3User.CertificateSigning))))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Compare two lists
        /// </summary>
        /// <param name="firstList">first list</param>
        /// <param name="secondList">second list</param>
        /// <returns>Compare result</returns>
        private static bool CompareList(
            List<string> firstList,
            List<string> secondList)
        {
            // Except works on sets, so duplicates and order are ignored. For example,
            // ["a","a","b"] equals ["b","a"].
            var firstNotSecond = firstList.Except(secondList).ToList();
            var secondNotFirst = secondList.Except(firstList).ToList();

            return !firstNotSecond.Any() && !secondNotFirst.Any();
        }
    }
}
