using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;

namespace VELRITIX.Manager.JobAccounting
{
    public class JobAccountingServiceDescriptor : ApplicationServiceDescriptor
    {
        #region - - - - - - - Properties - - - - - - -

        public override OBROVIK.Utility.DomainModel.Service.ServiceName Name
        {
            get { return OBROVIK.Utility.DomainModel.Service.ServiceName.JobAccountService; }
        }

        public override IEnumerable<OBROVIK.Utility.DomainModel.Service.OperationType> Operations
        {
            get
            {
                // A fresh empty list on every read, so the service lists no operations and callers
                // cannot share or alter one instance.
                return new List<OBROVIK.Utility.DomainModel.Service.OperationType>();
            }
        }

        public override string UriName
        {
            // Address segment the registry reaches this service under.
            get { return "job-accounting-service"; }
        }

        #endregion
    }
}
