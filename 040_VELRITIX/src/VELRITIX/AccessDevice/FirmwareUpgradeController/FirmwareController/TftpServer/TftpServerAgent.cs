using System;
using System.Net.Http;
using System.Net;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.TftpServer
{
    /// <summary>
    /// Single shared agent that starts, stops and queries the TFTP server.
    /// </summary>
    public class TftpServerAgent : ITftpServerAgent, IServerAgent
    {
        /// <summary>
        /// One server is shared by all callers; _serverCnt counts how many started it and not yet
        /// stopped it.
        /// </summary>
        private TftpServer _tftpServer = null;

        private int _serverCnt = 0;
        private object _lockObj = new object();

        private static TftpServerAgent _instance = null;

        protected TftpServerAgent() { }

        /// <summary>
        /// The shared agent.
        /// </summary>
        public static TftpServerAgent Instance
        {
            get
            {
                // This lazy creation is unsynchronized, so two threads racing here could each
                // build an agent.
                if (_instance == null)
                    _instance = new TftpServerAgent();
                return _instance;
            }
        }


        #region ITftpServerAgent Members

        /// <summary>
        /// Starts the server with default parameters, if not already running.
        /// </summary>
        /// <param name="target">The device that will download from the server.</param>
        public void StartServer(IPAddress target)
        {
            lock (_lockObj)
            {
                // The count grows on every call, but only the first call creates and binds the
                // server; later targets and parameters are ignored.
                _serverCnt++;
                if (_tftpServer == null)
                {
                    TftpServerBindingParams parameters = new TftpServerBindingParams();
                    _tftpServer = new TftpServer(parameters);
                    // Init is async void, so Start may run before binding finishes when Init falls
                    // back to the DNS lookup.
                    _tftpServer.Init(target);
                    _tftpServer.Start();
                }
            }
        }

        /// <summary>
        /// Starts the server with the given parameters, if not already running.
        /// </summary>
        /// <param name="parameters">The binding parameters.</param>
        /// <param name="target">The device that will download from the server.</param>
        public void StartServer(TftpServerBindingParams parameters, IPAddress target)
        {
            lock (_lockObj)
            {
                _serverCnt++;
                if (_tftpServer == null)
                {
                    _tftpServer = new TftpServer(parameters);
                    _tftpServer.Init(target);
                    _tftpServer.Start();
                }
            }
        }

        /// <summary>
        /// Stops the server when the last user releases it.
        /// </summary>
        public void StopServer()
        {
            lock (_lockObj)
            {
                // The count never goes below zero, so extra StopServer calls do no harm.
                if (_serverCnt > 0)
                    _serverCnt--;
                // The server is stopped only when the last user releases it.
                if (_serverCnt == 0)
                {
                    _tftpServer?.Stop();
                    _tftpServer = null;
                }
            }
        }


        public bool PingServer()
        {
            if (_tftpServer == null)
                return false;
            return _tftpServer.Ping();
        }

        public string GetServerUrl()
        {
            return _tftpServer?.GetServerUrl();
        }

        public string GetServerSubnet()
        {
            return _tftpServer?.GetServerSubnet();
        }

        public string GetServerRepositoryPath()
        {
            return _tftpServer?.GetRepositoryPath();
        }

        /// <summary>
        /// Returns the folder of a file relative to the repository, with forward slashes.
        /// </summary>
        /// <param name="file">Full path of the file.</param>
        public string GetServerFilePath(string file)
        {
            string repositoryPath = GetServerRepositoryPath();
            // The prefix match is ordinal and case-sensitive. The result is the folder part only,
            // for example repository + "\\v2\\a.bin" gives "/v2". A file with no backslash after
            // the prefix throws.
            if (repositoryPath != null && file.StartsWith(repositoryPath))
            { 
                string relativePath = file.Substring(repositoryPath.Length);
                relativePath = relativePath.Substring(0, relativePath.LastIndexOf("\\"));
                return relativePath.Replace("\\", "/");
            }
            else
                return string.Empty;
        }

        #endregion ITftpServerAgent Members
    }


    public class TftpServerAgentFactory
    { 
        private static readonly Lazy<Microsoft.Extensions.Logging.ILogger<TftpServerAgentFactory>> _Log = IoC.Instance().GetLazy<Microsoft.Extensions.Logging.ILogger<TftpServerAgentFactory>>();

        /// <summary>
        /// Sets the <see cref="Microsoft.Extensions.Logging.ILogger{TftpServerAgentFactory}"/> to be used.
        /// </summary>
        public static Microsoft.Extensions.Logging.ILogger<TftpServerAgentFactory> log
        {
            get { return _Log.Value; }
        }

        static TftpServerAgentFactory()
        {
            log.LogInformation("Init TFTP Server Agent factory.");
        }

        /// <summary>
        /// Returns the shared TFTP server agent.
        /// </summary>
        public static ITftpServerAgent GetTftpServerAgent()
        {
            log.LogInformation("Try to get TFTP server agent.");
            return TftpServerAgent.Instance;
        }
    }
}
