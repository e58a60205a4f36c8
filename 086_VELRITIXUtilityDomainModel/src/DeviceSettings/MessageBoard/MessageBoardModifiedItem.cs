/*
 * Data contract for a message board entry as sent in a modification, carrying id, title, body,
 * priority and three enum display settings. The Required and MaxLength annotations limit values
 * only where a DataAnnotations validator is run; the data contract serializer does not enforce
 * them. Each DataMember name sets the lowercase key used in the serialized data.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard
{
    [DataContract(Name = "messageBoardModifiedItem")]
    public class MessageBoardModifiedItem
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "title")]
        [Required]
        [MaxLength(30)]
        public string Title { get; set; }

        [DataMember(Name = "body")]
        [MaxLength(300)]
        public string Body { get; set; }

        [DataMember(Name = "priority")]
        [Required]
        public int Priority { get; set; }

        [DataMember(Name = "deviceToShow")]
        public DeviceToShow DeviceToShow { get; set; }

        [DataMember(Name = "messageType")]
        public MessageType MessageType { get; set; }

        [DataMember(Name = "placeToShow")]
        public PlaceToShow PlaceToShow { get; set; }

        [DataMember(Name = "priorityShow")]
        public bool PriorityShow { get; set; }

        public override string ToString()
        {
            // The output spans two lines: the embedded CRLF and the spaces after it sit inside the
            // literal, so PriorityShow appears indented on its own line.
            return string.Format("Id - {0}, Title - {1}, Body - {2}, Priority - {3}, DeviceToShow - {4}, MessageType - {5}, PlaceToShow - {6}\r\n                PriorityShow - {7}",
                Id, Title, Body, Priority, DeviceToShow, MessageType, PlaceToShow, PriorityShow);
        }
    }
}
