using System;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;

/// <summary>
/// Rule checker class that would compare two values to check if decrease breakpoint occured again then increase to normal.
/// </summary>
public class ContinueNonIncreasingNumberRuleChecker : IRuleChecker
{
    /// <summary>
    /// Checks whether the values has met the target value.
    /// </summary>
    ///<param name="oldVal">Old value of the object</param>
    ///<param name="newVal">New value of the object</param>
    ///<param name="target">Target value to qualify</param>
    /// <returns>
    /// Whether all values qualified on the set rule
    /// </returns>
    public bool IsQualifed(object oldVal, object newVal, object target)
    {
        // The old value is ignored, so this fires on every reading at or below the target, not
        // only on the crossing.
        double newValueDouble = Convert.ToDouble(newVal);
        double targettValueDouble = Convert.ToDouble(target);

        // Negative readings never qualify, e.g. target 10: 5 fires, -1 does not.
        return newValueDouble <= targettValueDouble && newValueDouble >= 0;
    }
}
