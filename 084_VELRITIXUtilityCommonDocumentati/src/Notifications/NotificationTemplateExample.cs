/*
 * Builds one enabled notification template that watches a single source for changes in the
 * IsReadyForPrinting tracked property. It lists three numeric device property codes and one
 * recipient.
 */
using System;

namespace VELRITIX.Utility.Common.DocumentationExamples.Notifications;

public class NotificationTemplateExample : OBROVIK.Utility.Common.DocumentationExamples.IProvideExamples
{
    public object GetExamples()
    {
        // TriggerValue is the string "33" produced by 33.ToString(), paired with the OnlyIfValueIs
        // setting. UnresolvedTime is set to 100, while the occurrence part of TriggerParams is
        // left unset.
        var result = new VELRITIX.Utility.DomainModel.Notifications.NotificationTemplate()
        {
            IsEnabled = true,
            IsInbox = true,
            Name = "NoPaper or PaperJam alert notification",
            Recipients = new[] {"recipient@mail.example",},
            Source = new[] { "PD_KYSNBR9070237" },
            DeviceProperties = new []{5002, 5003, 5010 },
            Trigger = new OBROVIK.Utility.DomainModel.TaskManager.TriggerDefinition
            {
                PropertyName = OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.TrackedProperty.IsReadyForPrinting,
                TriggerEvent = OBROVIK.Utility.DomainModel.TaskManager.Enum.TriggerEventType.EverytimeItChanges,
                TriggerParams = new OBROVIK.Utility.DomainModel.TaskManager.TriggerSettingsParams
                {
                    time = new OBROVIK.Utility.DomainModel.TaskManager.UnresolvedTime
                    {
                        time = 100
                    }
                },
                TriggerSetting = OBROVIK.Utility.DomainModel.TaskManager.Enum.TriggerSettings.OnlyIfValueIs,
                TriggerValue = 33.ToString(),
            }
        };
        return result;
    }
}
