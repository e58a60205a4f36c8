/*
 * Converts an address book feature model to and from its file form by calling the address book
 * service that the registry client resolves. GetFeatureModel uploads a file to the service's
 * "template/load" route and deserializes the JSON reply, while GetFile posts the model to
 * "template/save" and returns the reply body with a fixed file name. Each call looks up the
 * endpoint again and blocks on the async results.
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

public class AddressBookFileProxy : IServiceFileProxy<AddressBookConfigurationInfo, Tuple<string, Stream>>
{
	/// <summary>
	/// Built from the enum member's name, giving "DeviceAddressBook.xml". The same name labels the
	/// uploaded file and the file GetFile returns.
	/// </summary>
	readonly string _fileName = $"{MultiSetFeatures.DeviceAddressBook.ToString()}.xml";
	private readonly string fileParam = "\"file\"";
	public AddressBookConfigurationInfo GetFeatureModel(MemoryStream file)
	{
		var result = PostHelper.PostFile(AddressBookRoutes.AddressBookRouteHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.AddressbookService).Result.ServiceEndpoint.ToString(), "template/load"), file, fileParam, _fileName).Result;
		// A failed load yields null rather than an exception, so the caller's template section
		// stays empty.
		if (result.StatusCode != HttpStatusCode.OK)
		{
			return null;
		}

		return JsonConvert.DeserializeObject<AddressBookConfigurationInfo>(result.Content.ReadAsStringAsync().Result);
	}

	public Tuple<string, Stream> GetFile(AddressBookConfigurationInfo model)
	{
		var route = AddressBookRoutes.AddressBookRouteHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.AddressbookService).Result.ServiceEndpoint.ToString(), "template/save");
		var stream = PostHelper.PostRequest(route, model).Result;
		if (stream.StatusCode != HttpStatusCode.OK)
		{
			// Unlike a failed load, a failed save throws, and the message names the route.
			throw new Exception($"bad request from {route}");
		}
		var file = stream.Content.ReadAsStreamAsync().Result;

		return new Tuple<string, Stream>(_fileName, file);
	}
}
