/*
 * Imports and exports device authentication settings as one XML document. Read accepts any root
 * whose local name begins with DeviceAuthenticationSettings, lets SecurityValue parse that root,
 * and converts the result through AuthenticationSettingsConverter. It stores the outcome on the
 * SubmitModel, creating SubmitAuthenticationSettings when it is missing. Write runs the converter
 * in the opposite direction and serializes into a DeviceAuthenticationSettings_v5_2 root, whose
 * name passes Read's prefix test.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.Models;
using VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML.Abstract;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML
{
    internal class GeneralAuthSettingsReaderWriter : IXmlReaderWriter
    {
        private readonly Lazy<ILogger<GeneralAuthSettingsReaderWriter>> lazyLogger = IoC.Instance().GetLazy<ILogger<GeneralAuthSettingsReaderWriter>>();

        private ILogger<GeneralAuthSettingsReaderWriter> log => lazyLogger.Value;
        /// <summary>
        /// This file name is paired with every Write result, including the failure result.
        /// </summary>
        private readonly string FileName = "DeviceAuthenticationSettings.xml";
        private readonly string DOCUMENT_ELEMENT_NAME_v5_2 = "DeviceAuthenticationSettings_v5_2";
        public string NodeRootName => "DeviceAuthenticationSettings";

        /// <summary>
        /// Returns true only when a root was present and converted. A document with no root returns
        /// false and leaves the model unchanged.
        /// </summary>
        public bool Read(XDocument document, SubmitModel model)
        {
            DeviceAuthenticationSettings settings = null;

            var rootNode = document.Root;
            if (rootNode != null)
            {
                // A root with another name throws FormatException instead of returning false,
                // unlike NetworkGroupsReaderWriter.Read.
                if (!rootNode.Name.LocalName.StartsWith(NodeRootName))
                {
                    throw new FormatException();
                }

                var value = new SecurityValue();
                value.Deserialize(rootNode);

                settings = AuthenticationSettingsConverter.Instance.Convert(value);
                log.LogDebug($"LoadFromXML() AuthenticationType: {value.AuthenticationType}");
            }

            if (settings != null)
            {
                if (model.SubmitAuthenticationSettings == null)
                {
                    model.SubmitAuthenticationSettings = new SubmitAuthenticationSettings();
                }
                model.SubmitAuthenticationSettings.DeviceAuthenticationSettings = settings;
            }
            return settings != null;
        }

        public KeyValuePair<string, XDocument> Write(SubmitModel settings)
        {
            XDocument doc = new XDocument();
            // This read happens before the try, so an exception from a null
            // SubmitAuthenticationSettings goes to the caller rather than to the catch below.
            var authSettings = settings.SubmitAuthenticationSettings.DeviceAuthenticationSettings;
            try
            {
                // Declares version 1.0 with no encoding or standalone value.
                doc.Declaration = new XDeclaration("1.0", null, null);

                var root = new XElement(DOCUMENT_ELEMENT_NAME_v5_2);
                doc.Add(root);

                log.LogDebug($"ExportXml() AuthenticationType: " + authSettings.AuthenticationType);

                AuthenticationSettingsConverter.Instance.Convert(authSettings).Serialize(root);
            }
            catch (System.Exception e)
            {
                // Any failure while building or serializing is logged, and the file name comes
                // back with a null document, so the Value must be checked before use.
                log.LogError($"ExportXml() has failed. Exception details: {e}");
                return new KeyValuePair<string, XDocument>(FileName, null);
            }
            return new KeyValuePair<string, XDocument>(FileName, doc);
        }
    }
}
