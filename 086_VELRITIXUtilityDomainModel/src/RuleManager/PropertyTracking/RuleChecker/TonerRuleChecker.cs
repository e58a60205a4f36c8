using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;
using System;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;

/// <summary>
/// Rule checker class that would compare two values to check if it changed or reached target value.
/// </summary>
public class TonerRuleChecker : IRuleChecker
{
    /// <summary>
    /// Toner reading rule: an old value of -1 disables the crossing check.
    /// </summary>
    public bool IsQualifed(object oldVal, object newVal, object target)
    {
        double oldValueDouble = System.Convert.ToDouble(oldVal);
        double newValueDouble = System.Convert.ToDouble(newVal);
        double targettValueDouble = Convert.ToDouble(target);


        // When old is -1 any reading at or below target fires; otherwise only a downward crossing,
        // e.g. old 30, new 10, target 20.
        return oldValueDouble != -1 ? (newValueDouble <= targettValueDouble && targettValueDouble < oldValueDouble) : newValueDouble <= targettValueDouble;
    }
}
