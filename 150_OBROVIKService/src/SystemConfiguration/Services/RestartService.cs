using System;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using OBROVIK.Main.ProcessController;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    /// <summary>
    /// <see cref="IRestartService"/> through the host restarter, as the service registry's restart
    /// does: the restart is asked for, then the host stops.
    /// </summary>
    public class RestartService : IRestartService
    {
        private readonly Lazy<ILogger<RestartService>> _logger = IoC.Instance().GetLazy<ILogger<RestartService>>();

        public void RestartHosts()
        {
            var restarter = IoC.Instance().Get<IHostRestarter>();
            var lifetime = IoC.Instance().Get<IHostApplicationLifetime>();
            if (restarter == null || lifetime == null)
            {
                _logger.Value?.LogError("RestartHosts(): the host cannot be restarted from here");
                return;
            }

            restarter.Restart();
            lifetime.StopApplication();
        }
    }
}
