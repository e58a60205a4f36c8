using System;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;

/// <summary>
/// Rule checker class that would compare two string values to determine if it matches
/// </summary>
public class StringRuleChecker : IRuleChecker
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
        // Ordinal, case-sensitive comparison; a null value and a null target are both treated as
        // empty and so match.
        return string.Equals(Convert.ToString(newVal), Convert.ToString(target));
    }
}
