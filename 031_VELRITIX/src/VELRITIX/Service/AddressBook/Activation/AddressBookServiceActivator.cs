/*
 * Registers the address book feature's service, worker service and data access classes, plus task
 * data access, as singletons in the dependency injection container, and ties this activator to the
 * AddressBook feature value.
 */
using VELRITIX.DataAccess.Data.AddressBook;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.AddressBook.Services;
using VELRITIX.Worker.AddressBook.Services;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Task;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;

namespace VELRITIX.Service.AddressBook.Activation
{
    internal class AddressBookServiceActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.AddressBook;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Singleton lifetime gives each interface one shared instance per built provider, so
            // any state these implementations hold is shared by every consumer.
            services.AddSingleton<IAddressBookService, AddressBookService>();
            services.AddSingleton<IAddressBookWorkerService, AddressBookWorkerService>();
            services.AddSingleton<IAddressBookDataAccess, AddressBookDataAccess>();
            services.AddSingleton<ITaskDataAccess, TaskDataAccess>();
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
