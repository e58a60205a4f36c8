using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;
using System;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;

/// <summary>
/// Rule checker class that would compare two values to check if decrease has occured target.
/// </summary>
public class NonIncreasingNumberRuleChecker : IRuleChecker
{
    /// <summary>
    /// Checks whether the values has met the target value.
    /// </summary>
    ///<param name="oldVal">Old value of the object</param>
    ///<param name="newVal">New value of the object</param>
    ///<param name="target">Target value to qualify</param>
    /// <returns>
    /// Whether the values qualified on the set rule
    /// </returns>
    public bool IsQualifed(object oldVal, object newVal, object target)
    {
        // Values must be convertible to double; null becomes 0.
        double oldValueDouble = Convert.ToDouble(oldVal);
        double newValueDouble = Convert.ToDouble(newVal);
        double targettValueDouble = Convert.ToDouble(target);

        // Fires only on the downward crossing: old 20, new 10, target 15 qualifies; old 15, new 10
        // does not, since old must be strictly above target.
        return (newValueDouble <= targettValueDouble && targettValueDouble < oldValueDouble);
    }
}
