using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models
{
    /// <summary>
    /// Outcome of writing one device setting: which setting, the value written and the result.
    /// </summary>
    [DataContract(Name = "deviceSettingSetResult")]
    public class DeviceSettingSetResult<TId, TResult>
    {
        public DeviceSettingSetResult()
        {
        }

        public DeviceSettingSetResult(TId id, object value, TResult result)
        {
            Id = id;
            Value = value?.ToString();
            Result = result;
        }

        /// <summary>
        /// The setting that was written.
        /// </summary>
        [DataMember(Name = "id")]
        public TId Id { get; set; }

        /// <summary>
        /// The value written, as text.
        /// </summary>
        [DataMember(Name = "value")]
        public string Value { get; set; }

        /// <summary>
        /// The outcome of writing this setting.
        /// </summary>
        [DataMember(Name = "result")]
        public TResult Result { get; set; }
    }
}
