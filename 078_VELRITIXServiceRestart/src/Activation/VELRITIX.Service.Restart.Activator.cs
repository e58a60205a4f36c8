/*
 * Wires the restart feature into the host: initialization registers RestartService as the
 * IRestartService implementation, and activation registers the service as "restart-service" with
 * task restart as its only operation type; shutdown does nothing.
 */
using VELRITIX.Service.Restart.Service.Abstract;
using VELRITIX.Service.Restart.Service;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.DependencyInjection;

namespace VELRITIX.Service.Restart.Activation;

public class RestartServiceActivator : ServiceActivator
{
    #region Constructors
    
    #endregion

    #region Properties

    public override Feature ServiceFeature => Feature.RestartService;
    
    #endregion
    
    #region Methods

    /// <summary>
    /// A singleton registration makes the container hand out one shared RestartService instance for
    /// every resolve of IRestartService.
    /// </summary>
    protected override void InitializeInternal(IServiceCollection services)
    {
        // Register services
        services.AddSingleton<IRestartService, RestartService>();
    }

    protected override void ActivateInternal(IDependencyInjection dependencyContainer)
    {
        // The array holds one entry, so task restart is the only operation type the service
        // registers with.
        OperationType[] operationTypes =
        [
            OperationType.TaskRestart,
        ];

        RegisterService("restart-service", ServiceName.RestartService, operationTypes);
    }

    protected override void ShutdownInternal()
    {
        // No specific action required on shutdown for Restart Service
    }

    #endregion
    
}
