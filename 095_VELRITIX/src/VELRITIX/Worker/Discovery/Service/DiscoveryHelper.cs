/*
 * Turns a device's connection settings plus an IP address into the parameter objects and lookup
 * table the SNMP, SOAP, FTP, TCP and login adaptors take, and derives device ids and IP orderings
 * used during discovery. The SNMP security level and protocol version are worked out the same way
 * in two places, the Hashtable in CommunicationSettingsToTargetInfo and the SnmpParams in
 * GetSnmpParams, so a change to one mapping has to be made in both. The class keeps no state, and
 * its methods can be called in any order.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using System;
using System.Collections;
using System.Net;
using System.Text;

namespace VELRITIX.Worker.Discovery.Service
{
    static class DiscoveryHelper
    {
        private const string JALROVIK_BRANDNAME = "JALROVIK";

        public static AdaptorParams ConnectionParamsToAdaptorParams(this DeviceConnectionParams connectionParams, IPAddress ipAddress)
        {
            // Every adaptor part is addressed by the same IP string, and only TCP takes a port
            // from the settings.
            AdaptorParams adaptorParams = new AdaptorParams(ipAddress.ToString())
            {
                AdaptorSnmpParams = GetSnmpParams(connectionParams, ipAddress),
                AdaptorSoapParams = GetSoapParams(connectionParams, ipAddress),
                AdaptorLoginParams = GetLoginParams(connectionParams, ipAddress),
                AdaptorFtpParams = new FtpParams(ipAddress.ToString()),
                AdaptorTcpParams = new TcpParams(ipAddress.ToString(), connectionParams.TcpPort)
            };
            return adaptorParams;
        }

        public static Hashtable CommunicationSettingsToTargetInfo(this DeviceConnectionParams communicationSettings, IPAddress ipAddress)
        {
            Hashtable targetInfo = new Hashtable();
            // The settings hold the timeout in seconds and the table wants milliseconds, so 5
            // becomes 5000.
            int snmpTimeout = (int)TimeSpan.FromSeconds(communicationSettings.SnmpTimeout).TotalMilliseconds;
            // Hashtable.Add throws on a repeated key, so each key below must stay distinct.
            targetInfo.Add("address", ipAddress.ToString());
            targetInfo.Add("snmp-version", communicationSettings.IsUseSnmpv1v2 ? ProtocolVersion.V1 : ProtocolVersion.V3);
            targetInfo.Add("snmp-timeout", snmpTimeout);
            targetInfo.Add("snmp-retry", communicationSettings.SnmpRetries);
            targetInfo.Add("snmp-readcomm", communicationSettings.ReadCommunity);
            targetInfo.Add("snmp-writecomm", communicationSettings.WriteCommunity);
            // Encryption counts only when authentication is on, so authentication off gives
            // NOAUTHNOPRIV whatever the encryption flag says.
            targetInfo.Add("snmp-v3-level", communicationSettings.SnmpV3Authentycation ? communicationSettings.SnmpV3IsEncryption ? SecLevel.AUTHPRIV: SecLevel.AUTHNOPRIV : SecLevel.NOAUTHNOPRIV);
            targetInfo.Add("snmp-v3-usr", communicationSettings.SnmpV3UserName);
            targetInfo.Add("snmp-v3-pwd", communicationSettings.SnmpV3Password);
            targetInfo.Add("snmp-v3-priv-pwd", communicationSettings.SnmpV3PrivacyPassword);
            targetInfo.Add("snmp-v3-hash", communicationSettings.SnmpV3AuthentycationMethod);
            targetInfo.Add("snmp-v3-encryption", communicationSettings.SnmpV3EncryptionType);
            targetInfo.Add("snmp-v3-context", communicationSettings.SnmpV3ContextName);
            return targetInfo;
        }

        public static bool IsJalrovik(this string brandName)
        {
            // Null or whitespace is never JALROVIK. The match ignores case, but surrounding spaces
            // make it fail.
            return !string.IsNullOrWhiteSpace(brandName) && brandName.ToUpper().Equals(JALROVIK_BRANDNAME);
        }

        /// <summary>
        /// Mirrors the Hashtable mapping in CommunicationSettingsToTargetInfo, with the same
        /// seconds-to-milliseconds timeout and the same level and version choices.
        /// </summary>
        private static SnmpParams GetSnmpParams(DeviceConnectionParams connectionParams, IPAddress ipAddress)
        {
            return new SnmpParams(ipAddress.ToString())
            {
                WriteCommunity = connectionParams.WriteCommunity,
                ReadCommunity = connectionParams.ReadCommunity,
                Timeout = (int)TimeSpan.FromSeconds(connectionParams.SnmpTimeout).TotalMilliseconds,
                Retry = connectionParams.SnmpRetries,
                User = connectionParams.SnmpV3UserName,
                Password = connectionParams.SnmpV3Password,
                PrivacyPassword = connectionParams.SnmpV3PrivacyPassword,
                Level = connectionParams.SnmpV3Authentycation ? connectionParams.SnmpV3IsEncryption ? SecLevel.AUTHPRIV : SecLevel.AUTHNOPRIV : SecLevel.NOAUTHNOPRIV,
                Hash = connectionParams.SnmpV3AuthentycationMethod,
                Encryption =connectionParams.SnmpV3EncryptionType,
                Protocol = connectionParams.IsUseSnmpv1v2 ? ProtocolVersion.V1 : ProtocolVersion.V3,
                ContextName = connectionParams.SnmpV3ContextName
            };
        }

        public static SoapParams GetSoapParams(DeviceConnectionParams connectionParams, IPAddress ipAddress)
        {
            // The SOAP port is fixed by the SSL flag, 9091 with SSL and 9090 without. SoapTimeout
            // takes the raw SnmpTimeout value, without the millisecond conversion the SNMP paths
            // apply.
            return new SoapParams(ipAddress.ToString())
            {
                IsUseSoap = true,
                IsUseSSL = connectionParams.IsUseSSL,
                SoapPort = connectionParams.IsUseSSL ? 9091 : 9090,
                SoapTimeout = connectionParams.SnmpTimeout,
                User = connectionParams.LoginUserName,
                Password = connectionParams.LoginPassword,
                VersionSystem = connectionParams.SystemFirmwareVersion,
                UseCache = false
            };
        }

        private static LoginParams GetLoginParams(DeviceConnectionParams connectionParams, IPAddress ipAddress)
        {
            // AuthenticationMode is "DeviceSetting" only when the configured type is
            // LocalAuthentication, and "LocalAuthentication" for every other type. The accounting
            // fields are always empty strings.
            return new LoginParams()
            {
                CommandCenterPassword = connectionParams.CommandCenterPassword,
                UserAccessLogin = connectionParams.LoginUserName,
                UserAccessPassword = connectionParams.LoginPassword,
                AuthenticationMode = connectionParams.AuthenticationType == Utility.DomainModel.Device.Enums.AuthenticateModeValues.LocalAuthentication ? "DeviceSetting" : "LocalAuthentication",
                UserAccessLoginForAccounting = string.Empty,
                UserAccessPasswordForAccounting = string.Empty,
                IsUseDeviceUserInformation = true,
                AccountAdministrationCode = string.Empty,
            };
        }
        /// <summary>
        /// A serial number always wins over the MAC. Only JALROVIK devices get the "KYO" vendor
        /// code, which becomes "KY" in the id, and they must have a serial number or this throws.
        /// </summary>
        public static string GenerateDeviceId(bool isJalrovik, string serialNumber, string macAddress)
        {
            if (isJalrovik && string.IsNullOrWhiteSpace(serialNumber))
            {
                throw new ArgumentException("JALROVIK device has to have a serial number");
            }

            if (!string.IsNullOrWhiteSpace(serialNumber))
            {
                if (isJalrovik)
                {
                    return MakeMOID("PD", "KYO", serialNumber, null);
                }
                return MakeMOID("PD", "GEN", serialNumber, null);
            }
            // With no serial number the MAC is used, so a non-JALROVIK device "1A2B3C" gives
            // "PD_0000001A2B3C", and a serial "ABC123" gives "PD_GEABC123". If the MAC is also
            // null or empty, MakeMOID returns null and so does this method.
            return MakeMOID("PD", "GEN", null, macAddress);
        }

        static string PadStringLeft(this string s, int n, char c)
        {
            // Inserts c at the front n times, so "AB" with n = 3 and '0' gives "000AB". A zero or
            // negative n returns the string unchanged.
            StringBuilder sb = new StringBuilder(s);
            if (n > 0)
            {
                for (int x = 0; x < n; x++)
                {
                    sb.Insert(0, c);
                }
            }
            return sb.ToString();
        }

        public static string MakeMOID(string prefix, string vendorCode, string sno, string mac)
        {
            string MODelimiter = "_";
            string _code = null;
            string _reference = null;

            // Only the first two characters of the prefix are kept, and a missing or one-character
            // prefix falls back to "MO".
            if(prefix != null && prefix.Length >= 2)
            {
                _code = prefix.Substring(0, 2);
            }
            else
            {
                _code = "MO";
            }

            // The serial number wins over the MAC whenever both are present. The vendor code is
            // cut to two characters, with "SN" when it is too short.
            if (!string.IsNullOrEmpty(sno))
            {
                string _venderCode = null;
                if(vendorCode != null && vendorCode.Length >= 2)
                {
                    _venderCode = vendorCode.Substring(0, 2);
                }
                else
                {
                    _venderCode = "SN";
                }
                _reference = _venderCode + sno;
            }
            else if (!string.IsNullOrEmpty(mac))
            {
                // A MAC shorter than 12 characters is left-padded with zeros, and a longer one is
                // cut to its first 12 characters.
                if(mac.Length < 12)
                {
                    mac = mac.PadStringLeft(12 - mac.Length, '0');
                }
                _reference = mac.Substring(0, 12);
            }
            else
            {
                // With neither a serial number nor a MAC there is no id, so callers must cope with
                // null.
                return null;
            }
            return (_code + MODelimiter + _reference);
        }

        public static Utility.DomainModel.Device.Enums.AuthenticateMode GetAuthenticateMode(string autheticationMode)
        {
            var authenticate = Utility.DomainModel.Device.Enums.AuthenticateMode.NoAuthencation;
            // The match is case-sensitive and "Local" is tested first, so a string holding both
            // words gives LocalAuthentication, and one holding neither gives NoAuthencation. A
            // null argument throws NullReferenceException at Contains.
            if (autheticationMode.Contains("Local"))
                authenticate = Utility.DomainModel.Device.Enums.AuthenticateMode.LocalAuthentication;
            else if (autheticationMode.Contains("Network"))
                authenticate = Utility.DomainModel.Device.Enums.AuthenticateMode.NetworkAuthentication;
            return authenticate;
        }

        public static int ToInteger(this IPAddress IP)
        {
            var tInt = 0; 
            byte[] bytes = IP.GetAddressBytes();
            tInt += bytes[0] << 24;
            tInt += bytes[1] << 16;
            tInt += bytes[2] << 8;
            tInt += bytes[3] << 0;
            return tInt;
        }
        public static int Compare(this IPAddress IPSource, IPAddress IPDestination)
        {
            var IPSourceInt = IPSource.ToInteger();
            var IPDestinationInt = IPDestination.ToInteger();

            var diffIP = (long)(uint)IPSourceInt - (uint)IPDestinationInt;

            var result = (int)((diffIP >> 63) | ((-diffIP) >>> 63));

            return result;
        }
    }
}
