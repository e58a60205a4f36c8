using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking
{
    /// <summary>
    /// Device properties a notification trigger can watch. Callers cast a member to
    /// <see cref="TrackedProperty"/>, so each takes the number of the tracked property of its name.
    /// </summary>
    public enum DevicePropertyId
    {
        Status = (int)TrackedProperty.Status
    }
}
