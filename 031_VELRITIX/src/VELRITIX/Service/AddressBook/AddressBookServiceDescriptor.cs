using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Service;
using System.Collections.Generic;

namespace VELRITIX.Service.AddressBook
{
    public class AddressBookServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name { get { return ServiceName.AddressBook; } }

        /// <summary>
        /// A new empty list is returned on each access, so this service advertises no operations
        /// and callers cannot share or mutate one instance.
        /// </summary>
        public override IEnumerable<OperationType> Operations { get { return new List<OperationType>(); } }

        /// <summary>
        /// Fixed route segment for this service.
        /// </summary>
        public override string UriName { get { return "address-book-service"; } }
    }
}
