/*
 * Converts a device restart configuration to and from its file form through the restart service
 * that the registry client resolves. GetFeatureModel uploads a file to "template/load" and
 * deserializes the JSON reply, while GetFile posts the model to "template/save" and returns the
 * reply stream with a fixed name. Both methods block on their async calls.
 */
using VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

using System;
using System.IO;
using System.Net;

namespace VELRITIX.Manager.AutomaticConfiguration.FileParser;

public class DeviceRestartFileProxy : IServiceFileProxy<DeviceRestartConfigurationInfo, Tuple<string, Stream>>
{
	/// <summary>
	/// Derived from the enum name, giving "DeviceRestart.xml".
	/// </summary>
	private readonly string _fileName = $"{MultiSetFeatures.DeviceRestart.ToString()}.xml";
	private readonly string fileParam = "\"file\"";

	public DeviceRestartConfigurationInfo GetFeatureModel(MemoryStream file)
	{
		var result = PostHelper.PostFile(RestartRoutes.RestartRouteHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.RestartService).Result.ServiceEndpoint.ToString(), "template/load"), file, fileParam, _fileName).Result;
		if (result.StatusCode != HttpStatusCode.OK)
		{
			// Returning null on any non-OK status hides the service's error. GetFile throws
			// instead.
			return null;
		}

		return JsonConvert.DeserializeObject<DeviceRestartConfigurationInfo>(result.Content.ReadAsStringAsync().Result);
	}

	public Tuple<string, Stream> GetFile(DeviceRestartConfigurationInfo model)
	{
		var route = RestartRoutes.RestartRouteHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.RestartService).Result.ServiceEndpoint.ToString(), "template/save");
		var stream = PostHelper.PostRequest(route, model).Result;
		if (stream.StatusCode != HttpStatusCode.OK)
		{
			// The message carries the route that failed.
			throw new Exception($"bad request from {route}");
		}
		var file = stream.Content.ReadAsStreamAsync().Result;

		return new Tuple<string, Stream>(_fileName, file);
	}
}
