/*
 * Base for readers that turn device-settings XML elements into values keyed by property id.
 * LoadSetting picks the path from the element's "type" attribute, hands other elements to the
 * subclass's ReadValue(XElement, int), drops null results, and logs a debug message instead of
 * overwriting an existing id. The protected helpers read attributes, copy "Item" children into
 * XmlElement form, and look up dictionary entries with an error log on a miss.
 */
using System.Xml;
using System.Xml.Linq;

using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

using Microsoft.Extensions.Logging;

using OBROVIK.Utility.Ioc;

namespace DeviceAdapters;

internal abstract class SettingsReaderBase
{
	/// <summary>
	/// Resolved from the IoC container only on the first GetLogger call, so building a reader does
	/// not need logging to be registered yet.
	/// </summary>
	private readonly Lazy<ILogger<ValueReaderBase>> _logger = IoC.Instance().GetLazy<ILogger<ValueReaderBase>>();

	/// <summary>
	/// Written only by SetAccessOverride(bool?), where null is accepted; its effect is left to
	/// subclasses.
	/// </summary>
	protected bool? AccessOverride;

	internal abstract string ReadValue(RequestResult original, int propId);

	internal abstract object ReadValue(object original, int propId);

	internal abstract string ReadValue(XElement original, int propId);

	protected ILogger<ValueReaderBase> GetLogger()
	{
		return _logger.Value;
	}

	/// <summary>
	/// Gets value from xml element.
	/// </summary>
	/// <param name="mstElem">XML element contains value</param>
	/// <param name="deviceSettProp">Object for store converted value</param>
	/// <param name="currentPropId">Current property id</param>
	internal virtual void LoadSetting(XElement mstElem, DeviceSettingsValues deviceSettProp, int currentPropId)
	{
		// An element typed "string" bypasses ReadValue and stores its raw value attribute; the
		// first value read for an id wins.
		if (SetAccessOverride(mstElem))
		{
			string str = GetValueAttribute(mstElem);
			if (!deviceSettProp.ContainsKey(currentPropId))
			{
				deviceSettProp.Add(currentPropId, str);
			}
			else
			{
				GetLogger().LogDebug("DesirializeMste(): Property with id = {0} already exists in main properties dictionary.", currentPropId);
			}
			return;
		}

		// The subclass conversion; a null result means nothing is stored for this id.
		var propValue = ReadValue(mstElem, currentPropId);
		if (propValue == null)
		{
			return;
		}

		if (!deviceSettProp.ContainsKey(currentPropId))
		{
			deviceSettProp.Add(currentPropId, propValue);
		}
		else
		{
			GetLogger().LogDebug("DesirializeMste(): Property with id = {0} already exists in main properties dictionary.", currentPropId);
		}
	}

	public static bool SetAccessOverride(XElement mstElement)
	{
		// Case-sensitive match; a missing "type" attribute gives null and so false.
		return GetTypeAttribute(mstElement) == "string";
	}

	protected static string GetTypeAttribute(XElement mstElement)
	{
		XAttribute attr = mstElement.Attribute("type");
		return attr?.Value;
	}

	protected static string GetValueAttribute(XElement mstElement)
	{
		XAttribute attr = mstElement.Attribute("value");
		return attr?.Value;
	}

	/// <summary>
	/// Each direct "Item" child is loaded into its own new XmlDocument, so the returned elements
	/// are copies detached from xmlEl; no Item children gives an empty list.
	/// </summary>
	protected List<XmlElement> GetItemElements(XElement xmlEl)
	{
		var res = new List<XmlElement>();

		foreach (XElement item in xmlEl.Elements("Item"))
		{
			if (item == null)
			{
				GetLogger().LogError("ComplexTypeHelpers.GetItemXmlEl can not get Item elem {0}", xmlEl);
				return null;
			}

			var doc = new XmlDocument();
			doc.Load(item.CreateReader());
			res.Add(doc.DocumentElement);
		}

		return res;
	}

	/// <summary>
	/// A missing key logs an error and returns default(T), for example 0 for int or null for a
	/// reference type.
	/// </summary>
	protected T GetValue<T>(string key, Dictionary<string, T> dict)
	{
		if (dict.ContainsKey(key))
		{
			return dict[key];
		}

		GetLogger().LogError("GetValue<T> cannot find value for {0} return default", key);
		return default(T);
	}

	public void SetAccessOverride(bool? accessOverride)
	{
		AccessOverride = accessOverride;
	}
}
