/*
 * Turns a device stateless IPv6 address list into a nested UI settings map, with one sub-map per
 * non-null address. The sub-maps are keyed by 1-based position under base id 60661. Each sub-map
 * holds only the address text. The int half of the pair carries the loop index and is never
 * stored. Only device-to-UI conversion is provided.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.Converters
{
  public class OptionNICIPv6StatelessIPAddressConverter : ConverterInfo
  {
    private int _optionId = 0;

    public OptionNICIPv6StatelessIPAddressConverter(int? propertyId = 0)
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

        for (int i = 0; i < ipv6StatelessAddresses.Ipv6StatelessAddress.Count; i++)
        {
          if ((ipv6StatelessAddresses.Ipv6StatelessAddress[i].Value != null))
          {            
            // The pair's int is the 0-based index, which CreateD10031 does not read; only the
            // address string reaches the map.
            valuesForComplexProperty.Add(ExtendPropertyId(60661, i + 1), CreateD10031(new KeyValuePair<string, int>(ipv6StatelessAddresses.Ipv6StatelessAddress[i].Value.ToString(), i), i + 1));
          }
        }

        // If there are no addresses, or all of them are null, the result is null instead of an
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
      result.Add(GetId(60661, i), pair.Key);

      return result;
    }

    private int ExtendPropertyId(int id, int i)
    {
      // Outer key per address, e.g. (60661, 1) gives 6066101.
      return id * 100 + i;
    }

    private int GetId(int id, int i)
    {
      // Inner key per address, e.g. (60661, 1) gives 60661100 and (60661, 2) gives 60661200.
      return (id * 1000) + (100 * i);
    }
  }
}
