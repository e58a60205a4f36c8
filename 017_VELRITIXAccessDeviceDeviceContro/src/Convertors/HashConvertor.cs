/*
 * Converts the secure-protocol hash setting between the device's SECURE_PROTOCOLS_HASH_TYPE array
 * and UI forms, and compares two Hash values. Vo2Ui turns the enum array into a list of
 * "SHA1"/"SHA2" strings. Ui2Vo accepts either a Hash object with "On"/"Off" flags or a
 * List<string> of those names. Conversion errors are logged and yield null. AreEqual is a static
 * comparison that treats a null flag as matching an "Off" flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Types;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
  internal class HashConvertor : IPropertyConvertor
  {
    private static readonly ILogger<HashConvertor> Log = Logger.Create<HashConvertor>();

    public void Initialize(System.Collections.Generic.List<System.Xml.XmlNode> nodes, KmwsDeviceController.KmwsProperty property)
    {
    }

    /// <summary>
    /// Null input gives null, and enum values other than SHA1 and SHA2 are skipped. An input that
    /// is not a SECURE_PROTOCOLS_HASH_TYPE array makes the "as" cast produce null, so the foreach
    /// throws and the catch returns null.
    /// </summary>
    public object Vo2Ui(object value)
    {
      ArrayList arrayList = new ArrayList();
      if (value == null)
        return null;
      try
      {
        foreach (VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SECURE_PROTOCOLS_HASH_TYPE secureProtocolsHashType in value as VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SECURE_PROTOCOLS_HASH_TYPE[])
        {
          switch (secureProtocolsHashType)
          {
            case VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SECURE_PROTOCOLS_HASH_TYPE.SHA1:
              arrayList.Add("SHA1");
              continue;
            case VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SECURE_PROTOCOLS_HASH_TYPE.SHA2:
              arrayList.Add("SHA2");
              continue;
            default:
              continue;
          }
        }
      }
      catch (Exception ex)
      {
        HashConvertor.Log.LogError("Vo2Ui(): Exception caught:", ex);
        return null;
      }
      return arrayList;
    }

    /// <summary>
    /// Returns null for null input or a failed conversion, otherwise an array that may be empty
    /// when nothing is on.
    /// </summary>
    public object Ui2Vo(object value)
    {
      System.Collections.Generic.List<VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SECURE_PROTOCOLS_HASH_TYPE> secureProtocolsHashTypeList = new System.Collections.Generic.List<VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SECURE_PROTOCOLS_HASH_TYPE>();
      if (value == null)
        return null;
      try
      {
        if (value is VELRITIX.AccessDevice.DeviceController.Types.Hash)
        {
          // Only the exact, case-sensitive string "On" enables a protocol. For example Sha1 "On"
          // and Sha2 "Off" give [SHA1].
          if ((value as VELRITIX.AccessDevice.DeviceController.Types.Hash).Sha1 != null && (value as VELRITIX.AccessDevice.DeviceController.Types.Hash).Sha1.Equals("On"))
            secureProtocolsHashTypeList.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SECURE_PROTOCOLS_HASH_TYPE.SHA1);
          if ((value as VELRITIX.AccessDevice.DeviceController.Types.Hash).Sha2 != null && (value as VELRITIX.AccessDevice.DeviceController.Types.Hash).Sha2.Equals("On"))
            secureProtocolsHashTypeList.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SECURE_PROTOCOLS_HASH_TYPE.SHA2);
        }
        else
        {
          // Any value that is neither a Hash nor a List<string> fails this cast; the catch logs it
          // and returns null. Names other than "SHA1" and "SHA2" are ignored.
          foreach (string str in (System.Collections.Generic.List<string>) value)
          {
            switch (str)
            {
              case "SHA1":
                secureProtocolsHashTypeList.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SECURE_PROTOCOLS_HASH_TYPE.SHA1);
                break;
              case "SHA2":
                secureProtocolsHashTypeList.Add(VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SECURE_PROTOCOLS_HASH_TYPE.SHA2);
                break;
            }
          }
        }
      }
      catch (Exception ex)
      {
        HashConvertor.Log.LogError("Ui2Vo(): Exception caught:", ex);
        return null;
      }
      return secureProtocolsHashTypeList.ToArray();
    }

    /// <summary>
    /// Returns true when both are null, and false when only one is null or either is not a Hash.
    /// Otherwise both flags must match.
    /// </summary>
    public static bool AreEqual(object first, object second)
    {
      if (first == null && second == null)
        return true;
      if (first == null || second == null || (!(first is VELRITIX.AccessDevice.DeviceController.Types.Hash) || !(second is VELRITIX.AccessDevice.DeviceController.Types.Hash)))
        return false;
      VELRITIX.AccessDevice.DeviceController.Types.Hash hash1 = first as VELRITIX.AccessDevice.DeviceController.Types.Hash;
      VELRITIX.AccessDevice.DeviceController.Types.Hash hash2 = second as VELRITIX.AccessDevice.DeviceController.Types.Hash;
      bool sha1Matches;
      // An "Off" on the second value is matched by null or "Off" on the first; any other value
      // needs exact equality. The rule is one-sided: first null and second "Off" match, but first
      // "Off" and second null do not.
      if (hash2.Sha1 == "Off")
        sha1Matches = hash1.Sha1 == null && hash2.Sha1 == "Off" || hash1.Sha1 == "Off" && hash2.Sha1 == "Off";
      else
        sha1Matches = hash1.Sha1 == hash2.Sha1;
      bool sha2Matches;
      if (hash2.Sha2 == "Off")
        sha2Matches = hash1.Sha2 == null && hash2.Sha2 == "Off" || hash1.Sha2 == "Off" && hash2.Sha2 == "Off";
      else
        sha2Matches = hash1.Sha2 == hash2.Sha2;
      return sha1Matches & sha2Matches;
    }
  }
}
