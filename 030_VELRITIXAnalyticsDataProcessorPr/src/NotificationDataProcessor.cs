/*
 * Serializes collected notification data into a JSON maintenance record for the
 * NotificationMaintenance type. It copies the template count and rewrites two keyed collections
 * into dictionaries with string keys.
 */
using System.Linq;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using Newtonsoft.Json;
using VELRITIX.Analytics.DataModel.Notification;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.NotificationMaintenance)]
    internal class NotificationDataProcessor : BaseDataProcessor<NotificationsInformation>
    {
        public NotificationDataProcessor() : base(DataModelType.NotificationMaintenance)
        {
        }

        protected override string GetSerializedDataModel(NotificationsInformation collectorModel)
        {
            return JsonConvert.SerializeObject(new NotificationMaitenanceInformation
            {
                CreatedTemplatesCount = collectorModel.CreatedTemplatesCount,
                NotificationTypesCreated = collectorModel.NotificationTypesCreated.ToDictionary(item => item.Key.ToString(), item => item.Value),
                TriggerEventAndAlertType = collectorModel.TriggerEventAndAlertType.ToDictionary(item => item.Key.ToString(), item => item.Value)
            });
        }
    

    }
}
