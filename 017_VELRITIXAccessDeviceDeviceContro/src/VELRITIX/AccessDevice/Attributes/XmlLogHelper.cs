/*
 * Logs a SOAP message with its request URI after stripping namespaces and masking it with
 * LogProtector. Messages that contain "internal_error", in any letter case, are logged as errors
 * and all others as debug. If the XML can't be parsed, the raw message is masked and logged
 * instead.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;
using System;
using System.Linq;
using System.Xml.Linq;

namespace VELRITIX.AccessDevice.Attributes {
	internal static class XmlLogHelper {
		/// <summary>
		/// Uses SoapClientService as the log category, so these entries appear alongside the
		/// client's own.
		/// </summary>
		private static readonly ILogger<SoapClientService> log = Logger.Create<SoapClientService>();

		public static void LogXml(string requestUri, string message, SaveOptions options = SaveOptions.None) { // Dump full soap message
			string finalMessage;
			try
			{
				finalMessage = LogProtector.Protect(RemoveAllNamespaces(XElement.Parse(message)).ToString(options));
			}
			catch (Exception e)
			{
				log.LogDebug("LogXml error", e);
				finalMessage = LogProtector.Protect(message);
			}
			// The check runs on the original message, so it also applies when parsing failed.
			if (message.ToLower().Contains("internal_error"))
			{
				log.LogError(requestUri + "\r\n[internal_error]\r\n" + finalMessage + "\r\n");
				return;
			}
			log.LogDebug(requestUri + "\r\n" + finalMessage + "\r\n");
		}

		/// <summary>
		/// Rebuilds the tree using local names only. Leaf elements keep their text and their
		/// non-xmlns attributes, while elements with children drop their attributes and any direct
		/// text. On failure the input element is returned unchanged.
		/// </summary>
		private static XElement RemoveAllNamespaces(XElement element) {
			try

			{
				if (!element.HasElements) {
					XElement result = new XElement(element.Name.LocalName);

					result.Value = element.Value;

					foreach (XAttribute attribute in element.Attributes()) {
						if (!attribute.Name.LocalName.Contains("xmlns")) {
							result.Add(attribute);
						}
					}

					return result;
				}

				return new XElement(element.Name.LocalName,
								  element.Elements().Select(RemoveAllNamespaces));
			}

			catch (Exception e) {
				log.LogDebug("RemoveAllNamespaces error", e);
				return element;
			}
		}

	}
}
