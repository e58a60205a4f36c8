/*
 * Converts a departmental address book feature model to and from its file form through the
 * departmental address book service that the registry client resolves. GetFeatureModel uploads a
 * file to "template/load" and deserializes the JSON reply, while GetFile posts the model to
 * "template/save" and pairs the reply stream with a fixed file name. The endpoint is looked up on
 * every call, and the async calls are awaited by blocking on .Result.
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

public class AddressBookIndividualFileProxy : IServiceFileProxy<AddressBookIndividualConfigurationInfo, Tuple<string, Stream>>
{
	/// <summary>
	/// Gives "AddressBookIndividual.xml", used both for the upload and for the returned file.
	/// </summary>
	readonly string _fileName = $"{MultiSetFeatures.AddressBookIndividual.ToString()}.xml";
	/// <summary>
	/// The quotes are part of the value passed as the field name.
	/// </summary>
	private readonly string fileParam = "\"file\"";

	public AddressBookIndividualConfigurationInfo GetFeatureModel(MemoryStream file)
	{
		var result = PostHelper.PostFile(AddressBookIndividualRoutes.AddressBookIndividualRouteHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.DepartmentalAddressBookService).Result.ServiceEndpoint.ToString(), "template/load"), file, fileParam, _fileName).Result;
		if (result.StatusCode != HttpStatusCode.OK)
		{
			// A non-OK status gives null here, while GetFile throws on the same condition.
			return null;
		}

		return JsonConvert.DeserializeObject<AddressBookIndividualConfigurationInfo>(result.Content.ReadAsStringAsync().Result);
	}

	public Tuple<string, Stream> GetFile(AddressBookIndividualConfigurationInfo model)
	{
		var route = AddressBookIndividualRoutes.AddressBookIndividualRouteHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.DepartmentalAddressBookService).Result.ServiceEndpoint.ToString(), "template/save");
		var stream = PostHelper.PostRequest(route, model).Result;
		if (stream.StatusCode != HttpStatusCode.OK)
		{
			throw new Exception($"bad request from {route}");
		}
		// The response stream goes back to the caller unread.
		var file = stream.Content.ReadAsStreamAsync().Result;

		return new Tuple<string, Stream>(_fileName, file);
	}
}
