/*
 * Registers the address book service, worker service and data access implementations, along with
 * the task data access, in the dependency injection container as part of the ADDRESS_BOOK feature.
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

namespace AddressBookActivation
{
    class AddressBookServiceActivator : ServiceActivator
    {
        // Module service feature
        public override Feature ServiceFeature => Feature.ADDRESS_BOOK;

        protected override void InitializeInternal(IServiceCollection services)
        {
            // AddSingleton makes each resolve from the container return the same instance of the
            // implementation for the container's whole lifetime.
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
