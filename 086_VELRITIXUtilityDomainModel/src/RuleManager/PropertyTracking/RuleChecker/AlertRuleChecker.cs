using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker;

/// <summary>
/// Rule checker class that would compare two alert values and determines if it meets the criteria
/// </summary>
public class AlertRuleChecker : IRuleChecker
{
    /// <summary>
    /// Checks whether the values has met the target value.
    /// </summary>
    ///<param name="oldVal">Old value of the property</param>
    ///<param name="newVal">New value of the property</param>
    ///<param name="target">Target value to qualify</param>
    /// <returns>
    /// Whether the values qualified on the set rule
    /// </returns>
    public bool IsQualifed(object oldVal, object newVal, object target)
    {
        AlertConverter converter = new AlertConverter();

        // Both values go through the converter's string round trip so that either enum or string
        // input compares by its numeric alert value. Old value is ignored, so this fires on every
        // report of the target alert, not only on change.
        return (int)((TrackedDeviceAlert)converter.ConvertFromString(converter.ConvertToString(newVal))) == (int)((TrackedDeviceAlert)converter.ConvertFromString(converter.ConvertToString(target)));
    }
}
