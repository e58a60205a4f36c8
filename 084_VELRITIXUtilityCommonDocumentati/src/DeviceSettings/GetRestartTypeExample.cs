/*
 * Returns sample restart types for three devices: one needs a device restart, one needs a network
 * restart, and the third is built with the single-argument constructor, which leaves the restart
 * mode to that constructor.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using OBROVIK.Utility.Common.DocumentationExamples;

namespace VELRITIX.Utility.Common.DocumentationExamples.DeviceSettings;

public class GetRestartTypeExample : IProvideExamples
{
    public object GetExamples()
    {
        return new List<RestartTypeResult>()
        {
            new RestartTypeResult("deviceId", DeviceSettingsRestartMode.DeviceRestart),
            new RestartTypeResult("deviceId2", DeviceSettingsRestartMode.NetworkRestart),
            new RestartTypeResult("deviceId3"),
        };
    }
}
