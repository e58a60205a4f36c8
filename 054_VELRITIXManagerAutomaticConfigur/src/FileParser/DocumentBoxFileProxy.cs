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
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace VELRITIX.Manager.AutomaticConfiguration.FileParser;

/// <summary>
/// Load and save proxy for document box settings (the BoxMultiSet file), resolved through the
/// document box service; the box documents (IEP_DOC) and system data (IEP_SYS) come as binary files
/// beside it.
/// </summary>
public class DocumentBoxFileProxy : IServiceFileProxy<DocumentBoxConfigurationInfo, Tuple<string, Stream>>
{
	private readonly string _fileName = $"{MultiSetFeatures.BoxMultiSet.ToString()}.xml";
	private readonly string fileParam = "\"file\"";

	/// <summary>
	/// Returns null on a non-200 reply, which leaves DocumentBoxInfo unset in the template.
	/// </summary>
	public DocumentBoxConfigurationInfo GetFeatureModel(MemoryStream file)
	{
		var result = PostHelper.PostFile(DocumentBoxRoutes.GetRoute(ServiceAddress(), DocumentBoxRoutes.LoadTemplateFile), file, fileParam, _fileName).Result;
		if (result.StatusCode != HttpStatusCode.OK)
		{
			return null;
		}

		return JsonConvert.DeserializeObject<DocumentBoxConfigurationInfo>(result.Content.ReadAsStringAsync().Result);
	}

	/// <summary>
	/// Throws on a non-200 reply, because there is no file to return.
	/// </summary>
	public Tuple<string, Stream> GetFile(DocumentBoxConfigurationInfo model)
	{
		var route = DocumentBoxRoutes.GetRoute(ServiceAddress(), DocumentBoxRoutes.SaveTemplateFile);
		var stream = PostHelper.PostRequest(route, model).Result;
		if (stream.StatusCode != HttpStatusCode.OK)
		{
			throw new Exception($"bad request from {route}");
		}
		var file = stream.Content.ReadAsStreamAsync().Result;

		return new Tuple<string, Stream>(_fileName, file);
	}

	/// <summary>
	/// The documents of the boxes, as the binary files the service packs for them.
	/// </summary>
	public List<Tuple<string, Stream>> GetBinaryFile(DocumentBoxConfigurationInfo model, string replicateDeviceId, int? taskId)
		=> GetBinaryFiles(DocumentBoxRoutes.SaveBinaryTemplateFile, model, replicateDeviceId, taskId);

	/// <summary>
	/// The system data of the boxes, as the binary files the service packs for them.
	/// </summary>
	public List<Tuple<string, Stream>> GetSysBinaryFile(DocumentBoxConfigurationInfo model, string replicateDeviceId, int? taskId)
		=> GetBinaryFiles(DocumentBoxRoutes.SaveSysBinaryTemplateFile, model, replicateDeviceId, taskId);

	private static string ServiceAddress()
		=> IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.DocumentBox).Result.ServiceEndpoint.ToString();

	/// <summary>
	/// Each entry of the service's zip under its own name (IEP_DOC_S1, IEP_SYS_S1 ...).
	/// </summary>
	private static List<Tuple<string, Stream>> GetBinaryFiles(string resourceRoute, DocumentBoxConfigurationInfo model, string replicateDeviceId, int? taskId)
		=> BinaryFilesRequest.Get(DocumentBoxRoutes.GetRoute(ServiceAddress(), resourceRoute), model, replicateDeviceId, taskId);
}
