/*
 * Converts device user settings to and from a zip file through the device users service.
 * GetFeatureModel uploads a file to "template/load" and deserializes the JSON reply. GetFile posts
 * the model with device ids to "template/save", buffers the reply, and returns it either as one
 * XML entry or as the list the base class builds from the zip.
 */
using VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace VELRITIX.Manager.AutomaticConfiguration.FileParser;

public class DeviceUserFileProxy : BaseZipFileProxy<DeviceUsersConfigurationInfo>
{
	readonly string _fileName = "DeviceUserSettings.zip";
	private readonly string fileParam = "\"file\"";
	public override DeviceUsersConfigurationInfo GetFeatureModel(MemoryStream file)
	{
		var result = PostHelper.PostFile(UserManagementRoutes.GetRoute(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.DeviceUsers).Result.ServiceEndpoint.ToString(), "template/load"), file, fileParam, _fileName).Result;
		if (result.StatusCode != HttpStatusCode.OK)
		{
			return null;
		}

		return JsonConvert.DeserializeObject<DeviceUsersConfigurationInfo>(result.Content.ReadAsStringAsync().Result);
	}

	/// <summary>
	/// The short form saves for no particular devices, with no replicate device and no task id.
	/// </summary>
	public override List<Tuple<string, Stream>> GetFile(DeviceUsersConfigurationInfo model) => GetFile(model, Array.Empty<string>(), null, null);

	public List<Tuple<string, Stream>> GetFile(DeviceUsersConfigurationInfo model, string[] deviceIds, string replicateDeviceId, int? taskId)
	{
		var route = UserManagementRoutes.GetRoute(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.DeviceUsers).Result.ServiceEndpoint.ToString(), "template/save");
		var request = new SaveDeviceUsersConfigurationRequest()
		{
			DeviceIds = deviceIds,
			UsersConfiguration = model
		};

		// GetSaveFileParam, inherited from the base class, supplies the extra request values built
		// from the replicate device and task id.
		var stream = PostHelper.PostRequest(route, request, GetSaveFileParam(replicateDeviceId, taskId)).Result;
		if (stream.StatusCode != HttpStatusCode.OK)
		{
			throw new Exception($"bad request from {route}");
		}
		var file = stream.Content.ReadAsStreamAsync().Result;
		// The reply is copied into memory and rewound to position 0 so it can be inspected and
		// read again from the start. Without the rewind, the checks below would start at the end
		// of the data.
		MemoryStream memoryStream = new MemoryStream();
		file.CopyTo(memoryStream);
		memoryStream.Position = 0;

		// A reply that parses as XML is returned as a single entry under the name GetXMLFileName
		// finds in it.
		if (TryParseXML(memoryStream))
		{
			string xmlFileName = GetXMLFileName(memoryStream);
			return new List<Tuple<string, Stream>>
			{
				new Tuple<string, Stream>(xmlFileName, memoryStream)
			};
		}
		else
		{
			// Any other reply is handed to GetALLXMLFiles, which turns it into the list of files.
			return GetALLXMLFiles(memoryStream);
		}
	}
}
