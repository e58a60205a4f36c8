using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Enums;

namespace VELRITIX.Analytics.Reporting.Helpers;

using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Resolves overlapping out-of-service periods per device so that each instant belongs to at most
/// one reason, chosen by ReasonPriority.
/// </summary>
public static class PriorityFlattenHelper
{
    /// <summary>
    /// Each device is flattened on its own, so periods of different devices never affect each
    /// other. The sequence is lazy and is evaluated again on each enumeration.
    /// </summary>
    public static IEnumerable<OutOfServiceDeviceInfo> FlattenUsingPriority(this IEnumerable<OutOfServiceDeviceInfo> outOfOperationInfos)
    {
        return outOfOperationInfos.Select(x => Flatten(x));
    }

    /// <summary>
    /// Repeats pairwise splitting until no pair intersects. The result keeps DeviceId but holds new
    /// error objects in an order that no longer follows time.
    /// </summary>
    private static OutOfServiceDeviceInfo Flatten(this OutOfServiceDeviceInfo x)
    {
        // Works on a copy so that removing and adding pieces never changes the caller's ErrorList.
        var errors = x.ErrorList.ToList();

        // Each pass replaces one intersecting pair with one to three pieces. The loop ends only
        // when AreIntersecting finds no pair, so a pair that flattening cannot separate would make
        // it spin forever.
        while (true)
        {
            // check for intersections
            var intersections = AreIntersecting(errors);
            
            // all intersections have been removed
            if (intersections == null)
            {
                break;
            }
            
            // Removal is by reference equality unless the type overrides Equals. The pair is
            // removed before its pieces are added, so the pieces are checked against the rest on
            // the next pass.
            errors.Remove(intersections.Item1);
            errors.Remove(intersections.Item2);
            
            // replace them with the flattened intersections
            var flattened = FlattenIntersection(intersections.Item1, intersections.Item2);
            errors.AddRange(flattened);
        }

        return new OutOfServiceDeviceInfo
        {
            DeviceId = x.DeviceId,
            ErrorList = errors
        };
    }

    /// <summary>
    /// Returns the first intersecting pair found, or null when every pair is disjoint. Both
    /// argument orders are checked because the single-pair test treats its arguments differently.
    /// </summary>
    private static Tuple<OutOfServiceErrorInfo, OutOfServiceErrorInfo> AreIntersecting(IList<OutOfServiceErrorInfo> errors)
    {
        for (var i = 0; i < errors.Count; i++)
        {
            for (var j = i + 1; j < errors.Count; j++)
            {
                if (AreIntersecting(errors[i], errors[j]) || AreIntersecting(errors[j], errors[i]))
                {
                    return Tuple.Create(errors[i], errors[j]);
                }
            }
        }

        return null;
    }
    
    /// <summary>
    /// Flattens two intersecting errors into non-intersecting errors using the chosen reason priority
    /// </summary>
    /// <param name="fst">First intersecting error info</param>
    /// <param name="snd">Second intersecting error info</param>
    /// <returns></returns>
    public static IEnumerable<OutOfServiceErrorInfo> FlattenIntersection(OutOfServiceErrorInfo fst, OutOfServiceErrorInfo snd)
    {
        // On a tie in priority, Priority returns fst and GetSecondPriority returns snd, so the two
        // inputs always end up in different roles.
        var first = Priority(fst, snd);
        var second = GetSecondPriority(fst, snd);
        
        
        /* First priority starts before second and ends inside it
         * 
         * First:   --------
         * Second:       ++++++++
         * Result:  --------+++++
         */
        if (first.Detected < second.Detected && second.Detected < first.Resolved &&
            first.Resolved <= second.Resolved)
        {
            // Pieces are clones, so resolution dates can be changed without touching the removed
            // originals.
            var firstSplit = first.Clone();
            var secondSplit = second.Clone();

            // second error detection should be swapped with the first error resolution
            secondSplit.Detected = firstSplit.Resolved.Value;

            // if nothing remains of the second error - disregard it
            if (secondSplit.Detected >= secondSplit.Resolved)
            {
                // If the lower-priority error is fully covered, only the winner is kept.
                return new[] { firstSplit };
            }

            return new[] { firstSplit, secondSplit };
        }
        
        /* First priority starts inside second and ends after it
         * 
         * First:      --------
         * Second: ++++++++
         * Result: ++++--------
         */
        if (second.Detected <= first.Detected && first.Detected < second.Resolved &&
            second.Resolved < first.Resolved)
        {
            var firstSplit = first.Clone();
            var secondSplit = second.Clone();

            // second error resolution should be swapped with the first error detection
            secondSplit.Resolved = firstSplit.Detected;
            
            // if nothing remains of the second error - disregard it
            if (secondSplit.Detected >= secondSplit.Resolved)
            {
                return new[] { firstSplit };
            }

            return new[] { secondSplit, firstSplit };
        }

        /* First priority lies within second
         * 
         * First:      ----
         * Second: ++++++++++++
         * Result: ++++----++++
         */
        if (second.Detected <= first.Detected && second.Resolved >= first.Resolved)
        {
            // This repeats the outer range check but also rules out empty overlaps. For example, a
            // first of 10-10 inside 10-20 still passes because the first condition holds.
            if (first.Detected < second.Resolved && first.Resolved > second.Detected)
            {
                var firstSplit = first.Clone();
                var secondSplit = second.Clone();
                // Two clones of the second error form its parts before and after the first. For
                // example, second 08-18 around first 10-12 gives 08-10, 10-12 and 12-18.
                var thirdSplit = second.Clone();
                
                // second error resolution should be swapped with the first error detection
                secondSplit.Resolved = firstSplit.Detected;
                
                // remaining second error detection should be swapped with the first error resolution
                thirdSplit.Detected = firstSplit.Resolved.Value;

                var parts = new List<OutOfServiceErrorInfo>();
                parts.Add(firstSplit);
                
                // if it is not disregarded
                if (secondSplit.Detected < secondSplit.Resolved)
                {
                    parts.Add(secondSplit);
                }
                
                // if it is not disregarded
                if (thirdSplit.Detected < thirdSplit.Resolved)
                {
                    parts.Add(thirdSplit);
                }
            
                return parts.ToArray();
            }

            // A zero-length first at an end of second covers no instant, so second is kept whole.
            return new[] { second.Clone() };
        }
        
        /* Second lies within first priority
         * 
         * First:  ------------
         * Second:     ++++
         * Result: ------------
         */
        if (second.Detected >= first.Detected && second.Detected < first.Resolved &&
            first.Resolved >= second.Resolved)
        {
            // The lower-priority error lies wholly inside the winner and is dropped.
            return new[] { first.Clone() };
        }
        
        // Any other overlap shape keeps only the winner, which drops the whole lower-priority
        // error.
        return new[] { first.Clone() };
    }
    
    /// <summary>
    /// Checks whether two errors intersect
    /// </summary>
    /// <param name="fst">First error</param>
    /// <param name="snd">Second error</param>
    /// <returns></returns>
    public static bool AreIntersecting(OutOfServiceErrorInfo fst, OutOfServiceErrorInfo snd)
    {
        // starts or ends at the same time
        if (fst.Detected == snd.Detected || fst.Resolved == snd.Resolved) return true;
        
        // normal intersection
        if (fst.Detected < snd.Resolved && fst.Detected > snd.Detected)
        {
            return true;
        }
        
        // normal intersection - variant
        if (fst.Resolved < snd.Resolved && fst.Resolved > snd.Detected)
        {
            return true;
        }
        
        // These two checks test strict containment. Equal ends are already handled by the first
        // check.
        if (fst.Detected < snd.Detected)
        {
            if (fst.Resolved > snd.Resolved)
            {
                return true;
            }
        }

        if (fst.Detected > snd.Detected)
        {
            if (fst.Resolved < snd.Resolved)
            {
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// A lower number means a higher priority. A reason missing from ReasonPriority throws
    /// KeyNotFoundException.
    /// </summary>
    private static OutOfServiceErrorInfo Priority(OutOfServiceErrorInfo x, OutOfServiceErrorInfo y)
    {
        var xPriority = ReasonPriority[x.Reason];
        var yPriority = ReasonPriority[y.Reason];
        
        var priority = Math.Min(xPriority, yPriority);
        
        // On equal priority x wins, which keeps the tie rule consistent with GetSecondPriority.
        return xPriority == priority ? x : y;
    }
    
    private static OutOfServiceErrorInfo GetSecondPriority(OutOfServiceErrorInfo x, OutOfServiceErrorInfo y)
    {
        var xPriority = ReasonPriority[x.Reason];
        var yPriority = ReasonPriority[y.Reason];
        
        var priority = Math.Min(xPriority, yPriority);
        
        return xPriority == priority ? y : x;
    }

    /// <summary>
    /// Each reason needs a distinct value so that only one wins an overlap. Unknown and NoAlerts
    /// lose to every specific reason.
    /// </summary>
    private static IDictionary<GeneralOutOfServiceReason, int> ReasonPriority = new Dictionary<GeneralOutOfServiceReason, int>
    {
        { GeneralOutOfServiceReason.UnderService, 1 },
        { GeneralOutOfServiceReason.WaterInFilter, 2 },
        { GeneralOutOfServiceReason.OpticalFailure, 3 },
        { GeneralOutOfServiceReason.Post, 4 },
        { GeneralOutOfServiceReason.AuxiliaryStopped, 5 },
        { GeneralOutOfServiceReason.MaintenanceStop, 6 },
        { GeneralOutOfServiceReason.InvalidData, 7 },
        { GeneralOutOfServiceReason.Other, 8 },
        { GeneralOutOfServiceReason.Unknown, 20 },
        { GeneralOutOfServiceReason.NoAlerts, 30 },
    };
    
    /// <summary>
    /// Clones out of service info so that mutations to its clone do no mutate the original (aka deep copy)
    /// </summary>
    /// <param name="x">Error to copy</param>
    /// <returns></returns>
    private static OutOfServiceErrorInfo Clone(this OutOfServiceErrorInfo x)
    {
        // Copies every field that flattening carries forward; a new field must be added here or it
        // is lost from the pieces.
        return new OutOfServiceErrorInfo
        {
            Detected = x.Detected,
            Resolved = x.Resolved,
            IsAdjustedBasedOnStatistics = x.IsAdjustedBasedOnStatistics,
            IsRoundedToWorkHours = x.IsRoundedToWorkHours,
            Reason = x.Reason
        };
    }
}
