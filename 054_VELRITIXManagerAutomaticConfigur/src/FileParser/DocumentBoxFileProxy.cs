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
using System.IO.Compression;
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
	/// The reply is a zip; each entry is returned under its own name (IEP_DOC_S1, IEP_SYS_S1 ...).
	/// replicateDeviceId is always sent, as empty text when null; taskId only when it has a value.
	/// </summary>
	private static List<Tuple<string, Stream>> GetBinaryFiles(string resourceRoute, DocumentBoxConfigurationInfo model, string replicateDeviceId, int? taskId)
	{
		var route = DocumentBoxRoutes.GetRoute(ServiceAddress(), resourceRoute);
		var fileParams = new Dictionary<string, string>()
		{
			{ "replicateDeviceId", replicateDeviceId ?? string.Empty }
		};
		if (taskId.HasValue)
		{
			fileParams.Add("taskId", taskId.Value.ToString());
		}

		var result = PostHelper.GetRequestParamsAsStream(route, model, fileParams).Result;
		if (result.StatusCode != HttpStatusCode.OK)
		{
			throw new Exception($"bad request from {route}");
		}

		var ms = new MemoryStream();
		result.Content.ReadAsStreamAsync().Result.CopyTo(ms);
		ms.Position = 0;

		var files = new List<Tuple<string, Stream>>();
		using (var archive = new ZipArchive(ms, ZipArchiveMode.Read))
		{
			foreach (var entry in archive.Entries)
			{
				var entryStream = new MemoryStream();
				using (var s = entry.Open())
				{
					s.CopyTo(entryStream);
				}
				entryStream.Position = 0;
				files.Add(new Tuple<string, Stream>(entry.FullName, entryStream));
			}
		}

		return files;
	}
}
