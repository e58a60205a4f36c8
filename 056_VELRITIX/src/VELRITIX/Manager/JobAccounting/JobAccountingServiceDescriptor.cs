/*
 * Describes the job accounting service to the service registry layer by overriding three members
 * of ApplicationServiceDescriptor. The name, operation list and URI name all come from constants,
 * so every instance reports the same values and needs no setup or call order.
 */
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;

namespace VELRITIX.Manager.JobAccounting
{
    /// <summary>
    /// All three overrides are read-only getters, so the class holds no state of its own.
    /// </summary>
    public class JobAccountingServiceDescriptor : ApplicationServiceDescriptor
    {
        #region - - - - - - - Properties - - - - - - -

        public override OBROVIK.Utility.DomainModel.Service.ServiceName Name
        {
            // The identity comes from the shared ServiceName enumeration rather than a string.
            get { return OBROVIK.Utility.DomainModel.Service.ServiceName.JobAccountService; }
        }

        public override IEnumerable<OBROVIK.Utility.DomainModel.Service.OperationType> Operations
        {
            // A new 15-entry list is built on each read, so a caller that changes the returned
            // list does not change what later reads return.
            get
            {
                // The operations 102's worker (this service's controller's base) runs.
                return new List<OBROVIK.Utility.DomainModel.Service.OperationType>
                {
                    OBROVIK.Utility.DomainModel.Service.OperationType.GetDeviceAccountSettingsOperation, OBROVIK.Utility.DomainModel.Service.OperationType.SetDeviceAccountSettingsOperation,
                    OBROVIK.Utility.DomainModel.Service.OperationType.UpdateDeviceAccountsOperation, OBROVIK.Utility.DomainModel.Service.OperationType.GetDeviceAccountsListOperation,
                    OBROVIK.Utility.DomainModel.Service.OperationType.UpdateDeviceAccountPoperties, OBROVIK.Utility.DomainModel.Service.OperationType.CreateDeviceAccountOperation,
                    OBROVIK.Utility.DomainModel.Service.OperationType.DeleteDeviceAccountOperation, OBROVIK.Utility.DomainModel.Service.OperationType.UpdateDeviceAccountOperation,
                    OBROVIK.Utility.DomainModel.Service.OperationType.ResetCountersOperation, OBROVIK.Utility.DomainModel.Service.OperationType.ExportAccountsPropertiesOperation,
                    OBROVIK.Utility.DomainModel.Service.OperationType.ExportAccountsOperation, OBROVIK.Utility.DomainModel.Service.OperationType.ExportCountersOperation,
                    OBROVIK.Utility.DomainModel.Service.OperationType.ExportInformationOperation, OBROVIK.Utility.DomainModel.Service.OperationType.SetMultiSetAccountsList, OBROVIK.Utility.DomainModel.Service.OperationType.ManageAccountDevice
                };
            }
        }

        public override string UriName
        {
            // A fixed lowercase, hyphenated string that does not depend on Name.
            get { return "job-accounting-service"; }
        }

        #endregion
    }
}
