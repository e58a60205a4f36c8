/*
 * Serialized request to send data, published under the contract name sendDataInfo rather than the
 * class name. It names the payload by fileName, fileId or text and nests the delivery details in a
 * TransmissionMethod.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.TcpSendData
{
    [DataContract(Name = "sendDataInfo")]
    public class TcpSendDataRequest
    {

        private string fileName;

        private string fileId;

        private string text;

        /// <summary>
        /// This is a class reference, so it is null unless assigned, and code that reads Type, Port
        /// or Path from it must check for null first.
        /// </summary>
        private TransmissionMethod transmissionMethod;

        [DataMember(Name = "fileName")]
        public string FileName
        {
            // Setters come before getters throughout this class, which has no effect on behaviour.
            set
            {
                this.fileName = value;
            }
            get
            {
                return this.fileName;
            }
        }

        [DataMember(Name = "fileId")]
        public string FileId
        {
            set
            {
                this.fileId = value;
            }
            get
            {
                return this.fileId;
            }
        }

        [DataMember(Name = "text")]
        public string Text
        {
            set
            {
                this.text = value;
            }
            get
            {
                return this.text;
            }
        }

        [DataMember(Name = "transmissionMethod")]
        public TransmissionMethod TransmissionMethod
        {
            set
            {
                this.transmissionMethod = value;
            }
            get
            {
                return this.transmissionMethod;
            }
        }
    }
}
