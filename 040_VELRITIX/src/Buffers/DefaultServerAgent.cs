/*
 * Keeps one process-wide HTTP firmware server and shares it by counting its users. Each
 * StartServer call raises a client count, and only the first call creates an HttpServerHost, binds
 * it and queues its accept loop on a background task. Each StopServer call lowers the count, and
 * the host is shut down and released when the count reaches zero. The query methods read whichever
 * host is current and return null or false while none is running. GetServerFilePath turns a local
 * file path under the repository into the URL directory part used to reach that file.
 */
using System;
using System.IO;

using System.Net;
using System.Threading.Tasks;

using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController;
using VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;


namespace Buffers
{
    internal class DefaultServerAgent : IHttpServerAgent, IServerAgent
    {
        #region constructors and singleton support
        protected DefaultServerAgent()
        {
        }
        private static DefaultServerAgent inst;

        /// <summary>
        /// Created on first access. The protected constructor means only this class or a subclass
        /// can make another instance.
        /// </summary>
        public static DefaultServerAgent Instance
        {
            get
            {
                if (inst == null)
                {
                    inst = new DefaultServerAgent();
                }
                return inst;
            }
        }
        #endregion

        #region HTTP-server-related stuff
        private HttpServerHost httpServer;
        /// <summary>
        /// Number of StartServer calls not yet matched by StopServer. It is only changed under
        /// HTTP_aquire_lock.
        /// </summary>
        private int clientNumber = 0;
        private readonly object HTTP_aquire_lock = new object();



        public void StartServer(IPAddress target)
        {


            lock (HTTP_aquire_lock) // Making running more safety for any cases where Test-framework starting two threads by mistake (Avoiding collisions)
            {
                // The count rises even when the server already exists, so each caller must call
                // StopServer once to give up its share.
                clientNumber++;

                if (httpServer == null)
                {
                    HttpServerBindingParams parameters = new HttpServerBindingParams();
                    httpServer = new HttpServerHost(parameters);
                    // StartListeningAsync returns to this method at its first await, and only the
                    // host-name lookup path reaches that await. On every other path, binding has
                    // finished before RunListener is queued.
                    httpServer.StartListeningAsync(target);
                    _ = Task.Factory.StartNew(httpServer.RunListener);
                }
            } // lock
        } // StartServer(IPAddress)
        public void StartServer(HttpServerBindingParams parameters, IPAddress target)
        {
            lock (HTTP_aquire_lock) // Making running more safety for any cases where Test-framework starting two threads by mistake (Avoiding collisions)
            {
                clientNumber++;
                if (httpServer == null)
                {
                    httpServer = new HttpServerHost(parameters);
                    httpServer.StartListeningAsync(target);
                    _ = Task.Factory.StartNew(httpServer.RunListener);
                }
            } // lock
        } // StartServer(HttpServerBindingParams, IPAddress)

        public void StopServer()
        {
            lock (HTTP_aquire_lock)
            {
                // This guard keeps extra StopServer calls from taking the count below zero. While
                // the count is zero, each call shuts down and clears the current host, if there is
                // one.
                if (clientNumber > 0)
                {
                    clientNumber--;
                }

                if (clientNumber == 0)
                {
                    httpServer?.Shutdown();
                    httpServer = null;
                }
            }
        } // StopServer()

        public bool PingServer()
        {
            return httpServer?.IsConnected() ?? false;
        } // PingServer()

        public string GetServerUrl()
        {
            return httpServer?.GetLocalUrl();
        } // GetServerUrl()

        public string GetServerRepositoryPath()
        {
            return httpServer?.GetRepositoryPath();
        } // GetServerRepositoryPath()

        public string GetServerFilePath(string file)
        {
            var repoPath = GetServerRepositoryPath();
            if (repoPath != null)
            {
                if (file.StartsWith(repoPath))
                {
                    var result = file.Substring(repoPath.Length);
                    // Worked example: with repository "C:\fw" and file "C:\fw\a\b\img.bin", the
                    // remainder is "\a\b\img.bin", cutting at the last separator gives "\a\b", and
                    // the result is "/a/b". A file directly in the repository gives "". Math.Max
                    // turns a missing separator (-1) into 0.
                    result = result.Substring(0, Math.Max(0, result.LastIndexOf(Path.DirectorySeparatorChar)));
                    return result.Replace(Path.DirectorySeparatorChar, '/');
                }
            }

            // The result is empty both when no server is running and when the file is not under
            // the repository path.
            return string.Empty;
        } // GetServerFilePath(string)
        #endregion
    }
}
