/*
 * Reads the device's firmware version entries into a Hashtable keyed by each entry's type name,
 * with the version string as the value. Ui2Vo passes values through unchanged, and Initialize only
 * stores the property.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using DeviceInformation = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
  internal class FirmwareVersionConvertor : IPropertyConvertor
  {
    private static readonly ILogger<ArrayConvertor> Log = Logger.Create<ArrayConvertor>();
    private KmwsDeviceController.KmwsProperty property;

    public void Initialize(System.Collections.Generic.List<System.Xml.XmlNode> nodes, KmwsDeviceController.KmwsProperty property)
    {
      this.property = property;
    }

    /// <summary>
    /// Returns null when value is not a VERSION_INFORMATION_ENTRY array. An empty array gives an
    /// empty Hashtable.
    /// </summary>
    public object Vo2Ui(object value)
    {
      if (!(value is DeviceInformation.VERSION_INFORMATION_ENTRY[]))
        return null;
      Hashtable hashtable = new Hashtable();
      foreach (DeviceInformation.VERSION_INFORMATION_ENTRY versionInformationEntry in (DeviceInformation.VERSION_INFORMATION_ENTRY[]) value)
      {
        string version;
        string key = versionInformationEntry.type.ToString();
        if (versionInformationEntry.version != null)
          version = versionInformationEntry.version;
        else
          version = (string) null;
        // Hashtable.Add throws ArgumentException if two entries share a type; nothing here catches
        // it, so the exception reaches the caller. A null version is stored as a null value under
        // its key.
        hashtable.Add(key, version);
      }
      return hashtable;
    }

    public object Ui2Vo(object value)
    {
      return value;
    }
  }
}
