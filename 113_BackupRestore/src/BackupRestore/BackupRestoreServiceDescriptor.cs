/*
 * Describes the backup and restore service to a service registry by overriding the base
 * descriptor's service name, its two supported operations and the fixed string used as its URI
 * name.
 */
using OBROVIK.Utility.DomainModel.Service;
using System.Collections.Generic;

namespace BackupRestore
{
    class BackupRestoreServiceDescriptor: OBROVIK.Utility.DomainModel.ServiceRegistry.ApplicationServiceDescriptor
    {
        public override ServiceName Name
        {
            get
            {
                return ServiceName.BackupRestore_Service;
            }
        }
        public override IEnumerable<OperationType> Operations
        {
            get
            {
                // Each read of this property builds a new two-element array, so callers never
                // share one instance.
                return new OperationType[]
                {
                    OperationType.BackupRestore_Backup,
                    OperationType.BackupRestore_Restore
                };
            }
        }

        public override string UriName
        {
            get
            {
                return "backup-restore-service";
            }
        }
    }
}
