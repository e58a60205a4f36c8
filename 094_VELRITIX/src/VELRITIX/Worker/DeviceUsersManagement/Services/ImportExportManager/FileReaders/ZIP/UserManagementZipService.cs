/*
 * Builds and reads the user-management import files exchanged with devices. On export,
 * CreateZipFile asks each XML format for a keyed document, depending on which parts of the
 * SubmitModel are filled. ConvertToExportFileProperties then returns either a single XML file or a
 * zip of several, each with a checksum added. On import, ParseZipFile extracts the XML entries
 * from a zip stream and picks a parser by the root element name up to its first underscore. That
 * parser merges its data into one shared SubmitModel. The parser table is filled once in the
 * constructor and only read afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.AutomaticConfiguration;
using OBROVIK.Utility.Common.Compression.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.ImportExport;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using OBROVIK.Utility.Ioc;
using System.Xml.Linq;
using AuthenticationSettings;
using UserXmlImport;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.ZIP
{
    using System;

    /// <remarks/>
    public class UserManagementZipService : WorkerServiceExtension, IUserManagementZipService
    {
        private readonly DeviceSystemSettingsXmlFormat _systemSettingsFormat;
        private readonly PacGroupsXmlFormat _pacGroupsFormat;
        private readonly DeviceAuthenticationXmlHandler _deviceAuthenticationHandler;
        private readonly DeviceUserListImporter _deviceUserListImporter;

        private readonly Lazy<IDeviceDataAccess> _deviceDataAccessLazy = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private readonly Lazy<IZipService> _zipParserLazy = IoC.Instance().GetLazy<IZipService>();
        private readonly Lazy<ILogger<IUserManagementZipService>> _loggerLazy = IoC.Instance().GetLazy<ILogger<IUserManagementZipService>>();

        private IDeviceDataAccess DeviceDataAccess
        {
            get { return _deviceDataAccessLazy.Value; }
        }

        private IZipService ZipParser
        {
            get { return _zipParserLazy.Value; }
        }

        private ILogger<IUserManagementZipService> Log
        {
            get { return _loggerLazy.Value; }
        }

        /// <summary>
        /// Maps a root name prefix to the format that parses it. Keys use the default string
        /// comparer, so matching is case-sensitive.
        /// </summary>
        private readonly Dictionary<string, ISubmitDocumentMapper> _parsersStorage = new Dictionary<string, ISubmitDocumentMapper>();

        public UserManagementZipService()
        {
            _systemSettingsFormat = new DeviceSystemSettingsXmlFormat();

            _pacGroupsFormat = new PacGroupsXmlFormat();

            _deviceAuthenticationHandler = new DeviceAuthenticationXmlHandler();

            _deviceUserListImporter = new DeviceUserListImporter();

            // If two parsers share a Name, registration order decides which one is kept, because
            // AddXmlParser skips names already present.
            AddXmlParser(_systemSettingsFormat);

            AddXmlParser(_pacGroupsFormat);

            AddXmlParser(_deviceAuthenticationHandler);

            AddXmlParser(_deviceUserListImporter);

            // Adds a second key for the system settings format. Unlike AddXmlParser,
            // Dictionary.Add throws if FormatName is already a key, so it must differ from every
            // Name registered above.
            _parsersStorage.Add(DeviceSystemSettingsXmlFormat.FormatName, _systemSettingsFormat);
        }

        /// <summary>
        /// Create zip with user management entries that must be imported.
        /// </summary>
        /// <param name="deviceIds">List of target devices ids.</param>
        /// <param name="model">Model with operation descriptions.</param>
        /// <returns><c>ExportFileProperties</c>.</returns>
        public ExportFileProperties CreateZipFile(string[] deviceIds, SubmitModel model)
        {
            var files = new Dictionary<string, XDocument>();

            // && binds tighter than ||, so the user list file is built when there are new users or
            // simple login keys to add; either one is enough.
            if (model.SubmitUserModel != null && model.SubmitUserModel.NewUsers != null && model.SubmitUserModel.NewUsers.Any() ||
                model.SubmitSimpleLoginKeyModel != null && model.SubmitSimpleLoginKeyModel.AddValues != null && model.SubmitSimpleLoginKeyModel.AddValues.Any())
            {
                // The model name of the first device is used for all targets, so deviceIds must
                // hold at least one id.
                var modelName = GetAddaptorsParams(deviceIds[0]).GetModelName();
                var isClassicMode = true;

                var file = _deviceUserListImporter.BuildDocument(model, modelName, isClassicMode);

                files.Add(file.Key, file.Value);
            }

            if (model.SubmitNetworkGroupModel != null && model.SubmitNetworkGroupModel.AddedGroups != null && model.SubmitNetworkGroupModel.AddedGroups.Any())
            {
                var file = _pacGroupsFormat.ToKeyedDocument(model);

                files.Add(file.Key, file.Value);
            }

            // One authentication container can yield two files. The first is the authentication
            // document. The second is the system settings document, added when password policy or
            // lockout settings are set.
            if (model.SubmitAuthenticationSettings != null)
            {
                if(model.SubmitAuthenticationSettings.DeviceAuthenticationSettings != null)
                {
                    var file = _deviceAuthenticationHandler.ToKeyedDocument(model);

                    files.Add(file.Key, file.Value);
                }

                if(model.SubmitAuthenticationSettings.PasswordPolicySettings != null || model.SubmitAuthenticationSettings.AccountLockoutSettings != null)
                {
                    var file = _systemSettingsFormat.ToKeyedDocument(model);

                    files.Add(file.Key, file.Value);
                }
            }

            return ConvertToExportFileProperties(files);
        }

        /// <summary>
        /// Parse zip file to get user management entries.
        /// </summary>
        /// <param name="stream">Pointer to zip stream.</param>
        /// <returns>Model with operation descriptions.</returns>
        public SubmitModel ParseZipFile(Stream stream)
        {
            var result = new SubmitModel();

            var extractedFiles = ZipParser.Extract(stream, ".xml");

            var importSomething = false;

            foreach (var file in extractedFiles)
            {
                try
                {
                    var document = XDocument.Load(file.Value);

                    // Only the text before the first underscore selects the parser. For example,
                    // DeviceAuthenticationSettings_v5_2 and DeviceAuthenticationSettings both map
                    // to the authentication handler.
                    var rootNodeName = document.Root.Name.LocalName.Split('_')[0];

                    // A file with an unknown root is logged and skipped instead of failing the
                    // whole import.
                    if (!_parsersStorage.TryGetValue(rootNodeName, out var parser))
                    {
                        Log.LogError("Can't find xml parser for {0} node, name - {1}", document.Root.Name.LocalName, rootNodeName);
                        continue;
                    }

                    // Every parser writes into the same result. The |= keeps the flag true once
                    // any file has been applied, and later failures do not reset it.
                    importSomething |= parser.ValidateDocument(document, result);
                }
                catch(System.Exception e)
                {
                    // A load or parse failure, including a document without a root, affects only
                    // this file.
                    Log.LogError("Can't parse user xml file. FileName - {0}. e - {1}", file.Key, e);
                }
            }

            Log.LogDebug("ParseZipFile finished. Result - {0}", importSomething);

            // Null rather than an empty model tells the caller that no file contributed anything.
            if (!importSomething)
            {
                result = null;
            }

            return result;
        }

        private void AddXmlParser(ISubmitDocumentMapper parser)
        {
            // A duplicate Name is ignored, and the first parser registered under it is kept.
            if (!_parsersStorage.ContainsKey(parser.Name))
            {
                _parsersStorage.Add(parser.Name, parser);
            }
        }

        private ExportFileProperties ConvertToExportFileProperties(Dictionary<string, XDocument> files)
        {
            // A format that failed returns a null document. Such entries are excluded here, so one
            // failure does not stop the other files from being exported.
            var documents = files.Where(f => f.Value != null);

            var fileCount = documents.Count();

            // When every format failed or none applied, no file can be produced, and an exception
            // is thrown after logging.
            if (fileCount == 0)
            {
                Log.LogError("Can't create user management import file.");

                throw new System.Exception();
            }
            
            // A single document is returned as a plain XML file named by its key, e.g.
            // DeviceAuthenticationSettings.xml, without a zip around it.
            if (fileCount == 1)
            {
                var file = documents.First();

                return new ExportFileProperties(
                    XmlChecksumUtility.ToStreamIncludingChecksum(file.Value),
                    file.Key,
                    "text/xml");
            }

            var archiveStream = new MemoryStream();

            // Each document is added under its key, which becomes its file name inside the
            // archive. The writer is disposed at the end of the using block, before the stream is
            // rewound.
            using (var archiveBuilder = ZipParser.CreateZipWriter(archiveStream))
            {
                foreach(var keyValuePair in documents)
                {
                    var stream = XmlChecksumUtility.ToStreamIncludingChecksum(keyValuePair.Value);

                    archiveBuilder.Add(keyValuePair.Key, stream);
                }
            }

            // Rewound so the consumer reads the archive from its start.
            archiveStream.Position = 0;

            return new ExportFileProperties(archiveStream, "DeviceUserManagement.zip", "application/zip");
        }
    }
}
