/*
 * A full message board item: every modifiable field of MessageBoardModifiedItem plus a serialized
 * last-update time.
 */
using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard
{
    [DataContract(Name = "MessageBoardItem")]
    public class MessageBoardItem : MessageBoardModifiedItem
    {
        [DataMember(Name = "lastUpdate")]
        public DateTime LastUpdate { get; set; }
    }
}
