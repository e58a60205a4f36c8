/*
 * Registers the notification feature's services in the dependency container and, on activation,
 * announces the notifications service together with the operation it serves and the application
 * event it listens for. InitializeInternal fills the service collection with singleton
 * registrations, covering template, worker, task-notification, user-notification, email,
 * data-access and auth services. ActivateInternal registers the service and then runs the
 * predefined-notifications database scenario. ShutdownInternal has nothing to release.
 */
using VELRITIX.Service.TaskNotifications.Services;
using VELRITIX.Service.TaskNotifications.Services.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.NotificationTemplates;
using VELRITIX.DataAccess.Data.Notifications;
using VELRITIX.Service.Notifications.Services;
using VELRITIX.Service.Notifications.Services.Abstract;
using OBROVIK.Utility.DomainModel.Event;

using OBROVIK.Utility.FeatureSupport;
using VELRITIX.Worker.Notifications.Services;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.Auth.Services;

using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Common.UpdateDBLocalization;
using OBROVIK.Utility.Ioc;

internal class NotificationsBootstrap : ServiceActivator
{
    /// <summary>
    /// Ties this activator to the Notification feature.
    /// </summary>
    public override Feature ServiceFeature => Feature.Notification;

    protected override void InitializeInternal(IServiceCollection services)
    {
        // Every registration here is a singleton, so each implementation and any state it holds is
        // shared across all requests for the container's lifetime.
        services.AddSingleton<INotificationTemplatesService, NotificationTemplatesService>();
        services.AddSingleton<INotificationsWorkerService, NotificationsWorkerService>();
        services.AddSingleton<ITaskNotificationsService, TaskNotificationsService>();
        services.AddSingleton<IDeviceNotificationTemplateDataAccess, DeviceNotificationTemplateDataAccess>();
        services.AddSingleton<IEmailSender, EmailSender>();
        // UserNotificationsService is registered under both the local and the OBROVIK interface,
        // each yielding its own singleton instance rather than one shared object.
        services.AddSingleton<IUserNotificationsService, UserNotificationsService>();
        services.AddSingleton<OBROVIK.Service.Notifications.Services.Abstract.IUserNotificationsService,
            UserNotificationsService>();
        services.AddSingleton<INotificationDataAccess, NotificationDataAccess>();
        services.AddSingleton<IAuthService, AuthService>();
    }

    protected override void ActivateInternal(IDependencyInjection dependencyContainer)
    {
        // Declares a single operation type handled and a single subscribed event type;
        // PersistTaskFinished is also the only event TaskNotificationsController acts on.
        RegisterService("notifications-service",
            ServiceName.NotificationService,
            new OperationType[] { OperationType.SendDeviceNotificationByTemplate },
            new[] { ApplicationEventType.PersistTaskFinished });

        // Runs the predefined-notifications update scenario each time the service activates, after
        // the service has been registered.
        UpdateDbScenarioUtility.ExecuteScenario(new UpdatePredefinedNotificationsScenarioStrategy());
    }

    protected override void ShutdownInternal()
    {
    }
}
