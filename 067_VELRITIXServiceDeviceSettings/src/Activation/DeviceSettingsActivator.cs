/*
 * Registers the device settings feature's services, validators, result converters, data access and
 * worker classes with the dependency injection container, mapping each interface to one
 * implementation. The class ties these registrations to Feature.DeviceSettings through
 * ServiceFeature and adds them in InitializeInternal. Every registration is a singleton, so the
 * container builds one instance per interface and gives that same object to every consumer. Any
 * field kept in these classes is therefore shared by all callers.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.DeviceSettings;
using VELRITIX.Service.DeviceSettings.Services;
using VELRITIX.Service.DeviceSettings.Services.Abstract;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters;
using VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.Mste;
using VELRITIX.Worker.DeviceSettings.Services.Mste.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.Mste.Validation;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;
using VELRITIX.Worker.DeviceSettings.Services.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.MessageBoard;
using VELRITIX.Worker.DeviceSettings.Services.MessageBoard.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PasswordsProtector;
using VELRITIX.Worker.DeviceSettings.Services.PasswordsProtector.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.Validation;
using VELRITIX.Worker.DeviceSettings.Services.Validation.Abstract;
using VELRITIX.Worker.DeviceSettings.Services;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;

namespace VELRITIX.Service.DeviceSettings.Activation
{
    public class DeviceSettingsActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.DeviceSettings;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // AddSingleton only records the mapping, and construction waits until the first
            // resolve. Because of that, the order of these lines does not matter for constructor
            // dependencies between the services. If the same interface were registered twice, the
            // later line would win when a single instance is resolved.
            services.AddSingleton<IDeviceSettingsService, DeviceSettingsService>();
            services.AddSingleton<IValuesValidator, ValuesValidator>();
            services.AddSingleton<IPropertyMapManager, PropertyMapManager>();
            services.AddSingleton<IDeviceSettingsWorkerService, DeviceSettingsWorkerService>();
            services.AddSingleton<IDeviceSettingsDeviceInfoService, DeviceSettingsDeviceInfoService>();
            services.AddSingleton<IMsteXmlValidator, MsteXmlValidator>();
            services.AddSingleton<IMsteValuesConverter, MsteValuesConverter>();
            services.AddSingleton<ISetDeviceSettingsResultConverter, SetDeviceSettingResultConverter>();
            services.AddSingleton<IDeviceSettingsDataAccess, DeviceSettingsDataAccess>();
            services.AddSingleton<IMessageBoardDataAccess, MessageBoardDataAccess>();
            services.AddSingleton<IMessageBoardService, MessageBoardService>();
            services.AddSingleton<IMessageBoardWorkerService, MessageBoardWorkerService>();
            services.AddSingleton<IDetailedStatusResultConverter, DetailedStatusResultConverter>();
            services.AddSingleton<IDeviceSettingsPasswordProtectorService, DeviceSettingsPasswordProtectorService>();
        }

        /// <summary>
        /// Nothing is released here. The container disposes the singletons it built, if they
        /// implement IDisposable, when the container itself is disposed.
        /// </summary>
        protected override void ShutdownInternal()
        {
        }
    }
}
