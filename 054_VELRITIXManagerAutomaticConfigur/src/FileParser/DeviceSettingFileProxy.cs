/*
 * Loads a device settings file for a set of devices by uploading it to the device settings service
 * with the device ids as an extra form value. The service's JSON reply is then repacked into the
 * configuration model.
 */
using VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;
using VELRITIX.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

using System.IO;
using System.Net;

namespace VELRITIX.Manager.AutomaticConfiguration.FileParser;

public class DeviceSettingFileProxy : DeviceSettingBaseFileProxy
{
	public override DeviceSettingsConfigurationInfo GetFeatureModel(MemoryStream file, string[] deviceIds)
	{
		// The ids are joined with commas, so ["a","b"] is sent as "a,b", and an empty array sends
		// an empty string. string.Join throws ArgumentNullException if deviceIds is null.
		// REQUSET_PARAM and XML_NAME are inherited from DeviceSettingBaseFileProxy.
		var result = PostHelper.PostFile(DeviceSettingsRoutes.DeviceSettingRouteHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.DeviceSettings).Result.ServiceEndpoint.ToString(), "settings/template/load"), file, REQUSET_PARAM, XML_NAME, "deviceIds", string.Join(",", deviceIds)).Result;

		if (result.StatusCode != HttpStatusCode.OK)
		{
			return null;
		}

		// The reply's three parts are copied one to one into the configuration info.
		DeviceSettingsSectionsValues response = JsonConvert.DeserializeObject<DeviceSettingsSectionsValues>(result.Content.ReadAsStringAsync().Result);

		return new DeviceSettingsConfigurationInfo()
		{
			DeviceSetting = response.DeviceSettings,
			AdditionalSettings = response.AdditionalSettings,
			Constrains = response.Constrains
		};
	}
}
