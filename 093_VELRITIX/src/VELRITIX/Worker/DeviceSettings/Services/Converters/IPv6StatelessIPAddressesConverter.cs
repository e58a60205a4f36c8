/*
 * Converts a device-side stateless IPv6 address list into a nested settings map for the UI, with
 * one sub-map per non-null address. Each sub-map holds the address text and its prefix length
 * under ids built from a base id and the address's 1-based position. Only the device-to-UI
 * direction is overridden here.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.Converters
{
  public class IPv6StatelessIPAddressesConverter : ConverterInfo
  {
    private int _optionId = 0;

    public IPv6StatelessIPAddressesConverter(int? propertyId = 0)
    {
      Mste = MsteValueType.Complex;
      _optionId = propertyId.GetValueOrDefault();
    }

    public override object MsteToUi(object msteValue, byte spType)
    {
      if (msteValue == null)
        return null;

      if (msteValue is IPv6StatelessAddress ipv6StatelessAddresses)
      {
        DeviceSettingsValues valuesForComplexProperty = new DeviceSettingsValues();

        // The prefix-length list is read at the same index as the address, so it needs at least as
        // many entries as the address list.
        for (int i = 0; i < ipv6StatelessAddresses.Ipv6StatelessAddress.Count; i++)
        {
          if (ipv6StatelessAddresses.Ipv6StatelessAddress[i].Value != null)
          {
            valuesForComplexProperty.Add(ExtendPropertyId(10031, i + 1), CreateD10031(new KeyValuePair<string, int>(ipv6StatelessAddresses.Ipv6StatelessAddress[i].Value.ToString(), ipv6StatelessAddresses.Ipv6StatelessPrefixLength[i]), i + 1));
          }
        }

        // If there are no entries, or every address is null, the result is null rather than an
        // empty map.
        if (valuesForComplexProperty.Count == 0)
          return null;

        return valuesForComplexProperty;
      }

      return null;
    }

    private DeviceSettingsValues CreateD10031(KeyValuePair<string, int> pair, int i)
    {
      DeviceSettingsValues result = new DeviceSettingsValues();
      result.Add(GetId(10031, i), pair.Key);
      result.Add(GetId(10035, i), pair.Value);
      return result;
    }

    private int ExtendPropertyId(int id, int i)
    {
      // Outer key for an address slot, e.g. ExtendPropertyId(10031, 2) = 1003102.
      return id * 100 + i;
    }

    private int GetId(int id, int i)
    {
      // Inner key for a field of an address slot, e.g. GetId(10031, 2) = 10031200 for the address
      // and GetId(10035, 2) = 10035200 for its prefix length.
      return id * 1000 + (100 * i);
    }
  }
}
