/*
 * Reads the fax password column of an external address book grid from MSTE XML. Each item's value
 * passes through EncryptionDesHelper.Protect, and the results are returned as a JSON string array.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.DeviceSettings.GenericModels;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.GenericDictionary;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors;

internal class ExternalAddressBookFaxPassConvertor : ArrayPasswordWithEmptyValuesConvertor
{
    internal override string DesirializeMste(XElement element, int propertyId)
    {
        var deviceValues = new List<string>();
        // One helper instance serves every item in the element.
        var helper = new EncryptionDesHelper(true);
        foreach (var item in element.Descendants(Constants.ItemTag))
        {
            var valueAttribute = item.Attribute(Constants.ValueAttributeTag);
            if (valueAttribute == null)
            {
                _log.LogError("DeserializeDomainRestrictionGrid Cannot get value attribute {0}", item);
                // A missing value still adds an empty string, so the array keeps exactly one entry
                // per item, in item order.
                deviceValues.Add(string.Empty);
                continue;
            }

            var value = helper.Protect(valueAttribute.Value);
            deviceValues.Add(value);
        }

        return JsonHelpers.Serialize(deviceValues.ToArray());
    }
}
