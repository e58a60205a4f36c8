/*
 * Holds one device's SOAP connection settings (on/off, SSL, port, timeout, credentials,
 * authentication mode, version strings, serial number, cache flag) plus a minimum version required
 * for each feature. Values come from constructor arguments or from a Hashtable keyed by the SOAP_*
 * constants, and ToHashtable writes them back under the same keys. Uri builds the endpoint from
 * Address, scheme and port. The Check* methods compare the major and minor numbers of a stored
 * version with a required one. SetFeatureList fills the per-feature requirements from the device
 * controller for a model.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap
{
	public class SoapParams : BaseParams
	{
		public enum Key
		{
			coelacanthiformes = 1,     
			frilledshark      = 2       
		}

		public enum FeatureList
		{
			NetworkSettings,
			UserList,
			AddressBook,
			Counters,
			JobLogs,
			JobStatus,
			Accounts,
			SystemVersion,
			LoginUserName,
			RestartDevice,
			Emulation,
			UpdateAccountingSoftwareSelect,
			IsNSV14Required,
			CardReader,
			Copy,
			Email,
			Fax,
			FileServer,
			FilingCopy,
			JobLog,
			Scan
		}

		public enum AuthenticationModeValues
		{
			LocalAuthentication,
			DeviceSetting,
			Off,
			User,
			Admin,
			ExternalServer,
			MD5
		}

		public const string SOAP_USER = "soap-usr";
		public const string SOAP_PASSWORD = "soap-pwd";
		public const string SOAP_IS_USE = "soap-is-use";
		public const string SOAP_IS_USE_SSL = "soap-is-use-ssl";
		public const string SOAP_PORT = "soap-port";
		public const string SOAP_TIMEOUT = "soap-timeout";
		public const string SOAP_VERSION = "soap-version";
		public const string SOAP_VERSION_SYSTEM = "soap-version-system";
		public const string SOAP_SERIAL_NUMBER = "serial-number";
		public const string SOAP_USE_CACHE = "soap-cache";

		private bool isUseSoap = false;
		private bool isUseSsl = false;
		private bool isIb5xInstalled = false;
		private Dictionary<FeatureList, string> requestVersion;
		/// <summary>
		/// Matches the non-SSL fallback port that the Hashtable constructor uses.
		/// </summary>
		private int soapPort = 9090;
		private int soapTimeout = 30;
		private string user = string.Empty;
		private string password = string.Empty;
		private AuthenticationModeValues authenticationMode = AuthenticationModeValues.Off;
		/// <summary>
		/// This default counts as "no version", so CheckBravaliaVersion returns false until a real
		/// version is set.
		/// </summary>
		private string version = "Not support";
		private string versionsystem = string.Empty;
		private bool useCache = false;
		private string serialNumber = string.Empty;

		/// <summary>
		/// Only the address is set. Every other setting keeps its field default.
		/// </summary>
		public SoapParams(string address)
			: base(address)
		{
			requestVersion = new Dictionary<FeatureList, string>();
		}

		/// <summary>
		/// useCache is false and the authentication mode stays Off.
		/// </summary>
		public SoapParams(string address, bool isUseSoap, bool isUseSSL, int soapPort, int soapTimeout, string user, string password, string version, string versionSystem)
			: this(address, isUseSoap, isUseSSL, soapPort, soapTimeout, user, password, version, versionSystem, false)
		{
		}

		/// <summary>
		/// This is the only constructor that sets the authentication mode.
		/// </summary>
		public SoapParams(string address, bool isUseSoap, bool isUseSSL, int soapPort, int soapTimeout, string user, string password, AuthenticationModeValues authenticationMode, string version, string versionSystem, bool useCache)
			: this(address, isUseSoap, isUseSSL, soapPort, soapTimeout, user, password, version, versionSystem, useCache)
		{
			this.authenticationMode = authenticationMode;
		}

		/// <summary>
		/// The authentication mode stays Off and the serial number stays empty.
		/// </summary>
		public SoapParams(string address, bool isUseSoap, bool isUseSSL, int soapPort, int soapTimeout, string user, string password, string version, string versionSystem, bool useCache)
			: base(address)
		{
			this.isUseSoap = isUseSoap;
			isUseSsl = isUseSSL;
			this.soapPort = soapPort;
			this.soapTimeout = soapTimeout;
			this.user = user;
			this.password = password;
			this.version = version;
			this.versionsystem = versionSystem;
			this.useCache = useCache;
			requestVersion = new Dictionary<FeatureList, string>();
		}

		/// <summary>
		/// Missing keys keep the field defaults. Present values must already have the exact type,
		/// because the (bool) and (int) casts throw on a string. The SSL flag is the exception: it
		/// also accepts "true" or "false" strings. Serial number and authentication mode are not
		/// read here.
		/// </summary>
		public SoapParams(Hashtable targetinfo)
			: base((string)targetinfo["address"])
		{
			object value = null;

			value = targetinfo[SoapParams.SOAP_USER];
			if (value != null) this.user = (string)value;

			value = targetinfo[SoapParams.SOAP_PASSWORD];
			if (value != null) this.password = (string)value;

			value = targetinfo[SoapParams.SOAP_VERSION];
			if (value != null) this.version = (string)value;

			value = targetinfo[SoapParams.SOAP_VERSION_SYSTEM];
			if (value != null) this.versionsystem = (string)value;

			value = targetinfo[SoapParams.SOAP_IS_USE];
			if (value != null) this.isUseSoap = (bool)value;

			value = targetinfo[SoapParams.SOAP_IS_USE_SSL];
			if (value != null)
			{
				if (value is string)
				{
					this.isUseSsl = bool.Parse((string)value);
				}
				else
				{
					this.isUseSsl = (bool)value;
				}
			}

			// SSL must be read before the port, because the fallback depends on it. For example,
			// no port and SSL "True" give 9091.
			value = targetinfo[SoapParams.SOAP_PORT];
			if (value != null)
				this.soapPort = (int)value;
			else
				this.soapPort = this.isUseSsl ? 9091 : 9090;

			value = targetinfo[SoapParams.SOAP_TIMEOUT];
			if (value != null) this.soapTimeout = (int)value;

			value = targetinfo[SoapParams.SOAP_USE_CACHE];
			if (value != null) UseCache = (bool)value;

			requestVersion = new Dictionary<FeatureList, string>();
		}

		public bool IsIB5xInstalled
		{
			get { return isIb5xInstalled; }
			set { isIb5xInstalled = value; }
		}

		public bool IsUseSoap
		{
			get { return isUseSoap; }
			set { isUseSoap = value; }
		}

		public bool IsUseSSL
		{
			get { return isUseSsl; }
			set { isUseSsl = value; }
		}

		public int SoapPort
		{
			get { return soapPort; }
			set { soapPort = value; }
		}

		public int SoapTimeout
		{
			get { return soapTimeout; }
			set { soapTimeout = value; }
		}

		public string User
		{
			get { return user; }
			set { user = value; }
		}

		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		public string Version
		{
			get { return version; }
			set { version = value; }
		}

		public AuthenticationModeValues AuthenticationMode
		{
			get { return authenticationMode; }
			set { authenticationMode = value; }
		}

		public string Uri
		{
			get
			{
				string type = IsUseSSL ? "https://" : "http://";
				if (System.Net.IPAddress.TryParse(Address, out var scopeId) && scopeId.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
				{
					return type + "[" + Address.Replace("%" + scopeId.ScopeId.ToString(), "") + "]:" + SoapPort.ToString();
				}

				return type + Address + ":" + SoapPort.ToString();
			}
		}

		public string VersionSystem
		{
			get { return versionsystem; }
			set { versionsystem = value; }
		}

		/// <summary>
		/// The dictionary is filled through SetRequestVersion and shared with clones.
		/// </summary>
		public Dictionary<FeatureList, string> RequestVersion
		{
			get { return requestVersion; }
		}

		public string SerialNumber
		{
			get { return serialNumber; }
			set { serialNumber = value; }
		}

		public bool UseCache
		{
			get { return useCache; }
			set { useCache = value; }
		}

		public Hashtable ToHashtable()
		{
			Hashtable hashtableRetVal = new Hashtable();
			ToHashtable(hashtableRetVal);

			return hashtableRetVal;
		}

		/// <summary>
		/// Writes into the caller's table, overwriting existing keys, and returns that same
		/// instance. Authentication mode and IsIB5xInstalled are not written. If a write fails, the
		/// keys set so far remain and the table is still returned.
		/// </summary>
		public Hashtable ToHashtable(Hashtable otherParams)
		{
			try
			{
				otherParams["address"] = Address;
				otherParams[SOAP_IS_USE] = isUseSoap;
				otherParams[SOAP_IS_USE_SSL] = isUseSsl;
				otherParams[SOAP_PASSWORD] = password;
				otherParams[SOAP_PORT] = soapPort;
				otherParams[SOAP_TIMEOUT] = soapTimeout;
				otherParams[SOAP_USER] = user;
				otherParams[SOAP_VERSION] = version;
				otherParams[SOAP_VERSION_SYSTEM] = versionsystem;
				otherParams[SOAP_SERIAL_NUMBER] = serialNumber;
				otherParams[SOAP_USE_CACHE] = useCache;
			}
			catch
			{
			}

			return otherParams;
		}

		/// <summary>
		/// Compares only the first two dot-separated numbers. Example: version "3.5.1" against
		/// "3.2" has equal majors and 2 ≤ 5, so the result is true; against "4.0" the result is
		/// false. A non-numeric part gives false. A null argument throws, because it is split
		/// before the try.
		/// </summary>
		public bool CheckBravaliaVersion(string minimumVertion)
		{
			if (string.IsNullOrEmpty(version) ||
				version == "Not support" ||
				version == "Not supported" ||
				version == "No")
			{
				return false;
			}

			string[] vs = version.Split('.');
			if (vs.Length < 2)
			{
				return false;
			}

			string[] mvs = minimumVertion.Split('.');
			if (mvs.Length < 2)
			{
				return false;
			}

			try
			{
				if (int.Parse(mvs[0]) > int.Parse(vs[0]))
				{
					return false;
				}
				else if (int.Parse(mvs[0]) < int.Parse(vs[0]))
				{
					return true;
				}
				else if (int.Parse(mvs[1]) > int.Parse(vs[1]))
				{
					return false;
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// A stored version that starts with "-------" always passes. Otherwise, non-digit
		/// characters become '0' before the comparison. Any parse failure, including a null
		/// argument, returns false.
		/// </summary>
		public bool CheckSystemVersion(string minimumSystemVertion)
		{
			try
			{
				if (string.IsNullOrEmpty(versionsystem) ||
					versionsystem == "Not support" ||
					versionsystem == "Not supported" ||
					versionsystem == "No")
				{
					return false;
				}

				if (versionsystem.StartsWith("-------"))
				{
					return true;
				}

				string[] vs = SoapParams.ConvertVersionString(versionsystem).Split('.');
				if (vs.Length < 2)
				{
					return false;
				}

				string[] mvs = minimumSystemVertion.Split('.');
				if (mvs.Length < 2)
				{
					return false;
				}

				if (int.Parse(mvs[0]) > int.Parse(vs[0]))
				{
					return false;
				}
				else if (int.Parse(mvs[0]) < int.Parse(vs[0]))
				{
					return true;
				}
				else if (int.Parse(mvs[1]) > int.Parse(vs[1]))
				{
					return false;
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Works like the string overload, but the required version comes from requestVersion. It
		/// returns false when no requirement was recorded for the feature.
		/// </summary>
		public bool CheckSystemVersion(FeatureList feature)
		{
			try
			{
				if (string.IsNullOrEmpty(versionsystem) ||
					versionsystem == "Not support" ||
					versionsystem == "Not supported" ||
					versionsystem == "No")
				{
					return false;
				}

				if (versionsystem.StartsWith("-------"))
				{
					return true;
				}

				string[] vs = SoapParams.ConvertVersionString(versionsystem).Split('.');
				if (vs.Length < 2)
				{
					return false;
				}

				if (!requestVersion.ContainsKey(feature))
				{
					return false;
				}
				string[] mvs = requestVersion[feature].Split('.');
				if (mvs.Length < 2)
				{
					return false;
				}

				if (int.Parse(mvs[0]) > int.Parse(vs[0]))
				{
					return false;
				}
				else if (int.Parse(mvs[0]) < int.Parse(vs[0]))
				{
					return true;
				}
				else if (int.Parse(mvs[1]) > int.Parse(vs[1]))
				{
					return false;
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Replaces each character that is not a digit or a dot with one '0', so the length is
		/// kept. Example: "V2.03a" becomes "02.030", which compares as major 2, minor 30.
		/// </summary>
		private static string ConvertVersionString(string input)
		{
			string retVal = string.Empty;

			foreach (char c in input)
			{
				if (char.IsDigit(c) || c == '.')
				{
					retVal += c;
				}
				else
				{
					retVal += "0";
				}
			}

			return retVal;
		}

		public void SetRequestVersion(FeatureList feature, string version)
		{
			requestVersion[feature] = version;
		}

		/// <summary>
		/// Does nothing unless SOAP is enabled. It records the first element of each of eight
		/// property results and leaves a feature unchanged when its vector is null or empty.
		/// Features not queried here, such as Emulation or Scan, only get a requirement through
		/// SetRequestVersion.
		/// </summary>
		public void SetFeatureList(string modelName)
		{
			if (IsUseSoap)
			{
				IDeviceController deviceController = (IDeviceController)DeviceController.GetController(modelName);
				RequestResult result = (RequestResult)deviceController.GetProperty(PropertyGetList.DM_GetRequestVersionNetworkSettings);
				if (result.VectorValue != null && result.VectorValue.Count > 0)
				{
					SetRequestVersion(FeatureList.NetworkSettings, (string)result.VectorValue[0]);
				}
				result = (RequestResult)deviceController.GetProperty(PropertyGetList.DM_GetRequestVersionUserList);
				if (result.VectorValue != null && result.VectorValue.Count > 0)
				{
					SetRequestVersion(FeatureList.UserList, (string)result.VectorValue[0]);
				}
				result = (RequestResult)deviceController.GetProperty(PropertyGetList.DM_GetRequestVersionAddressBook);
				if (result.VectorValue != null && result.VectorValue.Count > 0)
				{
					SetRequestVersion(FeatureList.AddressBook, (string)result.VectorValue[0]);
				}
				result = (RequestResult)deviceController.GetProperty(PropertyGetList.DM_GetRequestVersionCounters);
				if (result.VectorValue != null && result.VectorValue.Count > 0)
				{
					SetRequestVersion(FeatureList.Counters, (string)result.VectorValue[0]);
				}
				result = (RequestResult)deviceController.GetProperty(PropertyGetList.DM_GetRequestVersionJobLogs);
				if (result.VectorValue != null && result.VectorValue.Count > 0)
				{
					SetRequestVersion(FeatureList.JobLogs, (string)result.VectorValue[0]);
				}
				result = (RequestResult)deviceController.GetProperty(PropertyGetList.DM_GetRequestVersionJobStatus);
				if (result.VectorValue != null && result.VectorValue.Count > 0)
				{
					SetRequestVersion(FeatureList.JobStatus, (string)result.VectorValue[0]);
				}
				result = (RequestResult)deviceController.GetProperty(PropertyGetList.DM_GetRequestVersionAccounts);
				if (result.VectorValue != null && result.VectorValue.Count > 0)
				{
					SetRequestVersion(FeatureList.Accounts, (string)result.VectorValue[0]);
				}
				result = (RequestResult)deviceController.GetProperty(PropertyGetList.DM_GetRequestVersionRestartDevice);
				if (result.VectorValue != null && result.VectorValue.Count > 0)
				{
					SetRequestVersion(FeatureList.RestartDevice, (string)result.VectorValue[0]);
				}
			}
		}
		/// <summary>
		/// A shallow copy, so the clone shares the same requestVersion dictionary.
		/// </summary>
		public SoapParams Clone()
		{
			return (SoapParams)this.MemberwiseClone();
		}
	}
}
