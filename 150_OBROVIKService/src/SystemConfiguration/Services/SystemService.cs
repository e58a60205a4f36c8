using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.Service.SystemConfiguration.Models;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    /// <summary>
    /// <see cref="ISystemService"/> keeping the settings in the system configuration store.
    /// </summary>
    public class SystemService : ISystemService
    {
        private const string FunctionSettingsKey = "FunctionSettings";
        private const string EulaKey = "Eula";

        private readonly Lazy<ISystemConfigurationDataAccess> _dataAccess = IoC.Instance().GetLazy<ISystemConfigurationDataAccess>();
        private readonly Lazy<IOptions<AppSettings>> _appSettings = IoC.Instance().GetLazy<IOptions<AppSettings>>();
        private readonly Lazy<ILogger<SystemService>> _logger = IoC.Instance().GetLazy<ILogger<SystemService>>();
        private readonly Lazy<ISystemDataAccess> _systemDataAccess = IoC.Instance().GetLazy<ISystemDataAccess>();

        /// <summary>
        /// The stored settings; before any are stored, smart discovery is on unless the program's
        /// configuration disables it.
        /// </summary>
        public FunctionSettings GetFunctionSettings()
        {
            var stored = _dataAccess.Value.GetValue<FunctionSettings>(FunctionSettingsKey);

            if (stored != null)
            {
                return stored;
            }

            return new FunctionSettings
            {
                EnableSmartDiscovery = !(_appSettings.Value?.Value?.DisableSmartDiscovery ?? false)
            };
        }

        public void SetFunctionSettings(FunctionSettings functionSettings)
        {
            if (functionSettings == null)
            {
                throw new ArgumentNullException(nameof(functionSettings));
            }

            _dataAccess.Value.SetValue(FunctionSettingsKey, functionSettings);
            _logger.Value?.LogInformation($"SetFunctionSettings(): smart discovery enabled: {functionSettings.EnableSmartDiscovery}");
        }

        public bool IsEulaAccepted()
        {
            return _dataAccess.Value.GetValue<EulaAcceptance>(EulaKey)?.Accepted ?? false;
        }

        public bool SetEula(bool accepted, string userLogin, bool isLocalCaller)
        {
            try
            {
                _dataAccess.Value.SetValue(EulaKey, new EulaAcceptance { Accepted = accepted, UserLogin = userLogin, Date = DateTime.UtcNow });
                _logger.Value?.LogInformation($"SetEula(): accepted: {accepted}, user: {userLogin}, on this machine: {isLocalCaller}");
                return true;
            }
            catch (Exception ex)
            {
                _logger.Value?.LogError($"SetEula(): {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// The informational version of the program, as its start logs it.
        /// </summary>
        public string GetSystemVersion()
        {
            return Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
        }

        /// <summary>
        /// The proxy for connections outside the network, as stored.
        /// </summary>
        public ExternalProxySettings GetExternalProxySettings()
        {
            return _systemDataAccess.Value.GetProxySettings();
        }

        /// <summary>
        /// Stored where <see cref="ISystemDataAccess.GetProxySettings"/> reads it.
        /// </summary>
        public bool SetExternalProxySettings(ExternalProxySettings settings)
        {
            try
            {
                _dataAccess.Value.SetValue(SystemDataAccess.ProxySettingsKey, settings ?? throw new ArgumentNullException(nameof(settings)));
                return true;
            }
            catch (Exception ex)
            {
                _logger.Value?.LogError($"SetExternalProxySettings(): {ex.Message}");
                return false;
            }
        }
    }
}
