/*
 * Describes the address book service through a shared descriptor base: a fixed service name, the
 * six operation types it handles and its URI name. Operations builds a new list on every read, so
 * a caller that changes one copy leaves the descriptor unchanged.
 */
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Service;
using System.Collections.Generic;

namespace VELRITIX.Service.AddressBook
{
    public class AddressBookServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name { get { return ServiceName.AddressBook; } }

        /// <summary>
        /// The operations 087's worker (the base of this service's controller) runs.
        /// </summary>
        public override IEnumerable<OperationType> Operations { get { return new List<OperationType>
        {
            OperationType.AddressBookAdd, OperationType.AddressBookExportPersonal, OperationType.AddressBookExportGroup,
            OperationType.AddressBookExportOneTouchKey, OperationType.AddressBookGet, OperationType.AddressBookSubmit
        }; } }

        public override string UriName { get { return "address-book-service"; } }
    }
}
