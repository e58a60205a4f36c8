namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;

    /// <summary>
    /// The message board configuration info.
    /// </summary>
    [DataContract(Name = "messageBoardConfigurationInfo")]
    public class MessageBoardConfigurationInfo
    {
        /// <summary>
        /// Gets or sets a value indicating whether message board is enabled.
        /// </summary>
        [DataMember(Name = "messageBoardEnabled")]
        public bool? MessageBoardEnabled { get; set; }

        /// <summary>
        /// Gets or sets message board items.
        /// </summary>
        [DataMember(Name = "messageBoardItems")]
        public IEnumerable<MessageBoardModifiedItem> MessageBoardItems { get; set; }
    }
}
