/*
 * Builds a sample list of task operations that holds one settings update. The operation's
 * Parameters field is a settings request serialized to a JSON string with Newtonsoft.Json.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Common.DocumentationExamples;
using OBROVIK.Utility.DomainModel.TaskManager;
using Newtonsoft.Json;

namespace VELRITIX.Utility.Common.DocumentationExamples.DeviceSettings;

public class GetSetDeviceSettingsTaskOperationsExample : IProvideExamples
{
    public object GetExamples()
    {
        var result = new List<Operation>();

        const int originalImageCopy = 6131;

        var deviceSettingsValues = new DeviceSettingsValues();

        var request = new SetDeviceSettingsInformation
        {
            IsRestartAutomatic = true,
            Values = deviceSettingsValues,
        };

        // The entry must be added before SerializeObject runs, because Parameters stores the
        // finished JSON string and any later change to the map would not reach it.
        deviceSettingsValues.Add(originalImageCopy, "Text + Photo (Printer Output)");

        result.Add(new Operation
        {
            Type = OperationType.UpdateDeviceSettings,
            Parameters = JsonConvert.SerializeObject(request),
        });

        return result;
    }
}
