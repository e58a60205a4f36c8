/*
 * Holds the settings HttpServerHost reads when binding and serving: the address (handed to
 * BaseParams, "localhost" by default), port, listen queue length, poll timeout and repository
 * directory. Each constructor fills a larger share of these.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer
{
    using DeviceController.Core.Adaptors;

    public class HttpServerBindingParams : BaseParams
    {
        public HttpServerBindingParams() : base("localhost") { }
        public HttpServerBindingParams(string baseAddress) : base(baseAddress) { }
        public HttpServerBindingParams(string baseAddress, int port) : base(baseAddress) {
            this.Port = port;
        }
        public HttpServerBindingParams(string baseAddress, int port, string repositoryPath) : base(baseAddress) {
            this.Port = port;
            this.RepositoryPath = repositoryPath;
        }
        public HttpServerBindingParams(string address, int port, int maxLengthOfQueue, int listenerTimeout, string repositoryPath) : base(address) {
            this.Port = port;
            this.MaxLengthOfQueue = maxLengthOfQueue;
            this.ListenerTimeout = listenerTimeout;
            this.RepositoryPath = repositoryPath;
        }

        /// <summary>   Gets or sets the full pathname of the repository file. </summary>
        /// <value> The firmware repository directory. </value>
        /// <anchor RepositoryPath />
        public string RepositoryPath { get; set; } = null;


        /// <summary>
        /// First port tried. With "localhost" binding, it is the first of up to 100 consecutive
        /// ports.
        /// </summary>
        private int port = 800; /// <anchor port />
        public int Port { get => port; set => port = value; }

        /// <summary>
        /// Backlog passed to Socket.Listen.
        /// </summary>
        private int maxLengthOfQueue = 10; /// <anchor maxLengthOfQueue />
        public int MaxLengthOfQueue { get => maxLengthOfQueue; set => maxLengthOfQueue = value; }

        /// <summary>
        /// Passed to Socket.Poll, so the unit is microseconds: 1000000 is one second between
        /// stop-flag checks.
        /// </summary>
        private int listenerTimeout = 1000000; /// <anchor listenerTimeout />
        public int ListenerTimeout { get => listenerTimeout; set => listenerTimeout = value; }
    }
}
