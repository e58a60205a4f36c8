/*
 * Describes the analytics service to the service registry: its name, the route name the activator
 * also registers, and an operation list.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Analytics.Service
{
	public class AnalyticsServiceDescriptor : ApplicationServiceDescriptor
	{
		public override ServiceName Name
		{
			get
			{
				return ServiceName.AnalyticsService;
			}
		}

		public override IEnumerable<OperationType> Operations
		{
			get
			{
				// A new empty list on each get, so the service declares no operations.
				var algorithmServiceOperations = new List<OperationType>();
				return algorithmServiceOperations;
			}
		}

		public override string UriName
		{
			get
			{
				return "analytics-service";
			}
		}

		public AnalyticsServiceDescriptor() : base()
		{
		}
	}
}
