using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;

/// <summary>
/// Rule checker class that would compare two Device Connection Status to check if changed to a target status
/// </summary>
public class StatusRuleChecker : IRuleChecker
{
    /// <summary>
    /// Checks whether the values has met the target value.
    /// </summary>
    ///<param name="oldVal">Old value of the status</param>
    ///<param name="newVal">New value of the status</param>
    ///<param name="target">Target value to qualify</param>
    /// <returns>
    /// Whether the values qualified on the set rule
    /// </returns>
    public bool IsQualifed(object oldVal, object newVal, object target)
    {
        StatusConverter converter = new StatusConverter();

        // Unboxing casts: newVal and target must both be boxed DeviceStatus values, or this throws
        // InvalidCastException. Old value is not considered.
        return (DeviceStatus)newVal == (DeviceStatus)target;
    }
}
