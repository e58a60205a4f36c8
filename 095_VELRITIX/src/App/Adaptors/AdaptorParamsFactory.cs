using System;
using System.Net;
using System.Text;
using System.Collections;

using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;

namespace App.Adaptors
{
    internal static class AdaptorParamsFactory
    {
        #region Local constants
        private const String AuthenticationMode_DeviceSetting = "DeviceSetting";
        private const String AuthenticationMode_LocalAuthentication = "LocalAuthentication";

        private const String PreFixNameGeneral = "PD";
        private const String GeneralPrefixCode = "GEN";
        private const String PreFixNameJalrovik = "PD";
        private const String JalrovikPrefixCode = "KYO";
        private const String UsbIdPrefix = "MO";
        private const String KLSerialNumPrefix = "SN";
        private const String JALROVIKString = "JALROVIK";
        #endregion

        /// <summary>
        /// Converts <see cref="DeviceConnectionParams"/> into <see cref="AdaptorParams"/> class.
        /// </summary>
        /// <param name="adaptorParams"><see cref="AdaptorParams"/> class.</param>
        /// <param name="address">Address of device.</param>
        /// <returns>Converted value.</returns>
        public static AdaptorParams CreateAdaptorParams(this DeviceConnectionParams adaptorParams, IPAddress address)
        {
            // Every adaptor parameter set is built for the same address. FTP takes only the
            // address, with no credentials from the connection settings.
            AdaptorParams adapterParams = new AdaptorParams(address.ToString())
            {
                AdaptorSnmpParams = GetSnmpParams(adaptorParams, address),
                AdaptorSoapParams = CreateSoapParams(adaptorParams, address),
                AdaptorLoginParams = GetLoginParams(adaptorParams, address),
                AdaptorFtpParams = new FtpParams(address.ToString()),
                AdaptorTcpParams = new TcpParams(address.ToString(), adaptorParams.TcpPort),
            };

            return adapterParams;
        }

        /// <summary>
        /// Converts <see cref="DeviceConnectionParams"/> into <see cref="Hashtable"/>.
        /// </summary>
        /// <param name="connectionParams">Device connection parameters.</param>
        /// <param name="address">Device address.</param>
        /// <returns>DeviceConnectionParams converted to hash map.</returns>
        public static Hashtable BuildSnmpHashtable(this DeviceConnectionParams connectionParams, IPAddress address)
        {
            // Hashtable.Add throws on a duplicate key, so each key may be added only once.
            Hashtable resultTable = new Hashtable();
            // SnmpTimeout is held in seconds and the adaptors take milliseconds, so 5 becomes
            // 5000.
            Int32 snmpTimeout = (Int32)TimeSpan.FromSeconds(connectionParams.SnmpTimeout).TotalMilliseconds;

            resultTable.Add("address", address.ToString());
            // Both v1 and v2 settings are reported as V1, and every other configuration as V3.
            resultTable.Add("snmp-version", connectionParams.IsUseSnmpv1v2 ? ProtocolVersion.V1 : ProtocolVersion.V3);
            resultTable.Add("snmp-timeout", snmpTimeout);
            resultTable.Add("snmp-retry", connectionParams.SnmpRetries);
            resultTable.Add("snmp-readcomm", connectionParams.ReadCommunity);
            resultTable.Add("snmp-writecomm", connectionParams.WriteCommunity);
            // The security level needs authentication before encryption counts. SnmpV3IsEncryption
            // is ignored when SnmpV3Authentycation is false. The same rule is used in
            // GetSnmpParams, so the two should be kept in step.
            resultTable.Add("snmp-v3-level", connectionParams.SnmpV3Authentycation ? 
                (connectionParams.SnmpV3IsEncryption ? SecLevel.AUTHPRIV : SecLevel.AUTHREQUEST) : SecLevel.NOAUTH);
            resultTable.Add("snmp-v3-usr", connectionParams.SnmpV3UserName);
            resultTable.Add("snmp-v3-pwd", connectionParams.SnmpV3Password);
            resultTable.Add("snmp-v3-priv-pwd", connectionParams.SnmpV3PrivacyPassword);
            resultTable.Add("snmp-v3-hash", connectionParams.SnmpV3AuthentycationMethod);
            resultTable.Add("snmp-v3-encryption", connectionParams.SnmpV3EncryptionType);
            resultTable.Add("snmp-v3-context", connectionParams.SnmpV3ContextName);

            return resultTable;
        }

        /// <summary>
        /// Indicates whether the specified string is JALROVIK manufacturer.
        /// </summary>
        /// <param name="value">Manufacturer name.</param>
        /// <returns><see langword="true" /> if the value parameter is the same as this string; otherwise, <see langword="false"/>.</returns>
        public static Boolean IsJalrovikVendor(this String value)
        {
            // Comparison upper-cases with the current culture and needs an exact match, so
            // "Jalrovik" matches but "JALROVIK Inc" does not.
            return !String.IsNullOrWhiteSpace(value) && value.ToUpper().Equals(JALROVIKString);
        }

        #region Local methods
        /// <summary>
        /// Gets SNMP parameters.
        /// </summary>
        /// <param name="connectParams">Connection parameters.</param>
        /// <param name="address">IP Address.</param>
        /// <returns>SNMP settings.</returns>
        private static SnmpParams GetSnmpParams(DeviceConnectionParams connectParams, IPAddress address)
        {
            return new SnmpParams(address.ToString())
            {
                WriteCommunity = connectParams.WriteCommunity,
                ReadCommunity = connectParams.ReadCommunity,
                Timeout = (Int32)TimeSpan.FromSeconds(connectParams.SnmpTimeout).TotalMilliseconds,
                Retry = connectParams.SnmpRetries,

                User = connectParams.SnmpV3UserName,
                Password = connectParams.SnmpV3Password,
                PrivacyPassword = connectParams.SnmpV3PrivacyPassword,
                Level = connectParams.SnmpV3Authentycation ? 
                    (connectParams.SnmpV3IsEncryption ? SecLevel.AUTHPRIV : SecLevel.AUTHREQUEST) : SecLevel.NOAUTH,
                Hash = connectParams.SnmpV3AuthentycationMethod,
                Encryption = connectParams.SnmpV3EncryptionType,

                Protocol = connectParams.IsUseSnmpv1v2 ? ProtocolVersion.V1 : ProtocolVersion.V3,
                ContextName = connectParams.SnmpV3ContextName,
            };
        }

        /// <summary>
        /// Gets SOAP parameters.
        /// </summary>
        /// <param name="connectParams">Connection parameters.</param>
        /// <param name="address">IP Address.</param>
        /// <returns>SOAP settings</returns>
        public static SoapParams CreateSoapParams(DeviceConnectionParams connectParams, IPAddress address)
        {
            return new SoapParams(address.ToString())
            {
                IsUseSoap = true,
                IsUseSSL = connectParams.IsUseSSL,
                SoapPort = connectParams.IsUseSSL ? 9091 : 9090,
                SoapTimeout = connectParams.SnmpTimeout,
                User = connectParams.LoginUserName,
                Password = connectParams.LoginPassword,
                VersionSystem = connectParams.SystemFirmwareVersion,
                UseCache = false,
            };
        }

        /// <summary>
        /// Gets login parameters.
        /// </summary>
        /// <param name="connectParams">Connection parameters.</param>
        /// <param name="address">IP Address.</param>
        /// <returns>Login settings.</returns>
        private static LoginParams GetLoginParams(DeviceConnectionParams connectParams, IPAddress address)
        {
            return new LoginParams()
            {
                CommandCenterPassword = connectParams.CommandCenterPassword,
                UserAccessLogin = connectParams.LoginUserName,
                UserAccessPassword = connectParams.LoginPassword,
                AuthenticationMode = connectParams.AuthenticationType == AuthenticateModeValues.DevicePolicy ? 
                    AuthenticationMode_DeviceSetting : AuthenticationMode_LocalAuthentication,
                UserAccessLoginForAccounting = String.Empty,
                UserAccessPasswordForAccounting = String.Empty,
                IsUseDeviceUserInformation = true,
                AccountAdministrationCode = String.Empty,
            };
        }

        /// <summary>
        /// Gets apparatus ID.
        /// </summary>
        /// <param name="isJalrovik">Is JALROVIK device.</param>
        /// <param name="serialNumber">Device serial number.</param>
        /// <param name="mac">MAC address.</param>
        /// <returns>Apparatus ID.</returns>
        public static String BuildDeviceId(Boolean isJalrovik, String serialNumber, String mac)
        {
            // A JALROVIK device must have a serial number, while other devices may fall back to the
            // MAC. Because whitespace is tested here, a whitespace-only serial skips to the MAC
            // branch. BuildUniqueId itself would otherwise accept it.
            if (String.IsNullOrWhiteSpace(serialNumber) && isJalrovik)
            {
                throw new ArgumentException("JALROVIK device has to have a serial number");
            }
            else if (!String.IsNullOrWhiteSpace(serialNumber))
            {
                if (isJalrovik)
                {
                    // Both vendors share the "PD" prefix. They differ only by the code, so JALROVIK
                    // IDs read "PD_KY..." and others "PD_GE...".
                    return BuildUniqueId(PreFixNameJalrovik, JalrovikPrefixCode, serialNumber, null);
                }
                else
                {
                    return BuildUniqueId(PreFixNameGeneral, GeneralPrefixCode, serialNumber, null);
                }
            }
            else
            {
                // With no serial number the MAC is the only identifier. If it is also empty, the
                // result is null.
                return BuildUniqueId(PreFixNameGeneral, GeneralPrefixCode, null, mac);
            }
        }

        /// <summary>
        /// Gets the value with posChar padded in front of it.
        /// E.g. prefix: "MO"; zeroCount : 3; posChar: 'a' --> "aaaMO"
        /// </summary>
        /// <param name="prefix">String to be padded.</param>
        /// <param name="zeroCount">The number of posChar that will be padded. Eg: "MO" , 3, 'a' -> "aaaMO"</param>
        /// <param name="posChar">A single character to be padded in front of prefix.</param>
        /// <returns>Padded string</returns>
        private static String GetZeroPrefix(String prefix, Int32 zeroCount, Char posChar)
        {
            // Each pass inserts at index 0, which places zeroCount copies of posChar before the
            // original text. A zero or negative count returns prefix unchanged.
            StringBuilder sb = new StringBuilder(prefix);
            if (zeroCount > 0)
            {
                for (Int32 i = 0; i < zeroCount; i++)
                {
                    sb.Insert(0, posChar);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gets apparatus ID.
        /// </summary>        
        /// <param name="prefix12">Two-letter prefix for the id string</param>
        /// <param name="prefix8">SN/MA prefix for the id string</param>
        /// <param name="sn">Device serial number</param>
        /// <param name="macOrCustomSN">MAC address or custom SN</param>
        /// <returns>Apparatus ID.</returns>
        public static String BuildUniqueId(String prefix12, String prefix8, String sn, String macOrCustomSN)
        {
            String prefix = null;
            String name = null;

            #region Prefix 
            // A prefix shorter than two characters, or a null one, falls back to UsbIdPrefix
            // rather than failing.
            if (prefix12 != null && prefix12.Length >= 2)
            {
                prefix = prefix12.Substring(0, 2);
            }
            else
            {
                prefix = UsbIdPrefix;
            }
            #endregion

            #region Name
            // The serial number takes precedence over the MAC. A non-empty sn is used as is, with
            // no padding or truncation.
            if (!String.IsNullOrEmpty(sn))
            {
                String tmpPrefix = null;

                if (prefix8 != null && prefix8.Length >= 2)
                {
                    tmpPrefix = prefix8.Substring(0, 2);
                }
                else
                {
                    tmpPrefix = KLSerialNumPrefix;
                }

                name = tmpPrefix + sn;
            }
            else if (!String.IsNullOrEmpty(macOrCustomSN))
            {
                // A short MAC or custom SN is left-padded with '0' to 12 characters, so "ABC"
                // becomes "000000000ABC". Longer values are cut to their first 12 characters.
                if (macOrCustomSN.Length < 12)
                {
                    macOrCustomSN = GetZeroPrefix(macOrCustomSN, 12 - macOrCustomSN.Length, '0');
                }

                name = macOrCustomSN.Substring(0, 12);
            }
            else
            {
                // A null return means neither identifier was given, and callers get no ID in that
                // case.
                return null;
            }
            #endregion

            // Example: prefix12 "PD", prefix8 "KYO", sn "X1" gives "PD_KYX1", because only the
            // first two characters of each prefix are kept.
            return prefix + "_" + name;
        }

        /// <summary>
        /// Gets the authentication mode.
        /// </summary>
        /// <param name="authenticationMode">Value <b>AuthenticationCategoryType</b> property.</param>
        /// <returns>Authentication mode.</returns>
        public static AuthenticateMode ParseAuthenticateMode(String authenticationMode)
        {
            // A value containing neither word stays None.
            AuthenticateMode mode = AuthenticateMode.None;

            // Matching is by substring and "Local" is checked first, so a value containing both
            // words maps to LocalAuth. A null argument throws NullReferenceException here.
            if (authenticationMode.Contains("Local"))
            {
                mode = AuthenticateMode.LocalAuth;
            }
            else if (authenticationMode.Contains("Network"))
            {
                mode = AuthenticateMode.NetworkAuth;
            }

            return mode;
        }

        /// <summary>
        /// Converts a System.IPAddress into a 32 bit integer.
        /// </summary>
        /// <param name="address">IP Address.</param>
        /// <returns>An integer that is simply the four bytes of the IP address arranged together.</returns>
        public static Int32 ToInt32Address(this IPAddress address)
        {
            Byte[] bytes = address.GetAddressBytes();
            return bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3];
        }

        /// <summary>
        /// Compares two IP Address.
        /// </summary>
        /// <param name="firstIp">First IP Address.</param>
        /// <param name="secondIp">Second IP Address.</param>
        /// <returns>-1 if the first IP is less, 1 if the second is less, or 0 if the two are equal.</returns>
        public static Int32 CompareAddresses(this IPAddress firstIp, IPAddress secondIp)
        {
            UInt32 firstInt = (UInt32)ToInt32Address(firstIp);
            UInt32 secondInt = (UInt32)ToInt32Address(secondIp);
            return firstInt < secondInt ? -1 : (firstInt > secondInt ? 1 : 0);
        }
        #endregion
    }
}
