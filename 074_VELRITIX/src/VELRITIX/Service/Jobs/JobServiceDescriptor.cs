/*
 * Describes the job service to the service registry with fixed values: its registry name, the
 * device job operations it accepts (get and export of print, send, copy and stored jobs, among
 * others) and the "job-service" URI name.
 */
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
        // A new list is built on every read, so a caller that changes one result does not affect
        // later reads.
        get
        {
            // The operations the job worker (this service's controller's base) admits.
            return new List<OperationType>
            {
                OperationType.GetDevicePrintJobs, OperationType.GetDeviceSendJobs, OperationType.GetDeviceJobConfirmation,
                OperationType.GetDeviceCopyJobs, OperationType.GetDeviceStoredJobs, OperationType.GetDeviceJobHold,
                OperationType.GetDeviceJobIntegrated, OperationType.GetDeviceJobIntegratedCCK, OperationType.GetDeviceJobDBB,
                OperationType.ExportDevicePrintJobs, OperationType.ExportDeviceSendJobs, OperationType.ExportDeviceStoreJobs
            };

        }
    }

    public override string UriName
    {
        get
        {
            return "job-service";
        }
    }

    #endregion Properties
}
