/*
 * Base message board entry with id, title and body.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard
{
    [DataContract(Name = "saveMessageBoardHistoryItem")]
    public class SaveMessageBoardHistoryItem
    {
        /// <summary>
        /// Id starts at -1, so a constructed instance whose id was never set reads -1 rather than
        /// 0.
        /// </summary>
        private int _Id = -1;
        [DataMember(Name = "id")]
        public int Id 
        {
            get { return _Id; }
            set { _Id = value; }
        }
    
        [DataMember(Name = "title")]
        public string Title { get; set; }

        [DataMember(Name = "body")]
        public string Body { get; set; }
    }
}
