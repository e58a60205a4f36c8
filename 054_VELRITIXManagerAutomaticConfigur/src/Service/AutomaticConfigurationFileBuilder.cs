/*
 * Collects configuration sections from a template and packs them into one in-memory ZIP archive
 * for export. AddProxy must run first. It stores each non-null section in the shared _data
 * dictionary under a MultiSetFeatures key. Build then walks that dictionary, hands each section to
 * its matching file proxy to get name/stream pairs, and picks up a password from the document box
 * or media catalog section if either supplies one. With a password the pairs go through
 * GenerateEncryptedZipFile, otherwise through GenerateZipFile; both dispose every source stream
 * and return the archive rewound to position 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using VELRITIX.Manager.AutomaticConfiguration.FileParser;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.Utility.DomainModel.JobAccounting.Params;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data;
using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Ioc.Abstract;

namespace VELRITIX.Manager.AutomaticConfiguration.Service
{
    public class AutomaticConfigurationFileBuilder : IAutomaticConfigurationFileBuilder
    {
	    public AutomaticConfigurationFileBuilder()
        {
        }

        /// <summary>
        /// Holds at most one section per feature key. Entries are inserted with Dictionary.Add, so
        /// a second AddProxy call that supplies a feature already stored throws ArgumentException.
        /// Build reads this dictionary but never clears it, so calling Build again packs the same
        /// sections again.
        /// </summary>
        private readonly Dictionary<MultiSetFeatures, object> _data = new Dictionary<MultiSetFeatures, object>();
        /// <summary>
        /// The logger is resolved from the IoC container only when Logger is first read, which in
        /// Build happens only on the job-accounting error paths.
        /// </summary>
        private readonly Lazy<ILogger<AutomaticConfigurationFileBuilder>> _logger = IoC.Instance().GetLazy<ILogger<AutomaticConfigurationFileBuilder>>();

        private ILogger<AutomaticConfigurationFileBuilder> Logger => _logger.Value;

        #region IAutomaticConfigurationFileBuilder Members

        public void AddProxy(AutomaticConfigurationTemplate model)
        {
            // A null template returns without adding anything, so Build then has no sections from
            // this call.
            if (model == null) return;
            if (model.DeviceSettingsInfo != null)
            {
                _data.Add(MultiSetFeatures.DeviceSettings, model.DeviceSettingsInfo);
            }

            if (model.DeviceRestartInfo != null)
            {
                _data.Add(MultiSetFeatures.DeviceRestart, model.DeviceRestartInfo);
            }

            if (model.AddressBookInfo != null)
            {
                _data.Add(MultiSetFeatures.DeviceAddressBook, model.AddressBookInfo);
            }

            if (model.DepartmentalAddressBookInfo != null)
            {
                _data.Add(MultiSetFeatures.AddressBookIndividual, model.DepartmentalAddressBookInfo);
            }

            if (model.DocumentBoxInfo != null)
            {
                _data.Add(MultiSetFeatures.BoxMultiSet, model.DocumentBoxInfo);
            }

            if (model.DeviceUsersConfigurationInfo != null)
            {
                _data.Add(MultiSetFeatures.DeviceUserManagement, model.DeviceUsersConfigurationInfo);
            }

            if (model.TaskDefinitionInfo != null)
            {
                _data.Add(MultiSetFeatures.TaskDefinition, model.TaskDefinitionInfo);
            }

            if (model.RemoteServicesSettings != null)
            {
                _data.Add(MultiSetFeatures.DeviceRemoteSettings, model.RemoteServicesSettings);
            }

            if (model.CloudAccessInfo != null)
            {
                _data.Add(MultiSetFeatures.DeviceCloudAccess, model.CloudAccessInfo);
            }

            if (model.JobAccountingInfo != null)
            {
                // Job accounting yields at most one entry. Settings wins over Accounts, so a model
                // with both stores only AccountingDeviceValue, and a model with neither stores
                // nothing. Either key keeps the whole JobAccountingInfo, and Build passes the key
                // on to the proxy to choose which file it produces.
                if(model.JobAccountingInfo.Settings != null)
                    _data.Add(MultiSetFeatures.AccountingDeviceValue, model.JobAccountingInfo);
                else if(model.JobAccountingInfo.Accounts != null)
                    _data.Add(MultiSetFeatures.DeviceAccountsList, model.JobAccountingInfo);
            }

            if (model.MediaCatalogInfo != null)
            {
                _data.Add(MultiSetFeatures.DeviceMediaCatalog, model.MediaCatalogInfo);
            }
        }

        /// <summary>
        /// deviceIds is used only by the user-management proxy and by job accounting, which takes
        /// just deviceIds[0]. replicateDeviceId and taskId go only to the proxies that emit
        /// settings or binary data. The MemoryStream first assigned to result is always replaced by
        /// one of the two archive writers.
        /// </summary>
        public MemoryStream Build(string[] deviceIds,string replicateDeviceId, int? taskId)
        {
            var fileCollection = new List<Tuple<string, Stream>>();
            // Stays null unless a section supplies a non-blank password, and that null or non-null
            // state alone chooses between the plain and encrypted archive writers at the end.
            var zipPassword = default(string);
            var result = new MemoryStream();

            foreach (var data in _data)
            {
                var key = data.Key;

                switch (key)
                {
                    case MultiSetFeatures.DeviceSettings:
                        // Device settings and user management may return several files, hence
                        // AddRange; most other proxies return a single name/stream pair.
                        fileCollection.AddRange(new DeviceSettingFileProxy().GetFile((DeviceSettingsConfigurationInfo)data.Value, replicateDeviceId, taskId));
                        break;
                    case MultiSetFeatures.DeviceAddressBook:
                        fileCollection.Add(new AddressBookFileProxy().GetFile((AddressBookConfigurationInfo)data.Value));
                        break;
                    case MultiSetFeatures.AddressBookIndividual:
                        fileCollection.Add(new AddressBookIndividualFileProxy().GetFile((AddressBookIndividualConfigurationInfo)data.Value));
                        break;
                    case MultiSetFeatures.DeviceRestart:
                        fileCollection.Add(new DeviceRestartFileProxy().GetFile((DeviceRestartConfigurationInfo)data.Value));
                        break;
                    case MultiSetFeatures.TaskDefinition:
                        fileCollection.Add(new TaskDefinitionFileProxy().GetFile((TaskDefinitionConfigurationInfo)data.Value));
                        break;
                    case MultiSetFeatures.BoxMultiSet:
                        var documentBoxConfiguration = data.Value as DocumentBoxConfigurationInfo;
                        // A blank password is ignored and keeps any earlier one. If both the
                        // document box and the media catalog set a password, the one enumerated
                        // later is used.
                        if (!string.IsNullOrWhiteSpace(documentBoxConfiguration.ZipPassword))
                        {
                            zipPassword = documentBoxConfiguration.ZipPassword;
                        }
                        // The box settings file is always added. The document-data and system-data
                        // binaries are appended only when their export flags are set, and each of
                        // these can contribute several files.
                        fileCollection.Add(new DocumentBoxFileProxy().GetFile((DocumentBoxConfigurationInfo)data.Value));
                        if (documentBoxConfiguration.IsExportDocData)
                        {
                            fileCollection.AddRange(new DocumentBoxFileProxy().GetBinaryFile((DocumentBoxConfigurationInfo)data.Value, replicateDeviceId, taskId));
                        }
                        if (documentBoxConfiguration.IsExportSysData)
                        {
                            fileCollection.AddRange(new DocumentBoxFileProxy().GetSysBinaryFile((DocumentBoxConfigurationInfo)data.Value, replicateDeviceId, taskId));
                        }
                        break;
                    case MultiSetFeatures.DeviceUserManagement:
                        fileCollection.AddRange(new DeviceUserFileProxy().GetFile((DeviceUsersConfigurationInfo)data.Value, deviceIds, replicateDeviceId, taskId));
                        break;
                    case MultiSetFeatures.DeviceRemoteSettings:
                        fileCollection.Add(new RemoteServicesSettingsFileProxy().GetFile((DeviceRemoteServicesSettings)data.Value));
                        break;
                    case MultiSetFeatures.DeviceCloudAccess:
                        fileCollection.Add(new CloudAccessFileProxy().GetFile((CloudAccessInfo)data.Value));
                        break;
                    case MultiSetFeatures.AccountingDeviceValue:
                        // With no device ids, an error is logged and the accounting file is
                        // skipped, while the rest of the build continues. Otherwise only the first
                        // id is passed on; for example, with {"A","B"} the file is built for "A".
                        if (deviceIds is null || deviceIds.Length == 0)
                        {
                            Logger.LogError("Device list contains invalid or zero items.");
                        }
                        else
                        {
                             fileCollection.Add(new JobAccountingFileProxy().GetFile((JobAccountingInfo)data.Value, MultiSetFeatures.AccountingDeviceValue, deviceIds[0]));
                        }
                        break;
                    case MultiSetFeatures.DeviceAccountsList:
                        if (deviceIds is null || deviceIds.Length == 0)
                        {
                            Logger.LogError("Device list contains invalid or zero items.");
                        }
                        else
                        {
                            fileCollection.Add(new JobAccountingFileProxy().GetFile((JobAccountingInfo)data.Value, MultiSetFeatures.DeviceAccountsList, deviceIds[0]));
                        }
                        break;
                    case MultiSetFeatures.DeviceMediaCatalog:
                        var MediaCatalogInfoModel = data.Value as MediaCatalogInfo;
                        if (MediaCatalogInfoModel.MediaGroup)
                        {
                            var file = new MediaCatalogFileProxy().GetFile((MediaCatalogInfo)data.Value);
                            // Streams of length zero are dropped, so an empty media-group or
                            // size-list export adds no archive entry.
                            if (file.Item2.Length > 0)
                            {
                                fileCollection.Add(file);
                            }
                        }
                        if (MediaCatalogInfoModel.SizeList)
                        {
                            var file = new MediaCatalogFileProxy().GetSizeListFile((MediaCatalogInfo)data.Value);
                            if (file.Item2.Length > 0)
                            {
                                fileCollection.Add(file);
                            }
                        }

                        // The password is taken only when ICC export is on. With ExportICC false,
                        // a set password leaves the archive unencrypted unless the document box
                        // supplied one.
                        if (MediaCatalogInfoModel.ExportICC && !string.IsNullOrWhiteSpace(MediaCatalogInfoModel.Password))
                        {
                            zipPassword = MediaCatalogInfoModel.Password;
                        }
                        // Binary media data needs all three flags. For example, MediaGroup and
                        // ExportICC without SizeList still supply the password but add no binary
                        // files.
                        if (MediaCatalogInfoModel.MediaGroup && MediaCatalogInfoModel.SizeList && MediaCatalogInfoModel.ExportICC)
                        {
                            fileCollection.AddRange(new MediaCatalogFileProxy().GetBinaryFile((MediaCatalogInfo)data.Value, replicateDeviceId, taskId));
                        }
                        break;
                    default:
                        throw new Exception(string.Format("Feature = {0} does not support LoadFromFile method", data.Key));
                }            
            }
            if (zipPassword != null)
            {
                result = GenerateEncryptedZipFile(fileCollection, zipPassword);
            }
            else
            {
                result = GenerateZipFile(fileCollection);
            }
            return result;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Each pair is written as an entry named by Item1, and its source stream is disposed right
        /// after, so the streams in fileList cannot be read again.
        /// </summary>
        private MemoryStream GenerateZipFile(List<Tuple<string, Stream>> fileList)
        {
            var outputStream = new MemoryStream();

            using (IZipWriter zipWriter = new FrameworkZipService().CreateZipWriter(outputStream))
            {
                foreach (var file in fileList)
                {
                    zipWriter.Add(file.Item1, file.Item2);
                    file.Item2.Dispose();
                }
            }
            // The using block disposes the writer before this rewind, so the caller reads the
            // finished archive from its first byte.
            outputStream.Position = 0;
            return outputStream;
        }

        /// <summary>
        /// The password-protected archive is written with SharpZipLib's ZipOutputStream into
        /// outputStream, and that stream is the one returned.
        /// </summary>
        private MemoryStream GenerateEncryptedZipFile(List<Tuple<string, Stream>> fileList, string zipPassword)
        {
            var compressedStream = new MemoryStream();
            FrameworkZipService zipService = new FrameworkZipService();
            var outputStream = new MemoryStream();

            using (IZipWriter zipWriter = zipService.CreateZipWriter(compressedStream))
            {
                using (ZipOutputStream zipOStream = new ZipOutputStream(outputStream))
                {
                    // IsStreamOwner false keeps outputStream open when ZipOutputStream is disposed
                    // at the end of the using block, so it can still be rewound and returned.
                    zipOStream.IsStreamOwner = false;
                    foreach (var file in fileList)
                    {
                        // The password and compression level (3 on SharpZipLib's 0–9 scale) are
                        // set on every pass and apply to the entry opened next by PutNextEntry.
                        zipOStream.Password = zipPassword;
                        string fileName = file.Item1.ToString();
                        zipWriter.Add(file.Item1, file.Item2);
                        zipOStream.SetLevel(3);
                        ZipEntry newEntry = new ZipEntry(fileName);
                        // The entry timestamp is the local time at the moment of writing.
                        newEntry.DateTime = DateTime.Now;
                        zipOStream.PutNextEntry(newEntry);
                        compressedStream.Position = 0;
                        zipOStream.IsStreamOwner = false;
                        // Rewinding makes the copy start at the first byte, whatever position the
                        // stream was left at; otherwise any bytes before the current position
                        // would be missing from the entry.
                        file.Item2.Position = 0;
                        // Data is copied through a 4096-byte buffer, then CloseEntry finishes this
                        // entry before the next PutNextEntry, and the source stream is disposed.
                        StreamUtils.Copy(file.Item2, zipOStream, new byte[4096]);
                        zipOStream.CloseEntry();
                        file.Item2.Dispose();
                    }
                }
            }
            compressedStream.Position = 0;
            // The archive is rewound so the caller reads it from its start.
            outputStream.Position = 0;
            return outputStream;
        }
        #endregion
    }
}
