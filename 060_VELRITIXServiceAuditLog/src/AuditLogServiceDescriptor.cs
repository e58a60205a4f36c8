/*
 * Supplies the audit log service's name, its URI segment "audit-log-service" and an empty
 * operation list as overrides of the base application service descriptor.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.AuditLog
{
	public class AuditLogServiceDescriptor : ApplicationServiceDescriptor
	{
		public override ServiceName Name => ServiceName.AuditLogService;
		public override IEnumerable<OperationType> Operations => new List<OperationType>();
		public override string UriName => "audit-log-service";

		public AuditLogServiceDescriptor()
		{

		}
	}
}
