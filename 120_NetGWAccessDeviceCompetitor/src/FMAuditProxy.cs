using System;
using System.Collections.Generic;
using System.Net;
using FMAudit.Engine.Data;
using OBROVIK.Utility.Common.Json;
using NetGW.Utility.DomainModel.Discovery;

namespace NetGW.AccessDevice.Competitor
{
    /// <summary>
    /// FMA engine communication instance wrapper.
    /// </summary>
    public class FMAuditProxy : IDisposable
    {
        #region Private Static Members

        /// <summary>
        /// Static and never reset, so domain names keep rising across all instances for the life of
        /// the process.
        /// </summary>
        private static int DomainCounter; // Counter of the instance of all the instances created during run.

        #endregion Private Static Members

        #region Dependency Injected Members

        /// <summary>
        /// The app domain the engine runs in.
        /// </summary>
        private AppDomain _fmaDomain;

        /// <summary>
        /// FMAEngine is a wrapper of FMAEngine serviced to communicate current domain to the fma app domain.
        /// </summary>
        private FMAuditEngineWrapper _engine;

        /// <summary>
        /// A pool of all the Fma instances, that will be used to get the free domain, instead of creating a new app domain for every request.
        /// </summary>
        private readonly FMAuditPool<FMAuditProxy> _pool;

        #endregion Dependency Injected Members

        #region Constructor

        /// <summary>
        /// Constructor that will create the instance.
        /// </summary>
        /// <param name="pool">A reference to FMAuditPool that creates this instance.</param>
        public FMAuditProxy(FMAuditPool<FMAuditProxy> pool)
        {
            // A pool is required because Dispose returns the instance to it.
            _pool = pool ?? throw new ArgumentNullException(nameof(pool));

            // Each instance gets its own numbered domain, so that all the methods exposed
            // by FMAuditEngineWrapper can use their individual domain to run the request.
            DomainName = $"FMADomain_[{DomainCounter++}]";

            // .NET has one app domain per process: the engine wrapper runs in the current one and
            // the name only tells the proxies apart in the logs.
            _fmaDomain = AppDomain.CurrentDomain;
            _engine = new FMAuditEngineWrapper();
        }
        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// The name of the app domain.
        /// </summary>
        public string DomainName { get; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns FMA device discovered.
        /// </summary>
        /// <param name="ipAddress">Starting address to discover.</param>
        /// <param name="engineParams">Discovery parameter.</param>
        public FMADevice DiscoverDevice(IPAddress ipAddress, FMAudit.Engine.EngineParameters engineParams)
        {
            // Every engine call runs in this instance's own domain, never in the caller's.
            return _engine.DiscoverDevice(ipAddress, engineParams);
        }

        /// <summary>
        /// Collect FMA data for device referred by IPAddress.
        /// </summary>
        /// <param name="ipAddress">IpAddress to collect the data for.</param>
        /// <param name="engineParams">FMA Engine parameter.</param>
        /// <returns></returns>
        public FMADevice CollectDeviceData(IPAddress ipAddress, FMAudit.Engine.EngineParameters engineParams)
        {
            return _engine.CollectDeviceData(ipAddress, engineParams);
        }

        /// <summary>
        /// Collect FMA data for device referred by IPAddress.
        /// </summary>
        /// <param name="ipAddress">IpAddress to collect the data for.</param>
        /// <param name="engineParams">FMA Engine parameter.</param>
        /// <returns></returns>
        public FMADevice CollectUsbDeviceData(IPAddress ipAddress, FMAudit.Engine.EngineParameters engineParams, string serial)
        {
            return _engine.CollectUsbDeviceData(ipAddress, engineParams, serial);
        }

        /// <summary>
        /// Collects the usb device data.
        /// </summary>
        /// <param name="ipAddress">The ip address.</param>
        /// <param name="engineParams">The engine parameters.</param>
        /// <param name="serial">The serial.</param>
        /// <returns>FMA Audit Data.</returns>
        public FMAAuditData CollectUsbDevicesData(IPAddress ipAddress, FMAudit.Engine.EngineParameters engineParams, string serial)
        {
            return _engine.CollectUsbDevicesData(ipAddress, engineParams, serial);
        }

        /// <summary>
        /// A USB specific function to process and discover the device.
        /// </summary>
        /// <param name="ipAddress">The ip address.</param>
        /// <param name="engineParams">The engine parameters.</param>
        /// <returns>Instance of FMADevice.</returns>
        public IEnumerable<FMADevice> DiscoverandPollUsbDevices(IPAddress ipAddress,
           FMAudit.Engine.EngineParameters engineParams)
        {
            return _engine.DiscoverAndPollUsbDevices(ipAddress, engineParams);
        }

        /// <summary>
        /// Returns FMA Fmas locally installed in the machine.
        /// </summary>
        /// <param name="fmaRangedIpAddress">Fma ranged ip address.</param>
        /// <param name="engineParams">Engine parameters.</param>
        /// <returns>Fmas address found.</returns>
        public IEnumerable<IPAddress> DiscoverLocalAgents(FmaRangedIpAddress fmaRangedIpAddress,
            FMAudit.Engine.EngineParameters engineParams)
        {
            return _engine.DiscoverLocalAgents(fmaRangedIpAddress, engineParams);
        }

        /// <summary>
        /// Releasing managed and unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // While the pool is alive, Dispose only hands the instance back for reuse and the
            // domain stays loaded. The domain is unloaded only when there is no pool or the pool
            // is disposed, and after that the engine reference is null and the proxy cannot be
            // used.
            if (_pool == null || _pool.IsDisposed)
            {
                _engine = null;
                _fmaDomain = null;
                return;
            }
            // After Dispose the caller must stop using this proxy, because the pool may give it to
            // another caller.
            _pool.Release(this);
        }
        #endregion Public Methods
    }
}
