using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using OBROVIK.Main.ProcessController;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    /// <summary>
    /// <see cref="IRestartService"/> through the host restarter, as the service registry's restart
    /// does: the restart is asked for, then the host stops; both come from the web host's
    /// container, which makes the service.
    /// </summary>
    public class RestartService : IRestartService
    {
        private readonly IHostRestarter _restarter;
        private readonly IHostApplicationLifetime _lifetime;
        private readonly ILogger<RestartService> _logger;

        public RestartService(IHostRestarter restarter = null, IHostApplicationLifetime lifetime = null, ILogger<RestartService> logger = null)
        {
            _restarter = restarter;
            _lifetime = lifetime;
            _logger = logger;
        }

        public void RestartHosts()
        {
            if (_restarter == null || _lifetime == null)
            {
                _logger?.LogError("RestartHosts(): the host cannot be restarted from here");
                return;
            }

            _restarter.Restart();
            _lifetime.StopApplication();
        }
    }
}
