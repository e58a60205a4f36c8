/*
 * Maps an address book name read from a device to a standard name, using that device's own list of
 * external address books. Names in a fixed local list pass through unchanged. Any other name
 * triggers a fetch of the device's external address books, whose enable states and names are given
 * to ExternalAddressBookMapper. When the mapper returns null, the original text is returned.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.AccessDevice.DeviceController.Utility;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.Worker.DeviceSettings.Services.Converters;

public class ExternalAddressBookConverter : MapConverter
{
    private static readonly ILogger<ExternalAddressBookConverter> _logger =
        Logger.Create<ExternalAddressBookConverter>();

    /// <summary>
    /// Names treated as already standard; a value equal to one of them skips the device lookup
    /// entirely.
    /// </summary>
    private List<string> _localAddressBook = new List<string>
        { "Machine address book", "External address book 1", "External address book 2", "External address book 3", "External address book 4" };

    public ExternalAddressBookConverter(IReadOnlyList<MapValue> values, MsteValueType mste = MsteValueType.String)
        : base(values, mste) { }

    /// <summary>
    /// Returns the input object unchanged when deviceId or value is null, or when value is a local
    /// name. Otherwise it returns a string: either the mapper's result or the value's text.
    /// </summary>
    public object ConvertExternalAddressBookToStandard(string deviceId, object value)
    {
        if (deviceId != null && value != null && !_localAddressBook.Contains(value.ToString()))
        {
            var exAddbookParams = new DeviceAdaptorParamsProvider().GetAdaptorParams(deviceId);
            var deviceSettingsPropertiesExtractor = new DeviceSettingsPropertiesExtractor(exAddbookParams);
            var getExternalAddressBook = deviceSettingsPropertiesExtractor.GetExternalAddressBook();
            // The two lists are parallel: entry i of each describes the same address book, in the
            // order the device returned them.
            ArrayList onOff = new ArrayList();
            ArrayList exTransmissionServerNames = new ArrayList();
            if (getExternalAddressBook is not null)
            {
                var exAddbookInfo = getExternalAddressBook;
                // A null or error result leaves both lists empty, and the mapper is still called
                // with them.
                if (getExternalAddressBook is not AccessDevice.DeviceController.ErrorResult)
                {
                    foreach (ExtAddressBook item in exAddbookInfo.VectorValue)
                    {
                        if (item.Enable == true)
                            onOff.Add("ON");
                        else
                            onOff.Add("OFF");
                        exTransmissionServerNames.Add(item.AddressBookName);
                    }
                }
            }

            var mapper = new ExternalAddressBookMapper(onOff, exTransmissionServerNames);
            var resAddressBookName = mapper.ConvertToStandardName($"{value.ToString()}");
            return resAddressBookName ?? value.ToString();
        }

        return value;
    }
}
