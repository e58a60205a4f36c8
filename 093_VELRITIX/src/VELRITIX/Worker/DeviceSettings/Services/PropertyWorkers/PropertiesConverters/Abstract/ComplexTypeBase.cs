/*
 * Base for converters that move one complex device setting between settings XML, the device
 * controller's RequestResult and a string value. Desirialize is the entry point for XML: an
 * element whose type attribute is "string" has its value attribute stored directly, and any other
 * element goes through the subclass's DesirializeMste. Subclasses also supply GetProperty to read
 * a RequestResult and CreateSetValue to build the value to send. Protected helpers read
 * attributes, turn Item children into XmlElements, and look up dictionary entries with a logged
 * default.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract
{
	/// <summary>
	/// Base class to all complex type converters used in deserialize process
	/// </summary>
	internal abstract class ComplexTypeBase
	{
		/// <summary>
		/// Stays null until SetIsPropertyBRAVALIA is called.
		/// </summary>
		protected bool? _isPropertyBRAVALIA;
		private readonly Lazy<ILogger<ComplexTypeBaseDescriptor>> lazyLog = IoC.Instance().GetLazy<ILogger<ComplexTypeBaseDescriptor>>();
		protected ILogger<ComplexTypeBaseDescriptor> _log => lazyLog.Value;
		
		/// <summary>
		/// Gets the property.
		/// </summary>
		/// <param name="result">The result.</param>
		/// <returns></returns>
		internal abstract string GetProperty(RequestResult result, int propertyId);

		/// <summary>
		/// Creates the set value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		internal abstract object CreateSetValue(object value, int propertyId);

		internal abstract string DesirializeMste(XElement element, int propertyId);

		/// <summary>
		/// Desirializes the property if possible from the device settings
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="outValues">The model values.</param>
		/// <param name="propertyId">The property identifier.</param>
		internal virtual void Desirialize(XElement element, DeviceSettingsValues outValues, int propertyId)
		{
			// An element typed "string" holds its value in the value attribute, so its value is
			// added without calling the subclass.
			if (IsJson(element))
			{
				var value = GetAttributeValue(element);
				outValues.Add(propertyId, value);
				return;
			}

			var desirializedElement = DesirializeMste(element, propertyId);

			// A null result from the subclass means nothing is recorded for this property.
			if (desirializedElement == null)
			{
				return;
			}

			// The first value recorded for an id is kept. A later one is dropped and logged at
			// debug level.
			if (!outValues.ContainsKey(propertyId))
			{
				outValues.Add(propertyId, desirializedElement);
				return;
			}

			_log.LogDebug("DesirializeMste(): Property with id = {0} already exists in main properties dictionary.", propertyId);
		}

		#region xml helpers

		/// <summary>
		/// Determines whether the specified element is json.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>
		///   <c>true</c> if the specified element is json; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsJson(XElement element)
		{
			return GetAttributeType(element) == "string";
		}

		/// <summary>
		/// Gets the type of the attribute.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		protected static string GetAttributeType(XElement element)
		{
			// Returns null when the type attribute is absent, so such elements are never treated
			// as JSON.
			var attr = element.Attribute("type");
			if (attr == null)
			{
				return null;
			}
			return attr.Value;
		}

		/// <summary>
		/// Gets the value of the attribute.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		protected static string GetAttributeValue(XElement element)
		{
			// Returns null when the value attribute is absent.
			var attr = element.Attribute("value");
			if (attr == null)
			{
				return null;
			}
			return attr.Value;
		}

		/// <summary>
		/// Gets List of XmlElements from XElements IEnumerable
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		protected List<XmlElement> GetItemXmlEls(XElement element)
		{
			var retList = new List<XmlElement>();
			// Only direct children named Item with no namespace are read. Each one is loaded into
			// its own XmlDocument, and that document's root is collected.
			foreach (var item in element.Elements("Item"))
			{
				if (item == null)
				{
					_log.LogError("ComplexTypeHelpers.GetItemXmlEl can not get Item elem {0}", element);
					return null;
				}

				var xmlDoc = new XmlDocument();
				xmlDoc.Load(item.CreateReader());
				retList.Add(xmlDoc.DocumentElement);
			}

			return retList;
		}

		#endregion xml helpers

		/// <summary>
		/// A missing key does not throw: the error is logged and the default is returned, null for
		/// reference types and 0 for int.
		/// </summary>
		protected T GetValue<T>(string key, Dictionary<string,T> dic)
		{
			if(dic.ContainsKey(key))
			{
				return dic[key];
			}

			_log.LogError("GetValue<T> cannot find value for {0} return default", key);
			return default(T);
		}

		public void SetIsPropertyBRAVALIA(bool? isPropertyKMWSL)
		{
			_isPropertyBRAVALIA = isPropertyKMWSL;
		}
	}
}
