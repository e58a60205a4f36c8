/*
 * Converts device authentication settings between a SubmitModel and an XML document, in both
 * directions, through AuthenticationSettingsConverter and the SecurityValue serializer.
 * ValidateDocument reads an imported document into the model's SubmitAuthenticationSettings.
 * ToKeyedDocument builds a document for export, keyed by its file name. The zip service looks this
 * handler up by Name, which must match the part of the root element name before the first
 * underscore.
 */
using Microsoft.Extensions.Logging;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enum;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace AuthenticationSettings
{
    /// <remarks/>
    internal class DeviceAuthenticationXmlHandler : ISubmitDocumentMapper
    {
        private readonly Lazy<ILogger<DeviceAuthenticationXmlHandler>> _loggerLazy = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<ILogger<DeviceAuthenticationXmlHandler>>();

        private ILogger<DeviceAuthenticationXmlHandler> Log
        {
            get { return _loggerLazy.Value; }
        }

        /// <summary>
        /// Used as the file name key of the exported document, not as an element name.
        /// </summary>
        private readonly string RootNodeName = "DeviceAuthenticationSettings.xml";

        /// <summary>
        /// Its prefix before the first underscore equals Name, so an exported file is routed back
        /// to this handler on import.
        /// </summary>
        private readonly string DeviceAuthenticationSettingsRootElementName = "DeviceAuthenticationSettings_v5_2";

        /// <remarks/>
        public string Name
        {
            get { return "DeviceAuthenticationSettings"; }
        }

        /// <remarks/>
        public bool ValidateDocument(XDocument document, SubmitModel to)
        {
            DeviceAuthenticationSettings settings = null;

            var root = document.Root;

            if (root != null)
            {
                // Accepts any root that starts with Name, such as
                // DeviceAuthenticationSettings_v5_2. Any other root raises FormatException, which
                // the zip import catches and logs for that file only.
                if (!root.Name.LocalName.StartsWith(Name))
                {
                    throw new FormatException();
                }

                var securityValue = new VELRITIX.AccessDevice.NetworkGroupsController.Models.SecurityValue();

                securityValue.Deserialize(root);

                // No password login types are supplied to the conversion.
                settings = AuthenticationSettingsConverter.Instance.Convert(securityValue, (IEnumerable<PasswordLoginType>)null);

                Log.LogDebug($"LoadFromXML() AuthenticationType: {securityValue.AuthenticationType}");
            }

            if (settings != null)
            {
                // An existing container is reused, so values already stored in it stay in place.
                if (to.SubmitAuthenticationSettings == null)
                {
                    to.SubmitAuthenticationSettings = new SubmitAuthenticationSettings();
                }

                to.SubmitAuthenticationSettings.DeviceAuthenticationSettings = settings;
            }

            // False only when the document has no root element.
            return settings != null;
        }

        /// <remarks/>
        public KeyValuePair<string, XDocument> ToKeyedDocument(SubmitModel model)
        {
            var document = new XDocument();

            // Read outside the try block, so SubmitAuthenticationSettings must be non-null before
            // this is called; CreateZipFile checks that before calling.
            var settings = model.SubmitAuthenticationSettings.DeviceAuthenticationSettings;

            try
            {
                document.Declaration = new XDeclaration("1.0", null, null);

                var root = new XElement(DeviceAuthenticationSettingsRootElementName);

                document.Add(root);

                Log.LogDebug("ExportXml() AuthenticationType: " + settings.AuthenticationType.ToString());

                AuthenticationSettingsConverter.Instance.Convert(settings).Serialize(root);
            }
            catch (Exception e)
            {
                Log.LogError($"ExportXml() has failed. Exception details: {e}");

                // The key is kept with a null document, and ConvertToExportFileProperties drops
                // entries whose document is null.
                return new KeyValuePair<string, XDocument>(RootNodeName, null);
            }

            return new KeyValuePair<string, XDocument>(RootNodeName, document);
        }
    }
}
