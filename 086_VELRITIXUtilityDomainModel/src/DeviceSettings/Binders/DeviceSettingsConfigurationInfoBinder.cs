/*
 * Binds a DeviceSettingsConfigurationInfo during MVC model binding. The provider returns a new
 * binder only for that exact model type. The binder first tries the inherited body reader and
 * falls back to form values when that reports nothing bound. For the form path it finds the
 * settings property by reflection to build the value-provider key and reads the values through the
 * base class. It then wraps them in a new DeviceSettingsConfigurationInfo as the successful
 * result.
 */
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Binders
{
    public class DeviceSettingsConfigurationInfoModelBinder : DeviceSettingsModelBinder, IModelBinder
    {
        /// <summary>
        /// Held as a Lazy, so the logger is only obtained when Value is first read, which here
        /// happens only on the error path.
        /// </summary>
        private readonly Lazy<ILogger<DeviceSettingsConfigurationInfoModelBinder>> _logger = IoC.Instance().GetLazy<ILogger<DeviceSettingsConfigurationInfoModelBinder>>();

        public Task BindModelAsync(ModelBindingContext bindingContext)
        {
            // A true return means the body reader has already finished binding, so the form
            // fallback below is skipped entirely.
            if(GetDeviceSettingsValuesFromBody<DeviceSettingsConfigurationInfo>(bindingContext))
            {
                return Task.CompletedTask;
            }

            //try to define device setting key
            string deviceSettingsValuesKey;
            {
                // Only the property type is matched. The first property typed exactly
                // DeviceSettingsValues supplies the name, and binding is marked failed and logged
                // when there is none.
                var prop = bindingContext.ModelType.GetProperties().FirstOrDefault(a => a.PropertyType == typeof(DeviceSettingsValues));
                if(prop == null)
                {
                    bindingContext.Result = ModelBindingResult.Failed();
                    _logger.Value.LogError("BindModelAsync. DeviceSettingsConfigurationInfo doesn't contain DeviceSettingsValues property");
                    return Task.CompletedTask;
                }

                // Builds the form prefix; for example, model name "info" and property "Values"
                // give "info.Values".
                deviceSettingsValuesKey = $"{bindingContext.ModelName}.{prop.Name}";
            }

            //read standard array
            var deviceSettings = GetDeviceSettingsValuesFromForm(bindingContext.ValueProvider, deviceSettingsValuesKey!);

            // No values were found in the form, so bindingContext.Result is left unchanged and no
            // model is produced.
            if(deviceSettings == null)
            {
                return Task.CompletedTask;
            }

            var dsci = new DeviceSettingsConfigurationInfo() { DeviceSetting = deviceSettings };
            bindingContext.Result = ModelBindingResult.Success(dsci);

            return Task.CompletedTask;
        }
    }

    public class DeviceSettingsConfigurationInfoProvider : IModelBinderProvider
    {
        public IModelBinder? GetBinder(ModelBinderProviderContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            // The comparison is on the exact type, so derived types fall through to the null
            // return, which lets MVC consult its other providers.
            if (context.Metadata.ModelType == typeof(DeviceSettingsConfigurationInfo))
            {
                return new DeviceSettingsConfigurationInfoModelBinder();
            }

            return null;
        }
    }
}
