/*
 * Builds device page URLs from the site address stored in system configuration under UrlKey and
 * the URL pattern in the application settings. Both methods return null when no site address is
 * stored. Otherwise they put the address in place of {siteAddress}, using the configured pattern
 * or a default. One method keeps {deviceId} for the caller to fill; the other cuts the pattern at
 * that placeholder to give a base URL.
 */
using System;
using VELRITIX.DataAccess.Data.Abstract;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.DataAccess.Data.SystemConfiguration.Helpers;

public class DordalixUrlGenerator
{
	private const string siteAddressKey = "{siteAddress}";

	private const string pathToSiteAddressKey = "/Device/Detail/";

	/// <summary>
	/// Resolved from the container on first use, not when the class loads.
	/// </summary>
	private static readonly Lazy<ISystemConfigurationDataAccess> systemConfigurationDataAccess = IoC.Instance().GetLazy<ISystemConfigurationDataAccess>();

	private static readonly string urlKey = "DORDALIXDevicePropURL";

	public static string UrlKey => urlKey;

	public static string GetDeviceIndependentDordalixUrl()
	{
		string value = systemConfigurationDataAccess.Value.GetValue(UrlKey);
		if (string.IsNullOrEmpty(value))
		{
			return null;
		}
		string urlPattern = IoC.Instance().Get<IOptions<AppSettings>>().Value.DORDALIXUrlPattern;
		if (string.IsNullOrEmpty(urlPattern))
		{
			urlPattern = "{siteAddress}/Device/Detail/";
		}
		else
		{
			// The configured pattern must contain {deviceId`, or Remove gets -1 and throws. For
			// example, "{siteAddress}/Device/Detail/{deviceId}" becomes
			// "{siteAddress}/Device/Detail/".
			urlPattern = urlPattern.Remove(urlPattern.IndexOf("{deviceId}", StringComparison.Ordinal));
		}
		return urlPattern.Replace("{siteAddress}", value);
	}

	public static string GetDevicePropertiesUrlTemplate()
	{
		string value = systemConfigurationDataAccess.Value.GetValue(UrlKey);
		if (string.IsNullOrEmpty(value))
		{
			return null;
		}
		string urlPattern = IoC.Instance().Get<IOptions<AppSettings>>().Value.DORDALIXUrlPattern;
		if (string.IsNullOrEmpty(urlPattern))
		{
			urlPattern = "{siteAddress}/Device/Detail/{deviceId}";
		}
		// {deviceId} is left in place for the caller to substitute.
		return urlPattern.Replace("{siteAddress}", value);
	}
}
