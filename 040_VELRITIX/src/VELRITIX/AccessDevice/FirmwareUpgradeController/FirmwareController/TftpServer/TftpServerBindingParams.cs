using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer
{
    /// <summary>
    /// Address, port and repository folder of the TFTP server.
    /// </summary>
    public class TftpServerBindingParams : BaseParams
    {
        /// <summary>
        /// The default address "localhost" makes the server pick a reachable local interface at
        /// Init.
        /// </summary>
        public TftpServerBindingParams() : base("localhost") { }

        public TftpServerBindingParams(string baseAddress) : base(baseAddress) { }

        public TftpServerBindingParams(string baseAddress, int port) : base(baseAddress)
        {
            _port = port;
        }

        public TftpServerBindingParams(string baseAddress, int port, string repositoryPath) : base(baseAddress)
        {
            _port = port;
            _repositoryPath = repositoryPath;
        }

        private string _repositoryPath = null;

        /// <summary>
        /// Folder the files are served from.
        /// </summary>
        public string RepositoryPath
        {
            get{ return _repositoryPath; }
            set{ _repositoryPath = value; }
        }

        /// <summary>
        /// The default is 69, the standard TFTP port; binding it may need elevated rights on some
        /// systems.
        /// </summary>
        private int _port = 69;

        /// <summary>
        /// UDP port of the server.
        /// </summary>
        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }
    }
}
