using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.MediaCatalog
{
    public class MediaCatalogServiceDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name
        {
            get { return ServiceName.MediaCatalog; }
        }
        public override IEnumerable<OperationType> Operations
        {
            get 
            {
                // A new empty list is returned on each read, so callers get no operations and
                // cannot alter a shared collection.
                return new List<OperationType>();
            }
        }
        public override string UriName
        {
            get
            {
                // This path name is how other components reach the catalogue, so changing it
                // changes its address.
                return "media-catalog-service";
            }
        }
    }
}
