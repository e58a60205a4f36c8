using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Utility.Communication.Routes;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

using System;
using System.IO;
using System.Net;

namespace VELRITIX.Manager.AutomaticConfiguration.FileParser;

/// <summary>
/// Load and save proxy for job accounting, resolved through the job accounting service: the
/// accounting settings of a device (AccountingDeviceValue) and its accounts list
/// (DeviceAccountsList).
/// </summary>
public class JobAccountingFileProxy
{
	private readonly string fileParam = "\"file\"";

	/// <summary>
	/// Reads an accounting settings file for the given devices; null on a non-200 reply.
	/// </summary>
	public JobAccountingInfo GetAccountingSettingsModel(MemoryStream file, string[] deviceIds)
		=> Load(JobAccountingRoutes.UploadDeviceAccountSettings, file, $"{MultiSetFeatures.AccountingDeviceValue.ToString()}.xml", deviceIds);

	/// <summary>
	/// Reads an accounts list file for the given devices; null on a non-200 reply.
	/// </summary>
	public JobAccountingInfo GetAccountingPropertiesModel(MemoryStream file, string[] deviceIds)
		=> Load(JobAccountingRoutes.UploadDeviceAccountList, file, $"{MultiSetFeatures.DeviceAccountsList.ToString()}.xml", deviceIds);

	/// <summary>
	/// Writes the settings (AccountingDeviceValue) or the accounts (DeviceAccountsList) of the model
	/// for the given device; throws on a non-200 reply.
	/// </summary>
	public Tuple<string, Stream> GetFile(JobAccountingInfo model, MultiSetFeatures feature, string deviceId)
	{
		string route;
		System.Net.Http.HttpResponseMessage stream;

		if (feature == MultiSetFeatures.AccountingDeviceValue)
		{
			route = JobAccountingRoutes.ViewRouteHelper(ServiceAddress(), JobAccountingRoutes.ExportSettingsToFile);
			stream = PostHelper.PostRequest(route, new SetDeviceAccountSettingsParams()
			{
				DeviceId = deviceId,
				Values = model.Settings?.Values
			}).Result;
		}
		else
		{
			route = JobAccountingRoutes.ViewRouteHelper(ServiceAddress(), JobAccountingRoutes.ExportAccountsToFile);
			stream = PostHelper.PostRequest(route, new DeviceAccountsParams()
			{
				DeviceId = deviceId,
				Accounts = model.Accounts
			}).Result;
		}

		if (stream.StatusCode != HttpStatusCode.OK)
		{
			throw new Exception($"bad request from {route}");
		}
		var file = stream.Content.ReadAsStreamAsync().Result;

		return new Tuple<string, Stream>($"{feature.ToString()}.xml", file);
	}

	private static string ServiceAddress()
		=> IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.JobAccounting).Result.ServiceEndpoint.ToString();

	/// <summary>
	/// The device ids are joined with commas and sent as a form field beside the file.
	/// </summary>
	private JobAccountingInfo Load(string resourceRoute, MemoryStream file, string fileName, string[] deviceIds)
	{
		var result = PostHelper.PostFile(JobAccountingRoutes.ViewRouteHelper(ServiceAddress(), resourceRoute), file, fileParam, fileName, "deviceIds", string.Join(",", deviceIds ?? Array.Empty<string>())).Result;
		if (result.StatusCode != HttpStatusCode.OK)
		{
			return null;
		}

		return JsonConvert.DeserializeObject<JobAccountingInfo>(result.Content.ReadAsStringAsync().Result);
	}
}
