/*
 * Resolves a security model once, in the constructor, by looking up the real model name in the
 * settings catalog, and fails at construction with AuthenticationSettingsNotSupported when the
 * catalog has no such entry. After that, GetModel hands back the stored model and Reinitialize
 * only logs, while every read or write throws the same not-supported error naming the display
 * model name, so a caller can inspect the model but never get or apply values.
 */
using System.Collections;
using System.Collections.Generic;
using AuthSettings;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.NetworkGroupsController.Abstract;
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;
using VELRITIX.AccessDevice.NetworkGroupsController.Exceptions;
using VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling;
using VELRITIX.AccessDevice.NetworkGroupsController.Models;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.NetworkGroupsController
{
    /// <summary>
    /// Authentication settings controller for models whose catalog entry names the web service
    /// protocol (PACControllerType.BravaLia). The model comes from the settings catalog as for
    /// SNMP; the parts hold no web service contract for reading or writing the authentication
    /// settings, so reading and writing report the settings as not supported.
    /// </summary>
    public sealed class WsdlAuthenticationSettingsController : IAuthenticationSettingsController
    {
        /// <summary>
        /// Set once from the catalog and never null after construction, since a missing entry
        /// throws.
        /// </summary>
        private readonly SecurityModel _currentModel;
        /// <summary>
        /// Name used only in log and error text; the lookup goes by the separate real model name.
        /// </summary>
        private readonly string _modelName;

        /// <summary>
        /// Field initializers run before the constructor body, so the logger is ready for the first
        /// log call.
        /// </summary>
        private readonly ILogger<WsdlAuthenticationSettingsController> _logger = IoC.Instance().Get<ILogger<WsdlAuthenticationSettingsController>>();

        public WsdlAuthenticationSettingsController(Hashtable parameters, string modelName, string realModelName, string[] credentials, AdaptorParams adaptorParams)
        {
            _logger.LogDebug($"WsdlAuthenticationSettingsController(parameters, {modelName}, {realModelName}, credentials, adaptorParams) started");
            _modelName = modelName;
            _currentModel = ModelRegistry.GetInstance().GetSettingsCatalog().GetModel(realModelName);
            if (_currentModel == null)
            {
                _logger.LogError($"WsdlAuthenticationSettingsController(): Cannot find {realModelName} model in configuration file.");
                // This message names realModelName, whereas the later errors name _modelName.
                throw new PACControllerException(NetworkGroupErrorCode.AuthenticationSettingsNotSupported, string.Format("Device {0} does not support Authentication Settings.", realModelName));
            }
        }

        public SecurityModel GetModel()
        {
            return _currentModel;
        }

        /// <summary>
        /// Nothing beyond the model is cached, so there is nothing to reload.
        /// </summary>
        public void Reinitialize()
        {
            _logger.LogDebug("Reinitialize() started");
        }

        public SecurityValue GetSettingsValue()
        {
            _logger.LogError($"GetSettingsValue(): Authentication Settings of {_modelName} are not served over the web service.");
            throw new PACControllerException(NetworkGroupErrorCode.AuthenticationSettingsNotSupported, string.Format("Device {0} does not support Authentication Settings.", _modelName));
        }

        /// <summary>
        /// Throws before touching securitySettings, so no partial write and no result list is ever
        /// produced.
        /// </summary>
        public List<DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>> SetSettingsValue(SecurityValue securitySettings)
        {
            _logger.LogError($"SetSettingsValue(): Authentication Settings of {_modelName} are not served over the web service.");
            throw new PACControllerException(NetworkGroupErrorCode.AuthenticationSettingsNotSupported, string.Format("Device {0} does not support Authentication Settings.", _modelName));
        }
    }
}
