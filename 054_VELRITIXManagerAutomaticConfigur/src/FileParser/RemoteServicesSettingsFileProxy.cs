/*
 * Converts device remote services settings between the model and a settings file by calling HTTP
 * endpoints of the Ethernet service, whose address is looked up in the registry on every call.
 * Import posts the file and deserializes the JSON reply into the model. Export posts the model and
 * returns the reply body under a fixed file name. The class keeps no state, and both calls block
 * on their tasks.
 */
using System;
using System.IO;
using System.Net;
using VELRITIX.Utility.Communication.Routes;
using VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Manager.AutomaticConfiguration.FileParser
{
	public class RemoteServicesSettingsFileProxy : IServiceFileProxy<DeviceRemoteServicesSettings, Tuple<string, Stream>>
	{
		public DeviceRemoteServicesSettings GetFeatureModel(MemoryStream file)
		{
			// The upload goes to the import-file route, with the form field name given in quotes
			// and a fixed file name.
			var response = PostHelper.PostFile(RemoteServicesSettingsRoutes.RemoteServicesSettingsRoutesHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.VELRITIX_Ethernet).Result.ServiceEndpoint.ToString(), "import-file"), file, "\"file\"", "RemoteServicesSettings.xml").Result;
			// A non-OK status returns null instead of throwing, unlike GetFile.
			return response.StatusCode != HttpStatusCode.OK ? null : JsonConvert.DeserializeObject<DeviceRemoteServicesSettings>(response.Content.ReadAsStringAsync().Result);
		}

		public Tuple<string, Stream> GetFile(DeviceRemoteServicesSettings model)
		{
			string baseURL = RemoteServicesSettingsRoutes.RemoteServicesSettingsRoutesHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.VELRITIX_Ethernet).Result.ServiceEndpoint.ToString(), "export-file");
			var response = PostHelper.PostRequest<DeviceRemoteServicesSettings>(baseURL, model).Result;
			if (response.StatusCode != HttpStatusCode.OK)
				throw new Exception("bad request from " + baseURL);
			// The response stream is handed back unread, so the caller reads it.
			var fileStream = response.Content.ReadAsStreamAsync().Result;
			return new Tuple<string, Stream>("RemoteServicesSettings.xml", fileStream);
		}
	}
}
