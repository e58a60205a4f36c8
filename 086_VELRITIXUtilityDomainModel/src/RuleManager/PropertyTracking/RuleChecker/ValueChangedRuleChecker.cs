using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;

/// <summary>
/// Rule checker class that would compare two values to check if it changed.
/// </summary>
public class ValueChangedRuleChecker : IRuleChecker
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
        // Target is ignored; both values must be numeric and null counts as 0.
        double oldValueDouble = System.Convert.ToDouble(oldVal);
        double newValueDouble = System.Convert.ToDouble(newVal);

        // Exact double comparison, so any difference, however small, counts as a change.
        return !(oldValueDouble == newValueDouble);
    }
}
