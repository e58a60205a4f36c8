// Stand-in for the FMAudit.Engine collection engine (not served by NuGet): only the members part 120 calls.
// No collection engine or local device agent exists here, so every discovery and collection reports
// no devices and says why in ErrorCode/ErrorDetails.
using System;
using System.Collections.Generic;
using FMAudit.Engine.Data;

namespace FMAudit.Engine
{
    /// <summary>
    /// How devices are searched for: on the network (Auto) or through a local device agent (Local).
    /// </summary>
    public enum DiscoveryType
    {
        Auto,
        Local
    }

    /// <summary>
    /// Groups of device properties a collection asks for.
    /// </summary>
    [Flags]
    public enum PropertyGroup
    {
        None = 0,
        AuditInfo = 1,
        Management = 2,
        Status = 4,
        Supplies = 8,
        Linking = 16,
        Features = 32
    }

    /// <summary>
    /// Connection settings for one collection.
    /// </summary>
    [Serializable]
    public class EngineParameters
    {
        public int ThreadsLimit { get; set; }

        public string SnmpCommunity { get; set; }

        /// <summary>Milliseconds to wait for a local device agent.</summary>
        public int FmaAgentTimeout { get; set; }

        public int HttpTimeout { get; set; }

        public int SnmpTimeout { get; set; }

        public SnmpV3Credentials[] SnmpV3Credentials { get; set; }
    }

    /// <summary>
    /// One set of SNMPv3 credentials.
    /// </summary>
    [Serializable]
    public class SnmpV3Credentials
    {
        public enum SnmpSecurityLevels
        {
            NoAuthNoPriv,
            AuthNoPriv,
            AuthPriv
        }

        public enum SnmpAuthenticationAlgorithms
        {
            Md5,
            Sha
        }

        public enum SnmpPrivacyAlgorithms
        {
            Des,
            Aes128
        }

        public string SnmpV3Username { get; set; }

        public string SnmpV3AuthenticationKey { get; set; }

        public string SnmpV3PrivacyKey { get; set; }

        public string SnmpV3ContextName { get; set; }

        public SnmpSecurityLevels SnmpSecurityLevel { get; set; }

        public SnmpAuthenticationAlgorithms SnmpV3AuthenticationAlgorithm { get; set; }

        public SnmpPrivacyAlgorithms SnmpV3PrivacyAlgorithm { get; set; }
    }

    /// <summary>
    /// Discovers devices and collects their data. This stand-in has no engine behind it: each call
    /// returns an empty result whose error code says that no engine is available.
    /// </summary>
    public class CollectionEngine
    {
        private readonly string validationKey;

        public CollectionEngine(string validationKey)
        {
            this.validationKey = validationKey;
        }

        public FMAAuditData DiscoverDevices(EngineParameters engineParameters, string addresses, DiscoveryType discoveryType)
        {
            if (engineParameters == null)
            {
                throw new ArgumentNullException(nameof(engineParameters));
            }

            return NotAvailable(addresses);
        }

        public FMAAuditData GetDeviceInfo(EngineParameters engineParameters, string addresses, PropertyGroup propertyGroups)
        {
            if (engineParameters == null)
            {
                throw new ArgumentNullException(nameof(engineParameters));
            }

            return NotAvailable(addresses);
        }

        private static FMAAuditData NotAvailable(string addresses)
        {
            return new FMAAuditData
            {
                Devices = new List<FMADevice>(),
                ErrorCode = DataCollectionErrors.EngineNotAvailable,
                ErrorDetails = $"No collection engine is available to reach {addresses}."
            };
        }
    }
}
