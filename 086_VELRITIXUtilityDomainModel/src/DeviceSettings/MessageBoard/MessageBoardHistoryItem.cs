/*
 * Message board history entry: the inherited id, title and body plus a serialized send time.
 */
using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard
{
    [DataContract(Name = "messageBoardHistoryItem")]
    public class MessageBoardHistoryItem : SaveMessageBoardHistoryItem
    {
        [DataMember(Name = "sendTime")]
        public DateTime SendTime { get; set; }
    }
}
