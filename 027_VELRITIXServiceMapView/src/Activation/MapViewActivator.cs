/*
 * Plugs the map view feature into the host by registering the map view service, its data access
 * and the device filter service, then registering the service under a name and gateway identifier
 * on activation. Shutdown does nothing.
 */
using VELRITIX.DataAccess.Data;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.MapView;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Service.Device.Filters.Abstract;
using VELRITIX.Service.MapView.Services;
using VELRITIX.Utility.DomainModel.Service;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.Service.MapView.Activation;

public class MapViewActivator : ServiceActivator
{
    public override Feature ServiceFeature => Feature.MapView;

    protected override void InitializeInternal(IServiceCollection services)
    {
        // Singleton lifetime means one instance of each is shared by every request, so none of
        // them may keep per-request state.
        services.AddSingleton<IMapViewService, MapViewService>();
        services.AddSingleton<IMapViewDataAccess, MapViewDataAccess>();
        services.AddSingleton<IDeviceFilterService, DeviceFilterService>();
    }

    protected override void ActivateInternal(IDependencyInjection dependencyContainer)
    {
        RegisterService("map-view-service", ServiceName.GatewayApp4);
    }

    protected override void ShutdownInternal()
    {
    }
}
