/*
 * Converts fax encryption keys between a device ArrayList and a UI map keyed by position. MsteToUi
 * numbers the elements from 1, under keys built from the configured property id. UiToMste drops
 * the keys and returns the values as a string array in the map's enumeration order. With property
 * id 0, MsteToUi produces an empty map.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Log;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using System.Collections;

namespace VELRITIX.Worker.DeviceSettings.Services.Converters;

public class FaxEncryptionKeyConverter : ConverterInfo
{
    private static readonly ILogger<FaxEncryptionKeyConverter> _logger = Logger.Create<FaxEncryptionKeyConverter>();
    
    private int _propertyId;

    /// <summary>
    /// A null propertyId is stored as 0, which turns off MsteToUi's mapping.
    /// </summary>
    public FaxEncryptionKeyConverter(MsteValueType mste = MsteValueType.ArrayList, int? propertyId = 0)
    {
       this.Mste = mste;
       _propertyId = propertyId ?? default;
    }

    public override object MsteToUi(object msteValue, byte spType)
    {
        DeviceSettingsValues newPropertyValue = new DeviceSettingsValues();
        // An empty map, never null, is returned when the property id is 0, when the value is not
        // an ArrayList, or when the list is empty.
        if (_propertyId != 0 && msteValue is ArrayList)
        {
            // Convert string array to DeviceSettingsValues for ui
            var msteArray = msteValue as ArrayList;
            if (msteArray != null && msteArray.Count > 0)
            {
                for (var i = 0; i < msteArray.Count; i++)
                {
                    // Element i is keyed at id*100+i+1; for example, id 7 gives 701, 702 and so
                    // on.
                    newPropertyValue.Add(ConvertPropertyIdToRegisterId(_propertyId, i + 1), msteArray[i]);
                }
            }
        }

        return newPropertyValue;
    }

    /// <summary>
    /// A null input gives an empty array. Every value must be a string, or Cast throws when ToArray
    /// runs.
    /// </summary>
    public override object UiToMste(object uiValue)
    {
        DeviceSettingsValues uiValues =
            uiValue == null ? null : JsonConvert.DeserializeObject<DeviceSettingsValues>(uiValue.ToString());

        ArrayList value = new ArrayList();
        if (uiValues is not null)
        {
            // Convert DeviceSettingsValues to string array for mste
            foreach (var key in uiValues)
            {
                value.Add(key.Value);
            }
        }

        return value.Cast<string>().ToArray();
    }
    
    /// <summary>
    /// Id 0 maps to 0 whatever the position, which matches the zero check in MsteToUi.
    /// </summary>
    private static int ConvertPropertyIdToRegisterId(int id, int i = 0)
    {
        return id == 0 ? id : id * 100 + i;
    }
}
