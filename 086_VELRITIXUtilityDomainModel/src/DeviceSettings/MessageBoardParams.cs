using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;

namespace VELRITIX.Utility.DomainModel.DeviceSettings
{
    /// <summary>
    /// Parameters of a message board operation: the messages to write or replace, the new priorities and
    /// the messages to delete.
    /// </summary>
    [DataContract(Name = "messageBoardParams")]
    public class MessageBoardParams
    {
        /// <summary>
        /// True when the given messages replace all messages on the device.
        /// </summary>
        [DataMember(Name = "fullMessagesOverriding")]
        public bool FullMessagesOverriding { get; set; }

        [DataMember(Name = "messageBoardEnabled")]
        public bool? MessageBoardEnabled { get; set; }

        [DataMember(Name = "modifiedMessageBoardItems")]
        public IEnumerable<MessageBoardModifiedItem> ModifiedMessageBoardItems { get; set; }

        [DataMember(Name = "newPriorityPosition")]
        public Dictionary<int, int> NewPriorityPosition { get; set; }

        /// <summary>
        /// Messages to delete; null when none are deleted.
        /// </summary>
        [DataMember(Name = "deletedMessages")]
        public IEnumerable<MessageBoardModifiedItem> DeletedMessages { get; set; }
    }
}
