using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using OBROVIK.Utility.Common.Common;
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Dns;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
  /// <summary>
  /// this class encapsulates Target information for SNMP session.
  /// </summary>
  public class SnmpTarget : Target
  {
    /// <summary>
    /// Read community name
    /// </summary>
    public const string SNMP_READ_COMMUNITY = "snmp-readcomm";

    /// <summary>
    /// Write community name
    /// </summary>
    public const string SNMP_WRITE_COMMUNITY = "snmp-writecomm";

    /// <summary>
    /// UDP Port number for destination
    /// </summary>
    public const string SNMP_PORT = "snmp-port";

    /// <summary>
    /// timeout.
    /// </summary>
    public const string SNMP_TIMEOUT = "snmp-timeout";

    /// <summary>
    /// number of retries when timed-out.
    /// </summary>
    public const string SNMP_RETRIES = "snmp-retry";

    /// <summary>
    /// Size of receive buffer for SNMP packet
    /// </summary>
    public const string SNMP_BUFFER_SIZE = "receive-buffer-size";

    /// <summary>
    /// IP address property for this target.
    /// </summary>
    public const string SNMP_ADDRESS = "address";

    /// <summary>
    /// protocol version.
    /// </summary>
    public const string SNMP_VERSION = "snmp-version";

    /// <summary>
    /// this property indicates level of authentication.(SNMPv3 only)
    /// </summary>
    public const string SNMP_V3_LEVEL = "snmp-v3-level";

    /// <summary>
    /// this property indicates encription use for SNMPv3 message.(SNMPv3 only)
    /// </summary>
    public const string SNMP_V3_ENCRYPTION = "snmp-v3-encryption";

    /// <summary>
    /// this property indicates encription algorithm for authentication.(SNMPv3 only)
    /// </summary>
    public const string SNMP_V3_HASH = "snmp-v3-hash";

    /// <summary>
    /// SNMP user.(SNMPv3 only)
    /// </summary>
    public const string SNMP_V3_USER = "snmp-v3-usr";

    /// <summary>
    /// SNMP password.(SNMPv3 only)
    /// </summary>
    public const string SNMP_V3_PASSWORD = "snmp-v3-pwd";

    /// <summary>
    /// SNMP privacy password.(SNMPv3 only)
    /// </summary>
    public const string SNMP_V3_PRIVACY_PASSWORD = "snmp-v3-priv-pwd";

    /// <summary>
    /// SNMP context name.(SNMPv3 only)
    /// </summary>
    public const string SNMP_V3_CONTEXT_NAME = "snmp-v3-context";

    /// <summary>
    /// Defaults used when a key is missing: community "public", port 161, timeout 5000 ms, buffer
    /// 0xffff (65535) bytes, v3 AuthPriv with AES and SHA1. Retry and version fall back to the zero
    /// value of their type.
    /// </summary>
    private int retry;
    private string readcomm = "public";
    private string writecomm = "public";
    private int port = 161;
    private int timeout = 5000;
    private int bufferSize = 0xffff;
    private SecLevel securityLevel = SecLevel.AuthPriv;
    private PrivProtocol privProtocol = PrivProtocol.AES;
    private AuthProtocol authProtocol = AuthProtocol.SHA1;
    private ProtocolVersion version;
    private string user = string.Empty;
    private string authPwd = string.Empty;
    private string authContext = string.Empty;
    private string privPwd = string.Empty;

    /// <summary>
    /// Every key is optional; a missing key keeps the field default. Values are cast directly, so a
    /// key holding the wrong boxed type throws InvalidCastException. For example a port stored as a
    /// string or long fails to unbox to int.
    /// </summary>
    public SnmpTarget(Hashtable targetinfo) : base(targetinfo)
    {
      var value = targetinfo[SNMP_PORT];
      if (value != null)
      {
        port = (int)value;
      }

      value = targetinfo[SNMP_TIMEOUT];
      if (value != null)
      {
        timeout = (int)value;
      }

      // Null values count as missing, so a stored null keeps the default rather than clearing the
      // field.
      value = targetinfo[SNMP_READ_COMMUNITY];
      if (value != null)
      {
        readcomm = (string)value;
      }

      value = targetinfo[SNMP_WRITE_COMMUNITY];
      if (value != null)
      {
        writecomm = (string)value;
      }

      value = targetinfo[SNMP_BUFFER_SIZE];
      if (value != null)
      {
        bufferSize = (int)value;
      }

      value = targetinfo[SNMP_VERSION];
      if (value != null)
      {
        version = (ProtocolVersion)value;
      }

      value = targetinfo[SNMP_RETRIES];
      if (value != null)
      {
        retry = (int)value;
      }

      value = targetinfo[SNMP_V3_LEVEL];
      if (value != null)
      {
        securityLevel = (SecLevel)value;
      }

      value = targetinfo[SNMP_V3_ENCRYPTION];
      if (value != null)
      {
        privProtocol = (PrivProtocol)value;
      }

      value = targetinfo[SNMP_V3_HASH];
      if (value != null)
      {
        authProtocol = (AuthProtocol)value;
      }

      value = targetinfo[SNMP_V3_USER];
      if (value != null)
      {
        user = (string)value;
      }

      value = targetinfo[SNMP_V3_PASSWORD];
      if (value != null)
      {
        authPwd = (string)value;
      }

      value = targetinfo[SNMP_V3_PRIVACY_PASSWORD];
      if (value != null)
      {
        privPwd = (string)value;
      }

      value = targetinfo[SNMP_V3_CONTEXT_NAME];
      if (value != null)
      {
        authContext = (string)value;
      }
    }

    /// <summary>
    /// create SnmpTarget object.
    /// </summary>
    /// <param name="addr">transport address.</param>
    public SnmpTarget(UdpAddress addr)
    {
      // A null address throws ArgumentException rather than ArgumentNullException. A port of 0
      // keeps the default port 161.
      if (addr == null)
      {
        throw new ArgumentException("addr parameter is null.");
      }

      SetAddress(addr.GetInetAddress());
      if (addr.Port != 0)
      {
        port = addr.Port;
      }
    }

    /// <summary>
    /// Defined UDP Port number for destination
    /// </summary>
    public int Port
    {
      get
      {
        return port;
      }
      set
      {
        port = value;
      }
    }

    /// <summary>
    /// community string for SNMPv1,v2
    /// </summary>
    public string ReadCommunity
    {
      get
      {
        return readcomm;
      }
      set
      {
        readcomm = value;
      }
    }

    /// <summary>
    /// community string for SNMPv1,v2
    /// </summary>
    public string WriteCommunity
    {
      get
      {
        return writecomm;
      }
      set
      {
        writecomm = value;
      }
    }

    /// <summary>
    /// transport timeout in milliseconds.
    /// </summary>
    public int Timeout
    {
      get
      {
        return timeout;
      }
      set
      {
        timeout = value;
      }
    }

    /// <summary>
    /// size of packet buffer.
    /// </summary>
    public int ReceiveBufferSize
    {
      get
      {
        return bufferSize;
      }
      set
      {
        bufferSize = value;
      }
    }

    /// <summary>
    /// the number of request retry.
    /// </summary>
    public int Retry
    {
      get
      {
        return retry;
      }
      set
      {
        retry = value;
      }
    }

    /// <summary>
    /// This property indicates an authentication level of this target. (SNMPv3 only)
    /// </summary>
    public SecLevel Level
    {
      get
      {
        return securityLevel;
      }
      set
      {
        securityLevel = value;
      }
    }

    /// <summary>
    /// Privacy protocol in SNMPv3.
    /// </summary>
    public PrivProtocol PrivProtocol
    {
      get
      {
        return privProtocol;
      }
      set
      {
        privProtocol = value;
      }
    }

    /// <summary>
    /// Authentication protocol in SNMPv3.
    /// </summary>
    public AuthProtocol AuthProtocol
    {
      get
      {
        return authProtocol;
      }
      set
      {
        authProtocol = value;
      }
    }

    /// <summary>
    /// Security name (User name) in SNMPv3.
    /// </summary>
    public string User
    {
      get
      {
        return user;
      }
      set
      {
        user = value;
      }
    }

    /// <summary>
    /// Authentication password in SNMPv3.
    /// </summary>
    public string Password
    {
      get
      {
        return authPwd;
      }
      set
      {
        authPwd = value;
      }
    }

    /// <summary>
    /// Privacy Password in SNMPv3 encripted transaction.
    /// </summary>
    public string PrivacyPassword
    {
      get
      {
        return privPwd;
      }
      set
      {
        privPwd = value;
      }
    }


    /// <summary>
    /// version of SNMP protocol.
    /// </summary>
    public ProtocolVersion Protocol
    {
      get
      {
        return version;
      }
      set
      {
        version = value;
      }
    }

    /// <summary>
    /// Builds a new address from the current Address and port on each call, so later changes to
    /// Port show in the next result.
    /// </summary>
    public UdpAddress GetAddress()
    {
      return new UdpAddress(Address, port);
    }

    /// <summary>
    /// context name of the remote agent NMSv3 application.
    /// </summary>
    public string ContextName
    {
      get
      {
        return authContext;
      }
      set
      {
        authContext = value;
      }
    }

    /// <summary>
    /// convert to Hashtable.
    /// <p>
    /// Key string is defined public static filed in SnmpTarget.
    /// <p>
    /// key ---------------------- SnmpTarget(value) ----------------------------
    /// <br>SNMP_READ_COMMUNITY ... target.ReadCommunity(String)
    /// <br>SNMP_WRITE_COMMUNITY . target.WriteCommunity(String)
    /// <br>SNMP_PORT ............. target.Port(int)
    /// <br>SNMP_TIMEOUT .......... target.Timeout(int)
    /// <br>SNMP_RETRIES .......... target.Retry(int)
    /// <br>SNMP_BUFFER_SIZE ...... target.ReceiveBufferSize(int)
    /// <br>SNMP_ADDRESS .......... target.Address(String)
    /// <br>SNMP_VERSION .......... target.Protocol(ProtocolVersion)
    /// <br>SNMP_V3_LEVEL.......... target.Level(SecLevel)
    /// <br>SNMP_V3_ENCRYPTION..... target.PrivProtocol(PrivProtocol)
    /// <br>SNMP_V3_HASH........... target.AuthProtocol(AuthProtocol)
    /// <br>SNMP_V3_USER........... target.User(String)
    /// <br>SNMP_V3_PASSWORD....... target.Password(String)
    /// <br>SNMP_V3_PRIVACY_PASSWORD... target.PrivacyPassword(String)
    /// <br>SNMP_V3_CONTEXT_NAME.... target.ContextName(String)
    /// </summary>
    /// <returns>result.</returns>
    public override Hashtable ToHashtable()
    {
      // Base entries come first and are then overwritten by the SNMP keys, so SNMP_ADDRESS always
      // holds Address as a string. Credentials are written as plain strings.
      Hashtable targetinfo = base.ToHashtable();
      targetinfo[SNMP_READ_COMMUNITY] = readcomm;
      targetinfo[SNMP_WRITE_COMMUNITY] = writecomm;
      targetinfo[SNMP_PORT] = port;
      targetinfo[SNMP_TIMEOUT] = timeout;
      targetinfo[SNMP_RETRIES] = retry;
      targetinfo[SNMP_BUFFER_SIZE] = bufferSize;
      // Throws when Address has not been set.
      targetinfo[SNMP_ADDRESS] = Address.ToString();
      targetinfo[SNMP_VERSION] = version;
      targetinfo[SNMP_V3_LEVEL] = securityLevel;
      targetinfo[SNMP_V3_ENCRYPTION] = privProtocol;
      targetinfo[SNMP_V3_HASH] = authProtocol;
      targetinfo[SNMP_V3_USER] = user;
      targetinfo[SNMP_V3_PASSWORD] = authPwd;
      targetinfo[SNMP_V3_PRIVACY_PASSWORD] = privPwd;
      targetinfo[SNMP_V3_CONTEXT_NAME] = authContext;
      return targetinfo;
    }

  }
}
