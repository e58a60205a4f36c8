/*
 * Turns the JSON payload of an application event into the model class that matches its event type.
 * It pairs with EventHandlerFactory, which uses the same event type to pick the handler. Each case
 * deserializes with Newtonsoft.Json into one concrete ApplicationEventModel class, and unknown
 * types throw before any parsing. After deserialization the requested event type is written onto
 * the model, replacing any type the JSON carried.
 */
using VELRITIX.Utility.DomainModel.Event.EventArgsModel;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Maintenance;
using OBROVIK.Manager.Rule.Factory;
using System;

namespace VELRITIX.Manager.Rule.Factory
{
    public class EventModelFactory : IEventModelFactory
    {
        public ApplicationEventModel CreateApplicationEventModel(ApplicationEventType eventType, string jsonModel)
        {
            // Starts null and is set by exactly one case below; the default case throws instead.
            ApplicationEventModel model = null;

            switch (eventType)
            {
                case ApplicationEventType.OBROVIKStarted:
                    model = JsonConvert.DeserializeObject<OBROVIKStartedEventModel>(jsonModel);
                    break;
                case ApplicationEventType.UserSessionBegin:
                    model = JsonConvert.DeserializeObject<UserSessionBeginEventModel>(jsonModel);
                    break;
                // Both discovery events produce a DevicesDiscoveredEventModel, which
                // DevicesDiscoveredHandler reads its DeviceIds from.
                case ApplicationEventType.DevicesDiscovered:
                case ApplicationEventType.NewDevicesDiscovered:
                    model = JsonConvert.DeserializeObject<DevicesDiscoveredEventModel>(jsonModel);
                    break;
                // TaskFinished and PersisTaskFinished parse into the same model type.
                case ApplicationEventType.TaskFinished:
                case ApplicationEventType.PersisTaskFinished:
                    model = JsonConvert.DeserializeObject<PersisTaskFinishedEventModel>(jsonModel);
                    break;
                case ApplicationEventType.TempTaskFinished:
                    model = JsonConvert.DeserializeObject<TempTaskFinishedEventModel>(jsonModel);
                    break;
                case ApplicationEventType.PersisTaskStarted:
                    model = JsonConvert.DeserializeObject<PersisTaskStartedEventModel>(jsonModel);
                    break;
                case ApplicationEventType.TempTaskStarted:
                    model = JsonConvert.DeserializeObject<TempTaskStartedEventModel>(jsonModel);
                    break;
                case ApplicationEventType.MaintenanceStart:
                    model = JsonConvert.DeserializeObject<MaintenanceEventModel>(jsonModel);
                    break;
                case ApplicationEventType.DevicesDeleted:
                    model = JsonConvert.DeserializeObject<DevicesDeletedEventModel>(jsonModel);
                    break;
                case ApplicationEventType.GWDevicesDiscovered:
                    model = JsonConvert.DeserializeObject<GWDevicesDiscoveredEventModel>(jsonModel);
                    break;
                case ApplicationEventType.GWReset:
                    model = JsonConvert.DeserializeObject<GWResetEventModel>(jsonModel);
                    break;
                case ApplicationEventType.GWPollingCompleted:
                case ApplicationEventType.EventGWPollingCompleted:
                    model = JsonConvert.DeserializeObject<GWPollingCompletedEventModel>(jsonModel);
                    break;
                case ApplicationEventType.GWManualRegistered:
                    model = JsonConvert.DeserializeObject<GWManualRegisterdEventModel>(jsonModel);
                    break;
                // Certificate added, certificate deleted and device offline status changes all
                // parse into CertificateEventModel, though the handler factory gives each its own
                // handler.
                case ApplicationEventType.GWCertificateAdded:
                case ApplicationEventType.GWCertificateDeleted:
                case ApplicationEventType.GWDeviceOfflineStatusChanged:
                    model = JsonConvert.DeserializeObject<CertificateEventModel>(jsonModel);
                    break;
                // GWResolved is read as the base ApplicationEventModel, so only the base fields
                // are filled.
                case ApplicationEventType.GWResolved:
                    model = JsonConvert.DeserializeObject<ApplicationEventModel>(jsonModel);
                    break;
                case ApplicationEventType.GWMaintenanceRestart:
                    model = JsonConvert.DeserializeObject<GWMaintenanceRestartEventModel>(jsonModel);
                    break;
                default:
                    throw new Exception(string.Format("No Application Event Model Found For Type {0}", eventType));
            }

            // Because the type is set after parsing, aliases such as NewDevicesDiscovered stay
            // distinct from DevicesDiscovered, even though both produce the same model class.
            model.EventType = eventType;
            return model;
        }
    }
}
