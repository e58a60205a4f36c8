using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;

namespace VELRITIX.Service.Jobs;

public class JobServiceDescriptor
    : ApplicationServiceDescriptor
{
    #region Properties

    public override ServiceName Name
    {
        get { return ServiceName.VELRITIXJobService; }
    }

    public override IEnumerable<OperationType> Operations
    {
        get
        {
            // A fresh empty list is returned on each read, so this service declares no operations
            // of its own.
            return new List<OperationType>();

        }
    }

    public override string UriName
    {
        get
        {
            // Fixed web address name for this service.
            return "job-service";
        }
    }

    #endregion Properties
}
