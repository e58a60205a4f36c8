/*
 * Builds an automatic-configuration template from an uploaded archive or from a single uploaded
 * XML file. For an archive, the first entry is checked for encryption, and that picks the reader:
 * the framework ZipArchive for plain archives, or the SharpZipLib ZipFile with the password for
 * encrypted ones. Each entry is buffered in memory and classified by the parser. Binary entries
 * whose names contain an IEP_ marker are also written under the temp folder. Every entry that
 * parses is added to the caller's builder, and Build runs once at the end with the expected device
 * IPs.
 */
using VELRITIX.Manager.AutomaticConfiguration.FileParser.Abstract;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Service.Device.Abstract;
using VELRITIX.Service.Device.DeviceManagement.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.Common;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Utility.DomainModel.Restart.Enums;
using VELRITIX.Utility.FeatureSupport;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.Service.Auth.Abstract;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Configuration;
using OBROVIK.Utility.DomainModel.Interaction;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;

using System.IO.Compression;

namespace VELRITIX.Manager.AutomaticConfiguration.Service;

public partial class AutomaticConfigurationService : IAutomaticConfigurationService
{
    private AutomaticConfigurationTemplate GetFromGZIP(IAutomaticConfigurationTemplateBuilder allFilesFeaturesBuilder,
        IFileParser fileParser, IFormFile zippedFile, string[] expectedDevicesIPs, string zipPassword)
    {
        AutomaticConfigurationTemplate automaticConfigurationTemplate;
        using (var zipStream = zippedFile.OpenReadStream())
        {
            using (var zis = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(zipStream))
            {
                // Disposing this probe stream must leave the upload stream open, because the same
                // stream is read again below by ZipArchive or ZipFile.
                zis.IsStreamOwner = false;

                // Only the first entry is read, and its encryption flag decides how the whole
                // archive is read.
                var isCrypted = zis.GetNextEntry().IsCrypted;
                if (!isCrypted)
                {
                    using var archive = new ZipArchive(zipStream, ZipArchiveMode.Read);

                    // globalFeature is not reset per entry, so an entry that is neither .xml nor
                    // an IEP_ file is added with the previous entry's feature; with entries
                    // [a.xml, notes.txt], notes.txt gets a.xml's feature, and a first such entry
                    // gets None.
                    var globalFeature = MultiSetFeatures.None;
                    var extractFilePathsToBeRemoved = new List<string>();

                    foreach (var entry in archive.Entries)
                    {
                        try
                        {
                            // Each entry is copied into a MemoryStream so it can be rewound and
                            // read again by the parser, the extraction loop and the builder.
                            var entryStream = entry.Open();
                            var xmlStream = new MemoryStream();
                            entryStream.CopyTo(xmlStream);
                            xmlStream.Position = 0;

                            // The .xml test comes first, so a name like IEP_DOC.xml takes the XML
                            // branch; both tests are case-sensitive.
                            if (entry.FullName.EndsWith(".xml"))
                            {
                                globalFeature = fileParser.GetFeatureService(xmlStream);
                            }
                            else if (entry.FullName.Contains("IEP_DOC") ||
                                     entry.FullName.Contains("IEP_MED") ||
                                     entry.FullName.Contains("IEP_SYS"))
                            {
                                globalFeature = fileParser.GetBinaryFilename(xmlStream, entry.FullName);

                                {
                                    // An entry name that resolves outside the temp folder throws
                                    // InvalidDataException here, which the InvalidCastException
                                    // handler does not catch, so the whole call fails.
                                    var extractFilePath = GetExtractFilePath(entry.FullName);
                                    if (File.Exists(extractFilePath))
                                    {
                                        // Collecting and waiting for finalizers releases
                                        // unreachable stream objects that may still hold the file
                                        // open before it is deleted.
                                        System.GC.Collect();
                                        System.GC.WaitForPendingFinalizers();
                                        System.IO.File.Delete(extractFilePath);
                                    }

                                    extractFilePathsToBeRemoved.Add(extractFilePath);
                                    using (var extractedFile = new FileStream(extractFilePath,
                                                FileMode.Create, FileAccess.Write))
                                    {
                                        // The buffer is sized to the entry length, so the loop
                                        // normally takes one full read followed by a zero-byte
                                        // read that ends it.
                                        var buffer = new byte[entry.Length];
                                        int readed;
                                        do
                                        {
                                            readed = xmlStream.Read(buffer, 0, buffer.Length);
                                            extractedFile.Write(buffer, 0, readed);
                                        } while (readed > 0);

                                        extractedFile.Close();
                                    }
                                }
                            }

                            // The parser and the extraction loop moved the position, so it is
                            // rewound to hand the builder the whole entry.
                            xmlStream.Position = 0;
                            allFilesFeaturesBuilder.AddProxy(globalFeature, xmlStream);
                        }
                        catch (InvalidCastException Ex)
                        {
                            // Only InvalidCastException is handled; that entry is skipped without
                            // AddProxy and the loop moves on, while any other exception leaves the
                            // method.
                            logger.LogError("Xml file was found. Exception was thrown {0}", Ex.ToString());
                        }
                    }

                    {
                        // Build runs once after every entry has been added, so the template covers
                        // the whole archive.
                        automaticConfigurationTemplate = allFilesFeaturesBuilder.Build(expectedDevicesIPs);
                    }
                }
                else
                {
                    // A single 4 KB buffer is reused for every extracted entry in the encrypted
                    // path.
                    var buffer = new byte[4096];
                    var globalFeature = MultiSetFeatures.None;
                    var extractFilePathsToBeRemoved = new List<string>();

                    using (var zipFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(zipStream))
                    {
                        using (var gzipStream =
                               new ICSharpCode.SharpZipLib.Zip.ZipInputStream(zipStream))
                        {
                            gzipStream.Password = zipPassword;
                            // ZipFile needs the password so that GetInputStream can decrypt each
                            // entry.
                            zipFile.Password = zipPassword;
                            foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry entry in zipFile)
                            {
                                try
                                {
                                    // The branches below match the unencrypted path, including the
                                    // carried-over globalFeature and the temp-folder extraction.
                                    using (var entryStream = zipFile.GetInputStream(entry))
                                    {
                                        var xmlStream = new MemoryStream();
                                        entryStream.CopyTo(xmlStream);
                                        xmlStream.Position = 0;

                                        if (entry.Name.EndsWith(".xml"))
                                        {
                                            globalFeature = fileParser.GetFeatureService(xmlStream);
                                        }
                                        else if (entry.Name.Contains("IEP_DOC") || entry.Name.Contains("IEP_MED") ||
                                                 entry.Name.Contains("IEP_SYS"))
                                        {
                                            globalFeature =
                                                fileParser.GetBinaryFilename(xmlStream, entry.Name);

                                            {
                                                var extractFilePath = GetExtractFilePath(entry.Name);
                                                if (File.Exists(extractFilePath))
                                                {
                                                    System.GC.Collect();
                                                    System.GC.WaitForPendingFinalizers();
                                                    System.IO.File.Delete(extractFilePath);
                                                }

                                                extractFilePathsToBeRemoved.Add(extractFilePath);
                                                using (var extractedFile = new FileStream(extractFilePath,
                                                           FileMode.Create, FileAccess.Write))
                                                {
                                                    int readed;
                                                    do
                                                    {
                                                        readed = xmlStream.Read(buffer, 0, buffer.Length);
                                                        extractedFile.Write(buffer, 0, readed);
                                                    } while (readed > 0);

                                                    extractedFile.Close();
                                                }
                                            }
                                        }

                                        xmlStream.Position = 0;
                                        allFilesFeaturesBuilder.AddProxy(globalFeature, xmlStream);
                                    }
                                }
                                catch (InvalidCastException Ex)
                                {
                                    // As in the plain path, an entry that throws
                                    // InvalidCastException is logged and left out of the builder.
                                    logger.LogError("Xml file was found. Exception was thrown {0}", Ex.ToString());
                                }
                            }
                        }
                    }

                    automaticConfigurationTemplate = allFilesFeaturesBuilder.Build(expectedDevicesIPs);
                }
            }
        }

        return automaticConfigurationTemplate;
    }

    /// <summary>
    /// Resolves an entry name under the system temp folder, e.g. "sub/IEP_SYS.bin" becomes
    /// temp/sub/IEP_SYS.bin. A name such as "../x" resolves outside the folder and fails the
    /// ordinal prefix check. A name that resolves to the folder itself fails the length check. Both
    /// cases throw InvalidDataException.
    /// </summary>
    private static string GetExtractFilePath(string entryName)
    {
        var baseFolder = Path.GetFullPath(Path.GetTempPath());
        var fullPath = Path.GetFullPath(Path.Combine(baseFolder, entryName));
        if (!fullPath.StartsWith(baseFolder, StringComparison.Ordinal) || fullPath.Length == baseFolder.Length)
        {
            throw new InvalidDataException($"Archive entry '{entryName}' is outside the extraction folder.");
        }

        return fullPath;
    }

    /// <summary>
    /// Handles a single XML upload: it is buffered so it can be rewound between parsing and
    /// AddProxy. Returns null when the parser throws InvalidCastException, so callers must handle a
    /// null template. Other exceptions propagate.
    /// </summary>
    private AutomaticConfigurationTemplate GetFromXML(IAutomaticConfigurationTemplateBuilder allFilesFeaturesBuilder,
        IFileParser fileParser, IFormFile zippedFile, string[] expectedDevicesIPs)
    {
        using (var xmlStream = zippedFile.OpenReadStream())
        {
            try
            {
                var globalFeature = MultiSetFeatures.None;
                var ms = new MemoryStream();
                xmlStream.CopyTo(ms);
                ms.Position = 0;

                globalFeature = fileParser.GetFeatureService(ms);
                ms.Position = 0;

                allFilesFeaturesBuilder.AddProxy(globalFeature, ms);

                // Build runs with just this one proxy added.
                return allFilesFeaturesBuilder.Build(expectedDevicesIPs);
            }
            catch (InvalidCastException Ex)
            {
                logger.LogError("Xml file is invalid. Exception was thrown {0}", Ex.ToString());
            }

            return null;
        }
    }
}
