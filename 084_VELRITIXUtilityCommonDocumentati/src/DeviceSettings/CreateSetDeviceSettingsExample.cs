/*
 * Builds a sample request that schedules a device settings task. The request carries task
 * metadata, immediate scheduling, retry settings, a trigger definition and, as its parameters, a
 * settings map keyed by numeric setting ids. One value in that map is itself a list of settings
 * maps, so the values can nest.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.Common.DocumentationExamples;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Utility.Common.DocumentationExamples.DeviceSettings;

public class CreateSetDeviceSettingsExample : IProvideExamples
{
    public object GetExamples()
    {
        // Both dependent maps set settings 5500 and 5501 but give those two ids different value
        // pairs.
        var dependsValue1 = new DeviceSettingsValues { { 5500, "Custom 1" }, { 5501, "Light" } };
        var dependsValue2 = new DeviceSettingsValues { { 5500, "Custom 2" }, { 5501, "Normal 2" } };

        var masterDependsValues = new List<DeviceSettingsValues> { dependsValue1, dependsValue2 };

        // Setting 10000004 takes the list of dependent maps instead of a string, so this map's
        // initializer accepts both kinds of value for a key.
        var values = new DeviceSettingsValues
        {
            { 20115, "On" },
            { 6131, "Text + Photo (Book/Magazine)" },
            { 10000004, masterDependsValues },
        };

        var taskInformation = new ScheduleTaskDeviceSettingsRequest
        {
            TaskName = "Task name",
            Schedule = TaskTrigger.Immediately,
            Description = "description",
            ReplicateDeviceId = "testId",
            Retries = 1,
            RetryInterval = 10,
            ScheduleTime = 10000000,
            TriggerDefinition = new TriggerDefinition()
            {
                PropertyName = TrackedProperty.ActiveTasks,
                TriggerEvent = TriggerEventType.OnJobAdded,
                TriggerParams = new TriggerSettingsParams(),
                TriggerSetting = TriggerSettings.Device,
                TriggerValue = "string",
            },
        };

        var deviceSettingsInformation = new SetDeviceSettingsInformation
        {
            IsRestartAutomatic = false,
            Values = values,
        };

        // Params is assigned after the initializer, with automatic restart turned on and the
        // values map built above.
        taskInformation.Params = new SetDeviceSettingsInformation
        {
            IsRestartAutomatic = true,
            Values = values,
        };

        return taskInformation;
    }
}
