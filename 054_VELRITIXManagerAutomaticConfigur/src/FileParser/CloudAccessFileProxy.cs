/*
 * Moves cloud access settings between their model and a file by calling the cloud access service
 * that the registry client resolves. GetFeatureModel uploads a file to the "upload" route and
 * deserializes the JSON reply, and GetFile posts the model to "export" and returns the reply
 * stream. Both calls block on their async results.
 */
using VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;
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

public class CloudAccessFileProxy : IServiceFileProxy<CloudAccessInfo, Tuple<string, Stream>>
{
	const string FILE_PARAM = "\"file\"";
	/// <summary>
	/// A fixed name, not one derived from a feature enum, used for both the upload and the exported
	/// file.
	/// </summary>
	const string FILE_NAME = "CloudAccess.xml";

	public CloudAccessInfo GetFeatureModel(MemoryStream file)
	{
		var result = PostHelper.PostFile(CloudAccessRoutes.CloudAccessRouteHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.CloudAccess).Result.ServiceEndpoint.ToString(), "upload"), file, FILE_PARAM, FILE_NAME).Result;
		if (result.StatusCode != HttpStatusCode.OK)
		{
			// A rejected upload yields null, so the template's cloud access section stays unset.
			return null;
		}

		return JsonConvert.DeserializeObject<CloudAccessInfo>(result.Content.ReadAsStringAsync().Result);
	}

	public Tuple<string, Stream> GetFile(CloudAccessInfo model)
	{
		var route = CloudAccessRoutes.CloudAccessRouteHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.CloudAccess).Result.ServiceEndpoint.ToString(), "export");
		var stream = PostHelper.PostRequest(route, model).Result;
		if (stream.StatusCode != HttpStatusCode.OK)
		{
			throw new Exception("bad request from " + route);
		}
		var file = stream.Content.ReadAsStreamAsync().Result;

		return new Tuple<string, Stream>(FILE_NAME, file);
	}
}
