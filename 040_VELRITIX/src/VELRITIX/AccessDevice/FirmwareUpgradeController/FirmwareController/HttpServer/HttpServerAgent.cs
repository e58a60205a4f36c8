/*
 * Holds a single shared HTTP firmware server and counts its start requests. Each StartServer call
 * raises the count but only the first one creates, initialises and starts the server; the
 * parameters of later calls are ignored. StopServer lowers the count and shuts the server down
 * only when it reaches zero, so every start needs a matching stop. The query methods pass through
 * to the current server and return null, false or empty when none is running.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer
{
    using DeviceController.HttpServer;
    using System.Net;
    using System.Threading.Tasks;

    internal class HttpServerAgent : IHttpServerAgent, IServerAgent
    {        
        private HttpServer server;
        private readonly object counterLocker = new object();
        private int startCounter;
        private static HttpServerAgent instance;

        protected HttpServerAgent()
        {
        }

        /// <summary>
        /// Created on first access; the check-then-create is outside the lock used by the start and
        /// stop methods.
        /// </summary>
        public static HttpServerAgent Instance
        {
            get
            {
                if (HttpServerAgent.instance == null)
                {
                    HttpServerAgent.instance = new HttpServerAgent();
                }

                return HttpServerAgent.instance;
            }
        }

        #region internal methods

        public void StartServer(IPAddress target)
        {
            lock (this.counterLocker)
            {
                this.startCounter++;

                if (this.server == null)
                {                    
                    this.server = new HttpServer(new HttpServerBindingParams());
                    this.server.Init(target);
                    // Run blocks in its accept loop, so it gets its own task; the server reference
                    // is set before Init finishes.
                    Task.Factory.StartNew(this.server.Run);
                }
            }
        }

        public void StartServer(HttpServerBindingParams parameters, IPAddress target)
        {
            lock (this.counterLocker)
            {
                this.startCounter++;

                if (this.server == null)
                {
                    this.server = new HttpServer(parameters);
                    this.server.Init(target);
                    Task.Factory.StartNew(this.server.Run);
                }
            }
        }

        public void StopServer()
        {
            lock (this.counterLocker)
            {
                if (this.startCounter > 0)
                {
                    this.startCounter--;
                }

                // A stop without a matching start keeps the count at zero and still clears the
                // server.
                if (this.startCounter == 0)
                {
                    this.server?.Shutdown();
                    this.server = null;
                }
            }
        }

        public bool PingServer()
        {
            return this.server?.Ping() ?? false;
        }

        public string GetServerUrl()
        {
            return this.server?.GetServerUrl();
        }        

        public string GetServerRepositoryPath()
        {
            return this.server?.GetRepositoryPath();
        }

        /// <summary>
        /// Turns a full file path inside the repository into the folder part relative to it, with
        /// forward slashes: repository "C:\repo" and file "C:\repo\dev\fw.bin" give "/dev".
        /// </summary>
        public string GetServerFilePath(string file)
        {
            string repositoryPath = this.GetServerRepositoryPath();
            if (repositoryPath != null)
            {
                if (file.StartsWith(repositoryPath))
                {
                    string filePath = file.Substring(repositoryPath.Length);
                    filePath = filePath.Substring(0, filePath.LastIndexOf("\\"));

                    return filePath.Replace("\\", "/");
                }
            }

            return string.Empty;
        }

        #endregion      
    }
}
