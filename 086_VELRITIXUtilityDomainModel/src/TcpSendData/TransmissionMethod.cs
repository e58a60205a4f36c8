/*
 * Delivery settings for a send: a TransmissionType plus an optional port and a path, serialized as
 * type, port and path under the contract transmissionMethod.
 */
using VELRITIX.Utility.DomainModel.TcpSendData.Enum;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.TcpSendData
{
    [DataContract(Name = "transmissionMethod")]
    public class TransmissionMethod
    {
        private TransmissionType type;

        /// <summary>
        /// Nullable, so null means no port was given, which stays distinct from port 0.
        /// </summary>
        private int? port;

        /// <summary>
        /// Nothing here enforces any relation between the path and the type.
        /// </summary>
        private string path;

        [DataMember(Name = "type")]
        public TransmissionType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        [DataMember(Name = "port")]
        public int? Port
        {
            get
            {
                return this.port;
            }
            set
            {
                this.port = value;
            }
        }

        [DataMember(Name = "path")]
        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
            }
        }
    }
}
