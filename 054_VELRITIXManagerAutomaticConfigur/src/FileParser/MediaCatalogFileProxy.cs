using VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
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
/// Load and save proxy for the media catalog, resolved through the media catalog service: the media
/// group file, the size list file, and the ICC profiles as binary files (IEP_MED).
/// </summary>
public class MediaCatalogFileProxy : IServiceFileProxy<MediaCatalogInfo, Tuple<string, Stream>>
{
	private readonly string _mediaGroupFileName = $"{MultiSetFeatures.MediaGroup.ToString()}.xml";
	private readonly string _sizeListFileName = $"{MultiSetFeatures.SizeProfile.ToString()}.xml";
	private readonly string fileParam = "\"file\"";

	/// <summary>
	/// Reads a media group file; null on a non-200 reply.
	/// </summary>
	public MediaCatalogInfo GetFeatureModel(MemoryStream file)
		=> Load(MediaCatalogRoutes.AutoConfigLoadMediaGroupTemplateFile, file, _mediaGroupFileName);

	/// <summary>
	/// Reads a size list file; null on a non-200 reply.
	/// </summary>
	public MediaCatalogInfo GetSizeListFeatureModel(MemoryStream file)
		=> Load(MediaCatalogRoutes.AutoConfigLoadSizeListTemplateFile, file, _sizeListFileName);

	/// <summary>
	/// The media group file.
	/// </summary>
	public Tuple<string, Stream> GetFile(MediaCatalogInfo model)
		=> Save(MediaCatalogRoutes.ExportAutomaticConfigurationMediaGroupFile, model, _mediaGroupFileName);

	/// <summary>
	/// The size list file.
	/// </summary>
	public Tuple<string, Stream> GetSizeListFile(MediaCatalogInfo model)
		=> Save(MediaCatalogRoutes.ExportAutomaticConfigurationSizeListFile, model, _sizeListFileName);

	/// <summary>
	/// The ICC profiles, as the zip the service packs for them; each entry is returned under its own
	/// name. replicateDeviceId is always sent, as empty text when null; taskId only when it has a
	/// value.
	/// </summary>
	public List<Tuple<string, Stream>> GetBinaryFile(MediaCatalogInfo model, string replicateDeviceId, int? taskId)
		=> BinaryFilesRequest.Get(MediaCatalogRoutes.MediaCatalogRouteHelper(ServiceAddress(), MediaCatalogRoutes.ExportAutomaticConfigurationICCProfile), model, replicateDeviceId, taskId);

	private static string ServiceAddress()
		=> IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.MediaCatalog).Result.ServiceEndpoint.ToString();

	private MediaCatalogInfo Load(string resourceRoute, MemoryStream file, string fileName)
	{
		var result = PostHelper.PostFile(MediaCatalogRoutes.MediaCatalogRouteHelper(ServiceAddress(), resourceRoute), file, fileParam, fileName).Result;
		if (result.StatusCode != HttpStatusCode.OK)
		{
			return null;
		}

		return JsonConvert.DeserializeObject<MediaCatalogInfo>(result.Content.ReadAsStringAsync().Result);
	}

	/// <summary>
	/// Throws on a non-200 reply. The reply is copied into memory, because the builder reads its
	/// length to leave empty files out.
	/// </summary>
	private static Tuple<string, Stream> Save(string resourceRoute, MediaCatalogInfo model, string fileName)
	{
		var route = MediaCatalogRoutes.MediaCatalogRouteHelper(ServiceAddress(), resourceRoute);
		var stream = PostHelper.PostRequest(route, model).Result;
		if (stream.StatusCode != HttpStatusCode.OK)
		{
			throw new Exception($"bad request from {route}");
		}
		var file = new MemoryStream();
		stream.Content.ReadAsStreamAsync().Result.CopyTo(file);
		file.Position = 0;

		return new Tuple<string, Stream>(fileName, file);
	}
}
