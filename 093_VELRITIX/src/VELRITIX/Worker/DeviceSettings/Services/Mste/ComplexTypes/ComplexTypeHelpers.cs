/*
 * Handles device settings whose values are whole objects rather than scalars; `_complexIds` lists
 * the settings that qualify, and it currently holds only the proxy account id. On read, the `Item`
 * child of an XML element is loaded into an `XmlDocument` and parsed into a `ProxyAccount`. Its
 * password is then run through `Protect`, and the account is stored as a JSON string in the values
 * dictionary. On write, `Convert` routes that id to `GetGooglePrintAccountSetValue`, which parses
 * the JSON, reverses the password step with `Unprotect` and wraps the account in a one-item list.
 * The logger is resolved from the IoC container only on first use.
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.Mste.ComplexTypes
{
	public class ComplexTypeHelpers
	{
		public bool IsComplex(int id)
		{
			return _complexIds.Contains(id);
		}

		/// <summary>
		/// Bridges from `XElement` to the `XmlElement` that `ParceXmlElement` takes. It returns
		/// null when there is no `Item` child, so callers must check for null before parsing.
		/// </summary>
		private XmlElement GetItemXmlEl(XElement element)
		{
			var doc = new XmlDocument();
			var item = element.Element("Item");
			if (item == null)
			{
				_log.LogError("ComplexTypeHelpers.GetItemXmlEl can not get Item elem {0}", element);
				return null;
			}

			doc.Load(item.CreateReader());
			return doc.DocumentElement;
		}

		public void DeserializeGooglePrintAccountGrid(XElement element, DeviceSettingsValues outValues)
		{
			var element1 = GetItemXmlEl(element);
			if (element1 == null)
				return;
			var proxyAccount = new ProxyAccount();
			proxyAccount.ParceXmlElement(element1);

			// The password is protected before the account is serialized, so the cached JSON holds
			// the protected form and `GetGooglePrintAccountSetValue` must unprotect it on the way
			// back.
			var encryptor = new EncryptionDesHelper(true);
			proxyAccount.Password = encryptor.Protect(proxyAccount.Password, true);

			var cachedAccount = JsonHelpers.Serialize(proxyAccount);
			// The first value stored for this id wins; a later duplicate is only logged at debug
			// level and dropped.
			if (!outValues.ContainsKey((int)DeviceSettingsId.WebServices.GooglePrintCloudServicesProperties.ProxyAccount))
			{
				outValues.Add((int)DeviceSettingsId.WebServices.GooglePrintCloudServicesProperties.ProxyAccount, cachedAccount);
			}
			else
				_log.LogDebug("DeserializeGooglePrintAccountGrid(): Property with id = {0} already exists in main properties dictionary.", (int)DeviceSettingsId.WebServices.GooglePrintCloudServicesProperties.ProxyAccount);
		}

		/// <summary>
		/// Static and shared by all instances. Every id added here also needs a case in `Convert`;
		/// otherwise `Convert` logs an error and returns null for it.
		/// </summary>
		private static HashSet<int> _complexIds = new HashSet<int>
		{
			(int)DeviceSettingsId.WebServices.GooglePrintCloudServicesProperties.ProxyAccount,
		};

		/// <summary>
		/// The logger is fetched when `_log` is first read rather than at construction.
		/// </summary>
		private readonly Lazy<ILogger<ComplexTypeHelpers>> lazyLog = IoC.Instance().GetLazy<ILogger<ComplexTypeHelpers>>();
		private ILogger<ComplexTypeHelpers> _log
		{
			get
			{
				return lazyLog.Value;
			}
		}

		public object Convert(int id, string json)
		{
			switch (id)
			{
				case (int)DeviceSettingsId.WebServices.GooglePrintCloudServicesProperties.ProxyAccount:
					return GetGooglePrintAccountSetValue(json);

				default:
					_log.LogError("ComplexTypeHelpers.Convert {0} not implemented", id);
					return null;
			}
		}

		/// <summary>
		/// Returns null when the JSON does not yield an account; otherwise it returns a list
		/// holding exactly that one account.
		/// </summary>
		public List<ProxyAccount> GetGooglePrintAccountSetValue(string json)
		{
			var account = JsonHelpers.CreateFromJsonString<ProxyAccount>(json);
			if (account != null)
			{
				var decrptor = new EncryptionDesHelper(false);
				account.Password = decrptor.Unprotect(account.Password);

				var accounts = new List<ProxyAccount>() { account };

				return accounts;
			}

			return null;
		}
	}
}
