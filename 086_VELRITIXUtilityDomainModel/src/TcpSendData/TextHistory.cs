/*
 * Data contract textHistory pairing an integer id with a message string.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.TcpSendData
{
    [DataContract(Name = "textHistory")]
    public class TextHistory
    {
        /// <summary>
        /// Defaults to 0, so an entry built without an id cannot be told apart from one whose id
        /// really is 0.
        /// </summary>
        private int id;
        private string message;

        [DataMember(Name = "id")]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        [DataMember(Name = "message")]
        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }
    }
}
