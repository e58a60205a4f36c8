using VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Utility.Communication.Routes;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

using System;
using System.IO;
using System.Net;

namespace VELRITIX.Manager.AutomaticConfiguration.FileParser;

/// <summary>
/// Load and save proxy for the task definition of a package, resolved through the task manager
/// service with the task definition routes.
/// </summary>
public class TaskDefinitionFileProxy : IServiceFileProxy<TaskDefinitionConfigurationInfo, Tuple<string, Stream>>
{
	private readonly string _fileName = $"{MultiSetFeatures.TaskDefinition.ToString()}.xml";
	private readonly string fileParam = "\"file\"";

	/// <summary>
	/// Returns null on a non-200 reply, which leaves TaskDefinitionInfo unset in the template.
	/// </summary>
	public TaskDefinitionConfigurationInfo GetFeatureModel(MemoryStream file)
	{
		var result = PostHelper.PostFile(TaskDefinitionRoutes.TaskDefinitionRouteHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.TaskManager).Result.ServiceEndpoint.ToString(), "template/load"), file, fileParam, _fileName).Result;
		if (result.StatusCode != HttpStatusCode.OK)
		{
			return null;
		}

		return JsonConvert.DeserializeObject<TaskDefinitionConfigurationInfo>(result.Content.ReadAsStringAsync().Result);
	}

	/// <summary>
	/// Throws on a non-200 reply, because there is no file to return.
	/// </summary>
	public Tuple<string, Stream> GetFile(TaskDefinitionConfigurationInfo model)
	{
		var route = TaskDefinitionRoutes.TaskDefinitionRouteHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.TaskManager).Result.ServiceEndpoint.ToString(), "template/save");
		var stream = PostHelper.PostRequest(route, model).Result;
		if (stream.StatusCode != HttpStatusCode.OK)
		{
			throw new Exception($"bad request from {route}");
		}
		var file = stream.Content.ReadAsStreamAsync().Result;

		return new Tuple<string, Stream>(_fileName, file);
	}
}
