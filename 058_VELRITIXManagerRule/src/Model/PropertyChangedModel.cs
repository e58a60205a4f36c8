using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Manager.Rule.Model
{
    /// <summary>
    /// Represents the PropertyChangedModel.
    /// </summary>
    public class PropertyChangedModel
    {
        /// <summary>
        /// Gets or sets the DeviceId
        /// </summary>
        public string DeviceId { get; set; }
        /// <summary>
        /// Gets or sets the TrackedProperty
        /// </summary>
        public TrackedProperty Property { get; set; }
        /// <summary>
        /// Gets or sets the OldValue
        /// </summary>
        public string OldValue { get; set; }
        /// <summary>
        /// Gets or sets the NewValue
        /// </summary>
        public string NewValue { get; set; }
        /// <summary>
        /// Gets or sets the TimeStamp
        /// </summary>
        public long Timestamp { get; set; }
    }
}
