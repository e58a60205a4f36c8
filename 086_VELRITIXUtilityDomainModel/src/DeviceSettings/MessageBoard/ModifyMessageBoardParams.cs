/*
 * Parameters of a message board change: a required full-override flag, an optional enabled flag,
 * the changed items, a map of priority positions and the ids to delete.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard
{
    [DataContract(Name = "modifyMessageBoardParams")]
    public class ModifyMessageBoardParams
    {
        /// <summary>
        /// The serialized key fullOverrideMessages differs from the property name, so data must use
        /// the key.
        /// </summary>
        [DataMember(Name = "fullOverrideMessages")]
        [Required]
        public bool FullMessagesOverriding { get; set; }

        [DataMember(Name = "messageBoardEnabled")]
        public bool? MessageBoardEnabled { get; set; }

        [DataMember(Name = "modifiedMessageBoardItems")]
        public IEnumerable<MessageBoardModifiedItem> ModifiedMessageBoardItems { get; set; }

        [DataMember(Name = "newPriorityPosition")]
        public Dictionary<int, int> NewPriorityPosition { get; set; }

        /// <summary>
        /// A HashSet keeps each deleted id once, even if the data repeats it.
        /// </summary>
        [DataMember(Name = "deletedMessageBoardIds")]
        public HashSet<int> DeletedMessageBoardIds { get; set; }
    }
}
