/*
 * Registers the address book individual service, worker service and data access, plus task data
 * access, as singletons in the dependency-injection container. The activator is tied to the
 * feature returned by ServiceFeature, and its shutdown step does nothing.
 */
using VELRITIX.DataAccess.Data;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.AddressBookIndividual;
using VELRITIX.Service.AddressBookIndividual.Services;
using VELRITIX.Worker.AddressBookIndividual.Services;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Task;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;

namespace App.Startup;

internal class AddressBookIndividualActivator : ServiceActivator
{
    public override Feature ServiceFeature => Feature.VELRITIX_ADDRESS_BOOK_INDIVIDUAL;

    protected override void  InitializeInternal(IServiceCollection services)
    {
        // Singleton lifetime means the container shares one instance of each implementation across
        // all resolutions for its whole life, so these classes must tolerate concurrent use.
        services.AddSingleton<IAddressBookIndividualService, AddressBookIndividualService>();
        services.AddSingleton<IAddressBookIndividualWorkerService, AddressBookIndividualWorkerService>();
        services.AddSingleton<IAddressBookIndividualDataAccess, AddressBookIndividualDataAccess>();
        services.AddSingleton<ITaskDataAccess, TaskDataAccess>();
    }

    /// <summary>
    /// Left empty because there is nothing to release here; the registered singletons belong to the
    /// container.
    /// </summary>
    protected override void ShutdownInternal()
    {
    }
}
