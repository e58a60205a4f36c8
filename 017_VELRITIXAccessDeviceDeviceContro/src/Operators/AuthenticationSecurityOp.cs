/*
 * Locks and unlocks the device user list over SNMP by writing to one of two lock OIDs: it tries
 * the first and falls back to the extended one when a SET fails. Unlocking writes the login and
 * password in a length-prefixed binary layout, and the two OIDs differ in how the password length
 * is encoded. IsUserSecurityUnlocked reads the lock state back. All messages go through the SNMP
 * adaptor obtained from AdaptorFactory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public sealed class AuthenticationSecurityOp
  {
    private const String KmUserListSecurtyLock = "1.3.6.1.4.1.1347.42.24.1.6.0";
    private const String KmUserListSecurtyLockExt = "1.3.6.1.4.1.1347.42.24.1.16.0";
    /// <summary>
    /// LockSecurity writes LockValue, and IsUserSecurityUnlocked treats a read of exactly
    /// UnlockValue as unlocked.
    /// </summary>
    private const String LockValue = "FFFFFFFFFFFFFFF";
    private const String UnlockValue = "F";

    /// <summary>
    /// This byte is appended as the last byte of either layout when the login uses local
    /// authentication.
    /// </summary>
    private const byte LocalAuthentication = 1;

    private readonly Target _target;

    public AuthenticationSecurityOp(Target target)
    {
      _target = target;
    }

    public bool LockSecurity()
    {
      // A SET counts as successful only when ErrorStatus is 0. The extended OID is tried only
      // after the first one fails.
      var ret = SendSetMessage(KmUserListSecurtyLock, LockValue);
      if (!ret)
        ret = SendSetMessage(KmUserListSecurtyLockExt, LockValue);
      return ret;
    }

    public bool UnlockSecurity(LoginParams logicParams)
    {
      var paramArray = new string[] { logicParams.UserAccessLogin, logicParams.UserAccessPassword };
      var data = GenerateSecurityMessage(paramArray, logicParams.IsLocalAuthentication);
      // When the password exceeds 255 UTF-8 bytes, the datagram is empty; that skips the first OID
      // and goes straight to the extended layout.
      var result = data.Length != 0 && SendSetMessage(KmUserListSecurtyLock, data);
      if (!result)
      {
        data = GenerateSecurityMessageExt(paramArray, logicParams.IsLocalAuthentication);
        result = SendSetMessage(KmUserListSecurtyLockExt, data);
      }
      return result;
    }

    public bool IsUserSecurityUnlocked()
    {
      // Returns true only when both OIDs read exactly "F". If the first read differs, the final
      // comparison fails on it and the second OID is never read. A failed read yields the empty
      // string, so it counts as locked.
      string userSecurity = SendGetMessage(KmUserListSecurtyLock);
      if (string.CompareOrdinal(userSecurity, UnlockValue) == 0)
      {
        userSecurity = SendGetMessage(KmUserListSecurtyLockExt);
      }
      return string.CompareOrdinal(userSecurity, UnlockValue) == 0;
    }

    private string SendGetMessage(string oid)
    {
      string result = string.Empty;
      SnmpData snmpData = GetSnmpAdaptor().SendGet((SnmpTarget)_target, oid);

      if (snmpData.ErrorStatus == 0)
      {
        // Anything other than a successful read of an octet value returns the empty string, as
        // does a value made of a single NUL byte.
        SnmpValue snmpValue = snmpData.ToValue(0);
        if (snmpValue != null)
        {
          byte[] octet = snmpValue.Octet;
          if (octet != null)
          {
            result = Encoding.UTF8.GetString(octet);
            if (result.Equals("\0"))
            {
              result = string.Empty;
            }
          }
        }
      }

      return result;
    }

    private bool SendSetMessage(string oid, byte[] message)
    {
      SnmpValue snmpValue = new SnmpValue();
      snmpValue.Type = SnmpType.OctetString;
      snmpValue.SetValue(message);

      return GetSnmpAdaptor().SendSet((SnmpTarget)_target, oid, snmpValue).ErrorStatus == 0;
    }

    private bool SendSetMessage(string oid, string message)
    {
      SnmpValue snmpValue = new SnmpValue();
      snmpValue.Type = SnmpType.OctetString;
      snmpValue.SetValue(message);

      return GetSnmpAdaptor().SendSet((SnmpTarget)_target, oid, snmpValue).ErrorStatus == 0;
    }

    private static byte[] GenerateSecurityMessage(IList<string> credentials, bool isLocalAuth)
    {
      UTF8Encoding encoding = new UTF8Encoding();
      byte[] datagram;
      byte[] login = encoding.GetBytes(credentials[0]);
      byte[] password = encoding.GetBytes(credentials[1]);

      // The password length must fit in its one-byte prefix. Example: login "ab", password "xyz"
      // and local authentication give eight bytes: 2, 'a', 'b', 3, 'x', 'y', 'z', 1.
      if (password.Length > byte.MaxValue)
      {
        return new byte[0];
      }

      byte loginDataLength = (byte)login.Length;
      byte passwordDataLength = (byte)password.Length;

      if (isLocalAuth)
      {
        datagram = new byte[1 + loginDataLength + 1 + passwordDataLength + 1];
      }
      else
      {
        datagram = new byte[1 + loginDataLength + 1 + passwordDataLength];
      }

      new[] { loginDataLength }.CopyTo(datagram, 0);
      login.CopyTo(datagram, 1);
      new[] { passwordDataLength }.CopyTo(datagram, 1 + loginDataLength);
      password.CopyTo(datagram, 1 + loginDataLength + 1);

      if (isLocalAuth)
      {
        datagram[datagram.Length - 1] = LocalAuthentication;
      }

      return datagram;
    }

    private static byte[] GenerateSecurityMessageExt(IList<string> credentials, bool isLocalAuth)
    {

      UTF8Encoding encoding = new UTF8Encoding();
      byte[] datagram;
      byte[] login = encoding.GetBytes(credentials[0]);
      byte[] password = encoding.GetBytes(credentials[1]);
      // The extended layout writes the password length as four ASCII decimal digits instead of one
      // byte; for example, a 3-byte password gives "0003". The login length is still a single
      // byte.
      string passwordlengthstr = password.Length.ToString().PadLeft(4, '0');

      byte loginDataLength = (byte)login.Length;
      byte[] passwordlength = encoding.GetBytes(passwordlengthstr);

      //total length for array
      if (isLocalAuth)
      {
        datagram = new byte[1 + loginDataLength + 4 + password.Length + 1];
      }
      else
      {
        datagram = new byte[1 + loginDataLength + 4 + password.Length];
      }

      //first byte contains username length
      new[] { loginDataLength }.CopyTo(datagram, 0);
      login.CopyTo(datagram, 1);
      passwordlength.CopyTo(datagram, 1 + loginDataLength);
      password.CopyTo(datagram, 1 + loginDataLength + 4);

      if (isLocalAuth)
      {
        datagram[datagram.Length - 1] = LocalAuthentication;
      }
      return datagram;
    }


    public static ISnmpAdaptor GetSnmpAdaptor()
    {
      return AdaptorFactory.Instance.GetSnmpAdaptor();
    }
  }
}
