/*
 * Schedules a task on the polling manager service and returns the integer the service sends back.
 * On each call the client looks up the service through the registry client passed to the base
 * class, builds the schedule route from that endpoint, posts the request, and parses the reply
 * body as an int. No state is held beyond the inherited registry client.
 */
using VELRITIX.Utility.Communication.Clients.Abstract;
using VELRITIX.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel.Communications.Requests;
using VELRITIX.Utility.DomainModel.Communications.Responses;
using VELRITIX.Utility.DomainModel.Communications.Responses.Wrappers;
using VELRITIX.Utility.DomainModel.Database.Authentication;
using VELRITIX.Utility.DomainModel.Enums;
using VELRITIX.Utility.DomainModel.FileStore;
using VELRITIX.Utility.DomainModel.Logging;
using VELRITIX.Utility.DomainModel.Manager.API;
using VELRITIX.Utility.DomainModel.Manager.Authentication;
using VELRITIX.Utility.DomainModel.Manager.Database.Authentication;
using VELRITIX.Utility.DomainModel.Manager.Reporting;
using VELRITIX.Utility.DomainModel.Manager.Sampling;
using VELRITIX.Utility.DomainModel.Manager.Test;
using VELRITIX.Utility.DomainModel.ManagerDefinitions;
using VELRITIX.Utility.DomainModel.OSServices;
using VELRITIX.Utility.DomainModel.ServiceRegistrationMetadata;
using VELRITIX.Utility.DomainModel.SystemSettings;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Communications;
using OBROVIK.Utility.DomainModel.Communications.Responses;
using OBROVIK.Utility.DomainModel.Communications.Response;
using OBROVIK.Utility.DomainModel.Enums;
using OBROVIK.Utility.DomainModel.Sampling;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Test;
using OBROVIK.Utility.DomainModel.Test.Tests.Concentric;
using OBROVIK.Utility.DomainModel.Test.Tests.Concentric.Analysis;
using OBROVIK.Utility.DomainModel.Test.Tests.Concentric.TestProcess;
using OBROVIK.Utility.DomainModel.Test.Tests.Device;
using OBROVIK.Utility.DomainModel.Test.Tests.Devices.FrequencySource;
using OBROVIK.Utility.DomainModel.Test.Tests.Devices.Ntu;
using OBROVIK.Utility.DomainModel.Test.Tests.Devices.PowerSource;
using OBROVIK.Utility.DomainModel.Test.Tests.Devices.SignalAnalyzer;
using OBROVIK.Utility.DomainModel.Test.Tests.Devices.SignalGenerator;
using OBROVIK.Utility.DomainModel.Test.Tests.RadiatedEmissions;
using OBROVIK.Utility.DomainModel.Test.Tests.RadiatedEmissions.Analysis;
using OBROVIK.Utility.DomainModel.Test.Tests.RadiatedEmissions.TestProcess;
using OBROVIK.Utility.DomainModel.Test.Types;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TestManager;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace VELRITIX.Utility.Communication.Clients
{
	public class PollingManagerClient : BaseManagerClient, IPollingManagerClient
	{
		#region Constructor
		/// <summary>
		/// The registry client is handed to the base class, and ScheduleTask reads it there to find
		/// the polling manager.
		/// </summary>
		public PollingManagerClient(IRegistryClient registryClient) : base(registryClient)
		{ }
		#endregion

		#region Polling

		public async Task<int> ScheduleTask(ScheduleTaskRequest request)
		{
			// The lookup runs on every call rather than being cached, so each request uses
			// whatever endpoint the registry currently reports.
			ServiceDefinition? service = await _registryClient.GetService(ServiceName.PollingManager);

			// The service endpoint is turned into a string and combined with the "tasks/schedule"
			// path to form the target URL.
			string url = PollingRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), "tasks/schedule", null);
			HttpResponseMessage response = await PostHelper.PostRequest(url, request).ConfigureAwait(false);
			// The whole reply body is read as text, whatever the status code.
			string responseURI = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			// Convert.ToInt32 allows surrounding whitespace and a sign. For example, "42" gives
			// 42, while "abc" or an empty body throws FormatException and "3000000000" throws
			// OverflowException.
			return Convert.ToInt32(responseURI);
		}

		#endregion
	}
}
