/*
 * Converts the gateway's connection settings into FMAudit engine parameters, and converts FMAudit
 * printer error flags into the gateway's device status and a display text. Both ToEngineParameters
 * overloads build the same result from different inputs: one thread, the read community, a fixed
 * agent timeout, and the SNMP timeout reused for HTTP. When version 3 is selected they also add
 * one SNMPv3 credential set. ToDeviceStatus and ToDeviceStatusString test the flags in the same
 * order, so a state with several flags set reports only its first match in both.
 */
using FMAudit.Engine;
using FMAudit.Engine.Data;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.DeviceController;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;

namespace NetGW.AccessDevice.Competitor
{
    internal static class FMAHelper
    {
        /// <summary>
        /// Value given to ThreadsLimit by both overloads, so the engine runs these requests on a
        /// single thread.
        /// </summary>
        private const int ThreadLimiForOneAddress = 1;

        /// <summary>
        /// Builds parameters from DeviceConnectionParams, where SNMPv3 is a boolean switch and the
        /// security level is derived from two separate flags.
        /// </summary>
        public static EngineParameters ToEngineParameters(this DeviceConnectionParams conn)
        {
            // HttpTimeout takes the SNMP timeout as well, so one setting drives both protocols.
            var engineParams = new EngineParameters
            {
                ThreadsLimit = ThreadLimiForOneAddress,
                SnmpCommunity = conn.ReadCommunity,
                FmaAgentTimeout = 1000, // 1000 - fma dll's minimum timeout value.
                HttpTimeout = conn.SnmpTimeout,
                SnmpTimeout = conn.SnmpTimeout
            };

            // When SNMPv3 is off, this method leaves SnmpV3Credentials unset and only the read
            // community is supplied.
            if (conn.IsUseSnmpv3)
            {
                // The single SNMPv3 password becomes both the privacy key and the authentication
                // key.
                var snmpcred = new SnmpV3Credentials
                {
                    SnmpV3Username = conn.SnmpV3UserName,
                    SnmpV3PrivacyKey = conn.SnmpV3Password,
                    SnmpV3AuthenticationKey = conn.SnmpV3Password,
                    SnmpV3ContextName = conn.SnmpV3ContextName
                };

                engineParams.SnmpV3Credentials = new[] { snmpcred };
                // Encryption counts only together with authentication. Both flags give AuthPriv
                // and authentication alone gives AuthNoPriv. Encryption without authentication
                // falls through to NoAuthNoPriv.
                snmpcred.SnmpSecurityLevel = conn.SnmpV3IsEncryption && conn.SnmpV3Authentycation
                    ? SnmpV3Credentials.SnmpSecurityLevels.AuthPriv
                    : conn.SnmpV3Authentycation
                        ? SnmpV3Credentials.SnmpSecurityLevels.AuthNoPriv
                        : SnmpV3Credentials.SnmpSecurityLevels.NoAuthNoPriv;

                // Only MD5 and SHA are mapped; any other AuthProtocol value leaves the
                // authentication algorithm at the credential object's default.
                switch (conn.SnmpV3AuthentycationMethod)
                {
                    case AuthProtocol.MD5:
                        snmpcred.SnmpV3AuthenticationAlgorithm =
                            SnmpV3Credentials.SnmpAuthenticationAlgorithms.Md5;
                        break;
                    case AuthProtocol.SHA:
                        snmpcred.SnmpV3AuthenticationAlgorithm =
                            SnmpV3Credentials.SnmpAuthenticationAlgorithms.Sha;
                        break;
                }

                // Only DES and AES128 are mapped; any other PrivProtocol value leaves the privacy
                // algorithm at its default.
                switch (conn.SnmpV3EncryptionType)
                {
                    case PrivProtocol.DES:
                        snmpcred.SnmpV3PrivacyAlgorithm = SnmpV3Credentials.SnmpPrivacyAlgorithms.Des;
                        break;
                    case PrivProtocol.AES128:
                        snmpcred.SnmpV3PrivacyAlgorithm = SnmpV3Credentials.SnmpPrivacyAlgorithms.Aes128;
                        break;
                }
            }

            return engineParams;
        }

        /// <summary>
        /// Builds the same parameters from AdaptorParams. Here SNMPv3 is chosen by the protocol
        /// version, and the security level comes from an enum rather than from two flags.
        /// </summary>
        public static EngineParameters ToEngineParameters(this AdaptorParams adaptorParams)
        {
            var engineParams = new EngineParameters
            {
                ThreadsLimit = ThreadLimiForOneAddress,
                SnmpCommunity = adaptorParams.AdaptorSnmpParams.ReadCommunity,
                FmaAgentTimeout = 1000, // 1000 - fma dll's minimum timeout value.
                HttpTimeout = adaptorParams.AdaptorSnmpParams.Timeout,
                SnmpTimeout = adaptorParams.AdaptorSnmpParams.Timeout
            };

            // Any protocol other than V3 leaves SnmpV3Credentials unset, so only the community
            // string is passed.
            if (adaptorParams.AdaptorSnmpParams.Protocol == ProtocolVersion.V3)
            {
                var snmpcred = new SnmpV3Credentials
                {
                    SnmpV3Username = adaptorParams.AdaptorSnmpParams.User,
                    SnmpV3PrivacyKey = adaptorParams.AdaptorSnmpParams.Password,
                    SnmpV3AuthenticationKey = adaptorParams.AdaptorSnmpParams.Password,
                    SnmpV3ContextName = adaptorParams.AdaptorSnmpParams.ContextName
                };

                engineParams.SnmpV3Credentials = new[] { snmpcred };
                // authPriv and authNoPriv map one to one; every other SecLevel value becomes
                // NoAuthNoPriv.
                snmpcred.SnmpSecurityLevel =
                    adaptorParams.AdaptorSnmpParams.Level == SecLevel.authPriv
                        ? SnmpV3Credentials.SnmpSecurityLevels.AuthPriv
                        : adaptorParams.AdaptorSnmpParams.Level == SecLevel.authNoPriv
                            ? SnmpV3Credentials.SnmpSecurityLevels.AuthNoPriv
                            : SnmpV3Credentials.SnmpSecurityLevels.NoAuthNoPriv;

                // Same mapping as the other overload: MD5 and SHA only, anything else keeps the
                // default.
                switch (adaptorParams.AdaptorSnmpParams.Hash)
                {
                    case AuthProtocol.MD5:
                        snmpcred.SnmpV3AuthenticationAlgorithm =
                            SnmpV3Credentials.SnmpAuthenticationAlgorithms.Md5;
                        break;
                    case AuthProtocol.SHA:
                        snmpcred.SnmpV3AuthenticationAlgorithm =
                            SnmpV3Credentials.SnmpAuthenticationAlgorithms.Sha;
                        break;
                }

                // DES and AES128 only; other values keep the default privacy algorithm.
                switch (adaptorParams.AdaptorSnmpParams.Encryption)
                {
                    case PrivProtocol.DES:
                        snmpcred.SnmpV3PrivacyAlgorithm = SnmpV3Credentials.SnmpPrivacyAlgorithms.Des;
                        break;
                    case PrivProtocol.AES128:
                        snmpcred.SnmpV3PrivacyAlgorithm = SnmpV3Credentials.SnmpPrivacyAlgorithms.Aes128;
                        break;
                }
            }

            return engineParams;
        }

        /// <summary>
        /// Returns the status of the first set flag in a fixed order. For example, PaperJam
        /// together with TonerLow returns Jamed, because the jam check comes before the toner
        /// check. An empty input tray is reported as ManualFeed.
        /// </summary>
        public static DeviceStatus ToDeviceStatus(this PrinterErrorStates state)
        {
            if (state.HasFlag(PrinterErrorStates.CallforService))
                return DeviceStatus.InError;

            if (state.HasFlag(PrinterErrorStates.PaperJam))
                return DeviceStatus.Jamed;

            if (state.HasFlag(PrinterErrorStates.DoorOpen))
                return DeviceStatus.CoverOpen;

            if (state.HasFlag(PrinterErrorStates.MarkerSupplyEmpty))
                return DeviceStatus.TonerEmpty;

            if (state.HasFlag(PrinterErrorStates.InputTrayEmpty))
                return DeviceStatus.ManualFeed;

            if (state.HasFlag(PrinterErrorStates.TonerLow))
                return DeviceStatus.TonerLow;

            if (state.HasFlag(PrinterErrorStates.PaperLow))
                return DeviceStatus.PaperLow;

            if (state.HasFlag(PrinterErrorStates.Offline))
                return DeviceStatus.Offline;

            // Reached only when none of the tested flags is set: NotSet gives Unknown, and any
            // remaining value gives Error.
            if (state == PrinterErrorStates.NotSet)
                return DeviceStatus.Unknown;

            return DeviceStatus.Error;
        }


        /// <summary>
        /// Text counterpart of ToDeviceStatus with the same check order, so both describe the same
        /// flag. For NotSet, however, this returns "Ready" while ToDeviceStatus returns Unknown.
        /// </summary>
        public static string ToDeviceStatusString(this PrinterErrorStates state)
        {
            if (state.HasFlag(PrinterErrorStates.CallforService))
                return "Call for service";

            if (state.HasFlag(PrinterErrorStates.PaperJam))
                return "Paper Jam";

            if (state.HasFlag(PrinterErrorStates.DoorOpen))
                return "Cover Open";

            if (state.HasFlag(PrinterErrorStates.MarkerSupplyEmpty))
                return "Add Toner";

            if (state.HasFlag(PrinterErrorStates.InputTrayEmpty))
                return "Add Paper";

            if (state.HasFlag(PrinterErrorStates.TonerLow))
                return "Low Toner";

            if (state.HasFlag(PrinterErrorStates.PaperLow))
                return "Low Paper";

            if (state.HasFlag(PrinterErrorStates.Offline))
                return "Offline";

            if (state == PrinterErrorStates.NotSet)
                return "Ready";

            return "Any Error";
        }
    }
}
