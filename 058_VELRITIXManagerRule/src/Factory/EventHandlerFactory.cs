/*
 * Maps an event kind to the handler object that processes it, building a new instance on each call
 * so handlers share no state through the factory. CreateApplicationEventHandler covers application
 * events, lets several pairs of event types share one handler, and throws for any type it does not
 * list. CreatePropertyChangedEventHandler picks a specialised handler for alert, toner and device
 * status properties. For every other property it falls back to the plain
 * PropertyChangedEventHandler, so it never throws. Handlers come from both the VELRITIX and
 * OBROVIK namespaces, and some are written with full names to fix which namespace's class is
 * built.
 */
using VELRITIX.Manager.Rule.EventHandler;
using VELRITIX.Manager.Rule.EventHandler.ApplicationEventHandlers;
using VELRITIX.Manager.Rule.EventHandler.Abstract;
using VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers;
using OBROVIK.Manager.Rule.EventHandler;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Manager.Rule.Factory;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using System;

namespace VELRITIX.Manager.Rule.Factory
{
    public class EventHandlerFactory : IEventHandlerFactory
    {
        public IEventHandler<ApplicationEventModel> CreateApplicationEventHandler(ApplicationEventType eventType)
        {
            switch (eventType)
            {
                // Both discovery events share one handler, and EventModelFactory gives both of
                // them a DevicesDiscoveredEventModel.
                case ApplicationEventType.DevicesDiscovered:
                case ApplicationEventType.NewDevicesDiscovered:
                    return new VELRITIX.Manager.Rule.EventHandler.DevicesDiscoveredHandler();
                case ApplicationEventType.OBROVIKStarted:
                    return new OBROVIKStartedHandler();
                case ApplicationEventType.UserSessionBegin:
                    return new UserSessionBeginHandler();
                case ApplicationEventType.DevicesDeleted:
                    return new DevicesDeletedHandler();
                // Plain TaskFinished is handled the same way as a persistent task finish.
                case ApplicationEventType.TaskFinished:
                case ApplicationEventType.PersisTaskFinished:
                    return new PersisTaskFinishedHandler();
                case ApplicationEventType.TempTaskFinished:
                    return new TempTaskFinishedHandler();
                case ApplicationEventType.PersisTaskStarted:
                    return new PersisTaskStartedHandler();
                case ApplicationEventType.TempTaskStarted:
                    return new TempTaskStartedHandler();
                case ApplicationEventType.MaintenanceStart:
                    // This handler comes from the OBROVIK namespace, not the VELRITIX one, unlike the
                    // GW maintenance restart handler below.
                    return new OBROVIK.Manager.Rule.EventHandler.ApplicationEventHandlers.MaintenanceStartHandler();
                case ApplicationEventType.GWDevicesDiscovered:
                    return new GWDevicesDiscoveredHanlder();
                case ApplicationEventType.GWReset:
                    return new GWResetHandler();
                // Both polling-completed events go to the same handler.
                case ApplicationEventType.GWPollingCompleted:
                case ApplicationEventType.EventGWPollingCompleted:
                    return new GWPollingCompletedHandler();
                case ApplicationEventType.GWManualRegistered:
                    return new GWManualRegisteredHandler();
                case ApplicationEventType.GWCertificateAdded:
                    return new GWCertificateAddedHandler();
                case ApplicationEventType.GWCertificateDeleted:
                    return new GWCertificateDeletedHandler();
                // GWResolved has no handler named after it, and its model from EventModelFactory
                // is the base ApplicationEventModel.
                case ApplicationEventType.GWResolved:
                    return new GWLicenseAddedHandler();
                case ApplicationEventType.GWMaintenanceRestart:
                    return new VELRITIX.Manager.Rule.EventHandler.ApplicationEventHandlers.GWMaintenanceRestartHandler();
                case ApplicationEventType.GWDeviceOfflineStatusChanged:
                    return new VELRITIX.Manager.Rule.EventHandler.ApplicationEventHandlers.GWDeviceOfflineStatusChangedHandler();
                // Any type not listed above throws here instead of getting a default handler,
                // unlike the property-changed factory below.
                default:
                    throw new System.Exception(string.Format("No Application Event Handler Found For Type {0}", eventType));
            }
        }

        /// <summary>
        /// The declared return type is the VELRITIX PropertyChangedEventHandler, so every case must
        /// return that class or one derived from it.
        /// </summary>
        public VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers.PropertyChangedEventHandler CreatePropertyChangedEventHandler(TrackedProperty eventType)
        {
            switch (eventType)
            {
                case TrackedProperty.Alert:
                    return new AlertChangedEventHandler();
                // The nine count properties go to the prediction handler: the four cartridge
                // counts, the overall waste count and the four per-colour waste counts.
                case TrackedProperty.BlackCartridgeCount:
                case TrackedProperty.CyanCartridgeCount:
                case TrackedProperty.MagentaCartridgeCount:
                case TrackedProperty.YellowCartridgeCount:
                case TrackedProperty.WasteCount:
                case TrackedProperty.BlackWasteCount:
                case TrackedProperty.CyanWasteCount:
                case TrackedProperty.MagentaWasteCount:
                case TrackedProperty.YellowWasteCount:
                    return new VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers.TonerPredictionEventHandler();
                // The eight cartridge and waste toner level properties share the level-changed
                // handler.
                case TrackedProperty.BlackCartridge:
                case TrackedProperty.CyanCartridge:
                case TrackedProperty.MagentaCartridge:
                case TrackedProperty.YellowCartridge:
                case TrackedProperty.BlackWasteToner:
                case TrackedProperty.CyanWasteToner:
                case TrackedProperty.MagentaWasteToner:
                case TrackedProperty.YellowWasteToner:
                    return new TonerLevelChangedEventHandler();
                case TrackedProperty.DeviceStatus:
                    return new VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers.DeviceStatusChangedEventHandler();
                case TrackedProperty.UnshrinkedAlert:
                    return new UnshrinkedAlertChangedEventHandler();
                // Any other property gets the base handler rather than an error.
                default:
                    return new VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers.PropertyChangedEventHandler();
            }
        }
    }
}
