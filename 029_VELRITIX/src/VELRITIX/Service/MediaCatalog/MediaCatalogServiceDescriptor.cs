/*
 * Identifies the media catalog service to the base descriptor by overriding its name, accepted
 * operation types and URI name with fixed values.
 */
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
            // Builds a new seven-item list on every read, so a caller that changes the result
            // cannot affect later reads. Size profiles and media catalogs each get export, import
            // and combined export-import, and only media catalogs get delete.
            get 
            {
                // The operations 104's worker (this service's controller's base) admits.
                return new List<OperationType>
                {
                    OperationType.OP_Export_Size_Profile, OperationType.OP_Import_Size_Profile,
                    OperationType.OP_Export_Import_Size_Profile, OperationType.OP_Export_Media_Catalog,
                    OperationType.OP_Import_Media_Catalog, OperationType.OP_Export_Import_Media_Catalog,
                    OperationType.OP_Delete_Media_Catalog
                };
            }
        }
        public override string UriName
        {
            get
            {
                // Constant value, identical on every read.
                return "media-catalog-service";
            }
        }
    }
}
