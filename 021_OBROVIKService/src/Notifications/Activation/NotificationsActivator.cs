/*
 * Wires the notification feature into the host. InitializeInternal adds email sending, user
 * notifications, notification data access and auth to the service collection, and ActivateInternal
 * registers the service under a name. Shutdown releases nothing.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Notifications;
using OBROVIK.Service.Auth.Services;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.Notifications.Services;
using VELRITIX.Service.Notifications.Services;
using VELRITIX.Service.Notifications.Services.Abstract;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.DependencyInjection;

namespace OBROVIK.Service.Notifications.Activation
{
    class NotificationsActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.Notification;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Each registration is a singleton, so a single instance of each type is shared by
            // every consumer for the container's lifetime.
            services.AddSingleton<IEmailSender, EmailSender>();
            services.AddSingleton<IUserNotificationsService, UserNotificationsService>();
            services.AddSingleton<INotificationDataAccess, NotificationDataAccess>();
            services.AddSingleton<IAuthService, AuthService>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // Pairs the string key with the ServiceName value.
            RegisterService("notifications-service", ServiceName.NotificationsService);
        }

        protected override void ShutdownInternal() { }
    }
}
