/*
 * Maps the model's ApplicationStateType to the SOAP APPLICATION_STATE_TYPE and back through one
 * static table holding three pairs, where Error pairs with APPLICATION_ERROR.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using VELRITIX.AccessDevice.HyPASController.Models;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.Converters;

internal sealed class ApplicationStateTypeConverter
{
    private static readonly Dictionary<ApplicationStateType, APPLICATION_STATE_TYPE> Map = new()
    {
        {ApplicationStateType.Ready, APPLICATION_STATE_TYPE.READY},
        {ApplicationStateType.Running, APPLICATION_STATE_TYPE.RUNNING},
        {ApplicationStateType.Error, APPLICATION_STATE_TYPE.APPLICATION_ERROR}
    };

    public APPLICATION_STATE_TYPE Convert(ApplicationStateType applicationStateType)
    {
        APPLICATION_STATE_TYPE result;
        // Any ApplicationStateType value outside the three keys throws ArgumentException carrying
        // the parameter name as its message.
        if (Map.ContainsKey(applicationStateType)) result = Map[applicationStateType];
        else throw new ArgumentException("applicationStateType");
        return result;
    }

    public ApplicationStateType Convert(APPLICATION_STATE_TYPE applicationStateType)
    {
        var result = ApplicationStateType.Ready;
        // The reverse lookup scans the table values, and an unlisted SOAP state falls back to
        // Ready rather than throwing, so callers cannot tell it from a real READY.
        if (Map.ContainsValue(applicationStateType))
            foreach (var entry in Map)
                if (entry.Value == applicationStateType)
                {
                    result = entry.Key;
                    break;
                }

        return result;
    }
}
