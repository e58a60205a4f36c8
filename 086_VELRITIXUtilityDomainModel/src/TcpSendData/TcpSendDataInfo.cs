/*
 * Flat description of one send: the payload, given as a file name, file id or inline text, plus
 * where it goes. It holds the same port and path that TcpSendDataRequest nests inside
 * TransmissionMethod, alongside two flags for the default port and IPP messages. It carries no
 * serialization attributes, and nothing here links its fields to one another.
 */
namespace VELRITIX.Utility.DomainModel.TcpSendData
{
    public class TcpSendDataInfo
    {
        private string fileName;
        private string text;
        /// <summary>
        /// Nothing stops IsDefaultPort from being true while Port also has a value, so deciding
        /// which one wins is left to the consumer.
        /// </summary>
        private bool defaultPort;
        private bool isIppMessage;
        /// <summary>
        /// Nullable, so an unset port (null) stays distinct from port 0.
        /// </summary>
        private int? port;
        private string fileId;
        private string path;

        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        public bool IsDefaultPort
        {
            get
            {
                return this.defaultPort;
            }
            set
            {
                this.defaultPort = value;
            }
        }

        public bool IsIppMessage
        {
            get
            {
                return this.isIppMessage;
            }
            set
            {
                this.isIppMessage = value;
            }
        }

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

        public string FileId
        {
            get
            {
                return this.fileId;
            }
            set
            {
                this.fileId = value;
            }
        }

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
