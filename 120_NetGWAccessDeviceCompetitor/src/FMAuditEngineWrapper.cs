/*
 * Runs one FMAudit CollectionEngine inside a remotable object, so calls made through a proxy from
 * another application domain run on the engine built when the wrapper was created. Each public
 * method passes a host address, or an address range, with the caller's engine parameters to the
 * engine's DiscoverDevices or GetDeviceInfo. It then checks that at least one device came back.
 * Depending on the method, it returns the first device, a device matched by serial number, the
 * whole audit result, the devices found by both discovery and polling, or the distinct agent host
 * addresses. The engine and the decoded key are the only state shared between calls.
 */
using FMAudit.Engine;
using FMAudit.Engine.Data;
using MarshalByRefObject = System.MarshalByRefObject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Logger;

namespace NetGW.AccessDevice.Competitor
{
    /// <summary>
    /// Wrapper for Fma CollectionEngine.
    /// CollectionEngine object must be created at remote host, because it starts new thread and start sending requests within this thread
    /// </summary>
    internal class FMAuditEngineWrapper : MarshalByRefObject
    {
        private const string FMAValidationKeyBase64 = "<FMA_VALIDATION_KEY_BASE64>";
        /// <summary>
        /// Set once by the static constructor, before any instance exists, and handed to every
        /// engine this class creates.
        /// </summary>
        private static readonly string FMAValidationKey;
        private readonly CollectionEngine _fmauditEngine;

        static FMAuditEngineWrapper()
        {
            // The base64 bytes are read as UTF-16 (Encoding.Unicode), so each byte pair becomes
            // one character. A malformed constant makes FromBase64String throw, and that surfaces
            // as a TypeInitializationException the first time the class is used.
            FMAValidationKey = System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(FMAValidationKeyBase64));
        }

        public FMAuditEngineWrapper()
        {
            // The engine is built in the constructor, so it lives in whichever application domain
            // instantiates the wrapper, as the class summary requires.
            _fmauditEngine = new CollectionEngine(FMAValidationKey);
        }

        public override object InitializeLifetimeService()
        {
            // A null lease means remoting never expires this object while proxies to it are held.
            // Under the default lease, a long-held proxy would start failing after the lease ran
            // out.
            return null; // infinite lifetime
        }

        /// <summary>
        /// Discover only one device (for a usbdevice)
        /// </summary>
        public FMADevice DiscoverDevice(IPAddress ipAddress, EngineParameters engineParams)
        {
            // Auto discovery is run against a single address. Only the first returned device is
            // used, and any others are ignored.
            var discoveryResult = _fmauditEngine.DiscoverDevices(engineParams, ipAddress.ToString(), DiscoveryType.Auto);
            if (discoveryResult.Devices.Count == 0)
                throw new Exception(SecureLoggerExtension.FormatAsSecureString($"Device {ipAddress:secure} cannot be discovered"));
            
            return discoveryResult.Devices[0];
        }

        /// <summary>
        /// Collects data for a network device
        /// </summary>
        public FMADevice CollectDeviceData(IPAddress ipAddress, EngineParameters engineParams)
        {
            // The flags are combined with bitwise OR, so all six property groups are requested in
            // one GetDeviceInfo call.
            var reqPropGroup =
                PropertyGroup.AuditInfo |
                PropertyGroup.Management |
                PropertyGroup.Status |
                PropertyGroup.Supplies |
                PropertyGroup.Linking |
                PropertyGroup.Features;
            var collectionResult = _fmauditEngine.GetDeviceInfo(engineParams, ipAddress.ToString(), reqPropGroup);
            if (collectionResult.Devices.Count == 0)
                throw new Exception(SecureLoggerExtension.FormatAsSecureString($"Device {ipAddress:secure} cannot be discovered"));
            return collectionResult.Devices[0];
        }

        /// <summary>
        /// Collects data for a usb device connected to specified host (device connected by Fma Lda)
        /// </summary>
        public FMADevice CollectUsbDeviceData(IPAddress ipAddress, EngineParameters engineParams, string serial)
        {
            var reqPropGroup =
                PropertyGroup.AuditInfo |
                PropertyGroup.Management |
                PropertyGroup.Status |
                PropertyGroup.Supplies |
                PropertyGroup.Linking |
                PropertyGroup.Features;
            // Queries every USB device behind the host's agent in one call, then picks the wanted
            // one below.
            var collectionResult = _fmauditEngine.GetDeviceInfo(engineParams, ipAddress.ToString(), reqPropGroup);
            if (collectionResult.Devices.Count == 0)
                throw new Exception(SecureLoggerExtension.FormatAsSecureString($"Usb devices on {ipAddress:secure} cannot be discovered. Check Local Device Agent installation"));

            foreach (var dev in collectionResult.Devices)
            {
                // This is an ordinal, case-sensitive comparison, and the first match wins if
                // serials repeat.
                if (dev.SerialNumber == serial)
                    return dev;
            }

            // The serial is hashed so the raw value never appears in the exception message.
            throw new Exception("Usb device SN:" + LogProtector.Hash(serial) + " not found among discovered devices. Check Usb connection");
        }

        /// <summary>
        /// Collects data for all usb devices connected to specified host (devices connected by Fma Lda)
        /// </summary>
        public FMAAuditData CollectUsbDevicesData(IPAddress ipAddress, EngineParameters engineParams, string serial)
        {
            var reqPropGroup =
                PropertyGroup.AuditInfo |
                PropertyGroup.Management |
                PropertyGroup.Status |
                PropertyGroup.Supplies |
                PropertyGroup.Linking |
                PropertyGroup.Features;
            var collectionResult = _fmauditEngine.GetDeviceInfo(engineParams, ipAddress.ToString(), reqPropGroup);
            if (collectionResult.Devices.Count == 0)
                throw new Exception(SecureLoggerExtension.FormatAsSecureString($"Usb devices on {ipAddress:secure} cannot be discovered. Check Local Device Agent installation"));

            // The whole result is returned unfiltered, and the caller chooses the device. The
            // serial parameter is not used here.
            return collectionResult;
        }

        /// <summary>
        /// Discovers and collects data for all device which are present in system through USB
        /// </summary>
        public IEnumerable<FMADevice> DiscoverAndPollUsbDevices(IPAddress ipAddress, EngineParameters engineParams)
        {
            var retValue = new List<FMADevice>();
            // Local discovery is checked in order: a null result, then an engine error code, then
            // an empty device list.
            var discoveryResult = _fmauditEngine.DiscoverDevices(engineParams, ipAddress.ToString(), DiscoveryType.Local);
            if (discoveryResult == null)
                throw new ApplicationException("discoveryResult is null");
            if (discoveryResult.ErrorCode != DataCollectionErrors.None)
                throw new Exceptions.FmaDiscoveryException(discoveryResult.ErrorDetails, discoveryResult.ErrorCode);
            if (discoveryResult.Devices.Count == 0)
                throw new ApplicationException($"Usb devices on host {ipAddress} cannot be discovered. Check Local Device Agent");

            // Polling asks for fewer groups than the collect methods: only features, status and
            // supplies.
            var pollGroups =
                    PropertyGroup.Features |
                    PropertyGroup.Status |
                    PropertyGroup.Supplies;

            var pollingResult = _fmauditEngine.GetDeviceInfo(engineParams, ipAddress.ToString(), pollGroups);

            if (pollingResult != null && pollingResult.Devices.Count == 0)
                throw new Exception(SecureLoggerExtension.FormatAsSecureString($"Usb devices on {ipAddress} cannot be polled. Check Local Device Agent"));

            // Only devices returned by both discovery and polling are kept, matched by serial, in
            // discovery order, and the polled object is returned. Example: discovery gives A, B, C
            // and polling gives B, C, D, so the result is the polled B and C.
            foreach (var device in discoveryResult.Devices)
            {
                var polledDev = pollingResult.Devices.FirstOrDefault(poll => poll.SerialNumber == device.SerialNumber);
                if (polledDev != null)
                    retValue.Add(polledDev);
            }

            return retValue;

        }

        /// <summary>
        /// Discovers all available FmaLda within specified Ip range
        /// </summary>
        /// <returns>IPAddress list of hosts with available FmaLda activated</returns>
        public IEnumerable<IPAddress> DiscoverLocalAgents(NetGW.Utility.DomainModel.Discovery.FmaRangedIpAddress fmaRangedIpAddress, EngineParameters engineParams)
        {
            // A HashSet compares IPAddress values, so several USB devices behind one agent
            // collapse to one host. For example, three devices on two hosts yield two addresses.
            var retValue = new HashSet<IPAddress>();
            var discoveryResult = _fmauditEngine.DiscoverDevices(engineParams, fmaRangedIpAddress.ToString(), DiscoveryType.Local);

            if (discoveryResult != null && discoveryResult.Devices.Count == 0)
                throw new Exception(SecureLoggerExtension.FormatAsSecureString($"Local agents on ranges {fmaRangedIpAddress:secure} cannot be discovered"));

            foreach (var device in discoveryResult.Devices)
            {
                // IPAddress.Parse throws a FormatException if a device reports an address that is
                // not a valid IP literal.
                retValue.Add(IPAddress.Parse(device.IPAddress));
            }

            return retValue;
        }
    }
}
