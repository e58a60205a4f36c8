/*
 * Binds DeviceSettingsValues for ASP.NET Core. It first tries JSON from the request body. If that
 * yields nothing, it falls back to the indexed form values found under the model name. It always
 * finishes synchronously with a completed task.
 */
using System;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Binders
{
    public class DeviceSettingsValuesModelBinder : DeviceSettingsModelBinder, IModelBinder
    {
        private readonly Lazy<ILogger<DeviceSettingsValuesModelBinder>> _lazyLogger =
            IoC.Instance().GetLazy<ILogger<DeviceSettingsValuesModelBinder>>();

        private ILogger<DeviceSettingsValuesModelBinder> Logger => _lazyLogger.Value;

        public Task BindModelAsync(ModelBindingContext bindingContext)
        {
            if (GetDeviceSettingsValuesFromBody<DeviceSettingsValues>(bindingContext))
                return Task.CompletedTask;

            // Runs when the body was blank or failed to parse. The Success set here replaces any
            // Failed result left by a bad JSON body, and it wraps null when the form held nothing.
            var deviceSettingsValues = base.GetDeviceSettingsValuesFromForm(bindingContext.ValueProvider, bindingContext.ModelName);

            bindingContext.Result = ModelBindingResult.Success(deviceSettingsValues);

            return Task.CompletedTask;
        }
    }
}
