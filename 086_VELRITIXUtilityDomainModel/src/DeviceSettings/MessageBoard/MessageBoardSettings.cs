/*
 * Serializable message board state: a nullable enabled flag that may be absent from the data, plus
 * the item list, which ToString renders as text.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard
{
    [DataContract(Name = "messageBoardSettings")]
    public class MessageBoardSettings
    {
        [DataMember(Name = "messageBoardEnabled", IsRequired=false)]
        public bool? MessageBoardEnabled { get; set; }
        
        [DataMember(Name = "messageBoardItems")]
        public IEnumerable<MessageBoardItem> MessageBoardItems { get; set; }

        public override string ToString()
        {
            var builder = new StringBuilder();

            // A null flag prints as the word null; no line break follows, so the first item's text
            // continues on this same line.
            builder.AppendFormat("MessageBoardResult. Enabled - {0}",
                MessageBoardEnabled == null ? "null" : MessageBoardEnabled.Value.ToString());

            // A null item list leaves only the header in the result.
            if (MessageBoardItems != null)
            {
                foreach (MessageBoardItem item in MessageBoardItems)
                {
                    builder.AppendLine(item.ToString());
                }
            }

            return builder.ToString();
        }
    }
}
