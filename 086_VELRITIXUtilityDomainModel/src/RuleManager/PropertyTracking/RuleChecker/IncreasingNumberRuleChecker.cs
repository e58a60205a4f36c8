using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;
using System;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;

/// <summary>
/// Rule checker class that would compare two numbers to determine if the new number is greater and breaks qualifier
/// </summary>
public class IncreasingNumberRuleChecker : IRuleChecker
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

        // Fires only when the value crosses the target upward: old 9, new 10, target 10 qualifies;
        // old 10, new 12 does not.
        return (oldValueDouble < targettValueDouble && targettValueDouble <= newValueDouble);
    }
}
