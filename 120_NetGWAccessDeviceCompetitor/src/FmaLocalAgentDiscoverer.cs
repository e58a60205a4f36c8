/*
 * Finds hosts that run a local device agent within a configured IP range by borrowing a pooled
 * FMAudit proxy and calling its DiscoverLocalAgents. The range string and the engine connection
 * parameters are converted once in the constructor. Each Discover call then acquires a proxy and
 * logs how long that took, along with the connection settings with credentials masked. It times
 * the remote discovery, and either returns the agent addresses or logs the elapsed time with the
 * error before rethrowing.
 */
using FMAudit.Engine;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Common.Security.Logger;
using OBROVIK.Utility.Communication.Helpers;
using VELRITIX.Utility.DomainModel.Device;
using NetGW.Utility.DomainModel.Discovery;
using OBROVIK.DataAccess.Data.Discovery;
using VELRITIX.Utility.DomainModel.Discovery;
using OBROVIK.Utility.DomainModel.Discovery.Configuration;
using OBROVIK.Utility.DomainModel.Discovery.Configuration.Credentials;
using VELRITIX.Utility.DomainModel.Discovery.Enums;
using OBROVIK.Utility.DomainModel.Discovery.Interfaces;
using VELRITIX.AccessDevice.DeviceController;

namespace NetGW.AccessDevice.Competitor
{
    /// <summary>
    /// Obtains list of available Fma Local Device Agents within specified Ip range
    /// </summary>
    internal class FmaLocalAgentDiscoverer : ILocalAgentDiscoverer
    {
        /// <summary>
        /// Parsed once in the constructor, then passed both to the proxy and into every log line as
        /// a secure value.
        /// </summary>
        public FmaRangedIpAddress _fmaRangedIpAddress { get; }
        private readonly FMAudit.Engine.EngineParameters _fmaConnParams;

        /// <summary>
        /// The logger is resolved from the IoC container on first use rather than when the object
        /// is constructed.
        /// </summary>
        private readonly Lazy<ILogger<FmaLocalAgentDiscoverer>> lazyLog = IoC
            .Instance()
            .GetLazy<ILogger<FmaLocalAgentDiscoverer>>();
        private ILogger<FmaLocalAgentDiscoverer> log => lazyLog.Value;

        public FmaLocalAgentDiscoverer(DeviceConnectionParams deviceConnectionParams, string fmaRangedIpAddress)
        {
            _fmaRangedIpAddress = FmaRangedIpAddress.Parse(fmaRangedIpAddress);
            _fmaConnParams = FMAHelper.ToEngineParameters(deviceConnectionParams);
        }

        public IEnumerable<IPAddress> Discover()
        {
            var sw = Stopwatch.StartNew();
            // The using block disposes the borrowed proxy when Discover leaves, whether it returns
            // or throws.
            using (var proxy = FMAuditPool<FMAuditProxy>.HodlProxy)
            {
                // At this point the stopwatch holds only the time spent acquiring the proxy. It is
                // restarted below so the discovery call is timed on its own.
                log.SecureLogInformation($"DiscoverLocalAgents [{_fmaRangedIpAddress:secure}]: Acquiring {proxy.DomainName:secure} proxy: {sw.ElapsedMilliseconds} ms");
                log.SecureLogDebug($"DiscoverLocalAgents [{_fmaRangedIpAddress:secure}]: FmaAgentTimeout: {_fmaConnParams.FmaAgentTimeout},",
                    $" HttpTimeout: {_fmaConnParams.HttpTimeout},",
                    $" SnmpCommunity: {_fmaConnParams.SnmpCommunity:protect},",
                    $" SnmpTimeout: {_fmaConnParams.SnmpTimeout},",
                    $" ThreadsLimit: {_fmaConnParams.ThreadsLimit},",
                    $" SnmpV3Credentials: {_fmaConnParams.SnmpV3Credentials:protect}");
                sw.Restart();
                IEnumerable<IPAddress> agentAddresses = new List<IPAddress>();
                try
                {
                    agentAddresses = proxy.DiscoverLocalAgents(_fmaRangedIpAddress, _fmaConnParams);

                }
                catch (Exception e)
                {
                    // The elapsed time and error message are logged here because the normal
                    // completion log below is skipped on failure. The exception is then rethrown
                    // to the caller.
                    sw.Stop();
                    log.SecureLogInformation($"DiscoverLocalAgents [{_fmaRangedIpAddress:secure}]: Completed within {sw.ElapsedMilliseconds} ms - {e.Message}");
                    throw e;
                }
                sw.Stop();
                log.SecureLogInformation($"DiscoverLocalAgents [{_fmaRangedIpAddress:secure}]: Completed within {sw.ElapsedMilliseconds} ms");
                // The full address list is serialized only at debug level and marked secure.
                log.SecureLogDebug($"DiscoverLocalAgents [{_fmaRangedIpAddress:secure}]: {JsonHelpers.Serialize(agentAddresses):secure}");

                return agentAddresses;
            }
        }
    }
}
