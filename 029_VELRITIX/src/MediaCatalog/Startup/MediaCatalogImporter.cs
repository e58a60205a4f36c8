/*
 * Classifies an uploaded media catalog file by its extension and by which reader accepts it, and
 * returns a MediaCatalogInfo holding the result flags and any ids it found. For .xml and .csv
 * files the primary reader's group import is tried first. Only when that yields no task is the
 * fallback reader's size list import tried. The first non-null task is waited on, and its string
 * is added to FileId. Both readers share the logger resolved from the IoC container.
 */
using System;
using System.Threading.Tasks;
using System.IO;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using VELRITIX.Service.MediaCatalog.Services;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;

#pragma warning disable CA2007
#pragma warning disable CA1031
#pragma warning disable CA1506

namespace MediaCatalog.Startup
{
    /// <summary>
    /// Determines the kind of an uploaded media catalog file.
    /// </summary>
    internal sealed class MediaCatalogImporter
    {
        /// <summary>
        /// Resolved as soon as the importer is built, because Value is read right away.
        /// </summary>
        private readonly ILogger<MediaCatalogService> logger = IoC.Instance().GetLazy<ILogger<MediaCatalogService>>().Value;

        /// <summary>
        /// Resolution is put off until the FileStorage property is first read.
        /// </summary>
        private readonly Lazy<IFileStorage> iocFileStorage = IoC.Instance().GetLazy<IFileStorage>();

        private IFileStorage FileStorage
        {
            get
            {
                return iocFileStorage.Value;
            }
        }

        /// <summary>
        /// Determines the type of imported media catalog file.
        /// </summary>
        /// <param name="file">The uploaded file to examine</param>
        /// <returns>Media catalog information indicating the file type and the found file id</returns>
        public MediaCatalogInfo ImportMediaCatalog(IFormFile? file)
        {
            // These defaults are returned unchanged for empty files and unmatched extensions;
            // ExportICC is never set true on any path here.
            MediaCatalogInfo MediaInfo = new MediaCatalogInfo();
            MediaInfo.MediaGroup = false;
            MediaInfo.SizeList = false;
            MediaInfo.ExportICC = false;
            MediaInfo.FileId = new System.Collections.Generic.List<string>();

            // The extension keeps its leading dot, so "list.XML" gives ".XML", which then matches
            // ".xml" case-insensitively.
            string type = Path.GetExtension(file.FileName);
            var import = new FallbackFileReader(logger);
            var impExp = new PrimaryFileReader(logger);

            // A zero-length file skips every reader.
            if (file.Length > 0)
            {
                Task<string> mediaId;

                if (type.Equals(".xml", StringComparison.CurrentCultureIgnoreCase))
                {
                    mediaId = impExp.GetMediaCatalogImportGroupAsync(file);
                    // A null task is taken to mean the group reader did not recognise the file, so
                    // the size list reader is tried next.
                    if (mediaId == null)
                    {
                        mediaId = import.GetMediaCatalogSizeListImportAsync(file);
                        if (mediaId != null)
                        {
                            MediaInfo.SizeList = true;
                        }
                    }
                    else
                    {
                        MediaInfo.MediaGroup = true;
                    }
                    if (mediaId != null)
                    {
                        // Result blocks until the task finishes, and a faulted task throws
                        // AggregateException here.
                        MediaInfo.FileId.Add(mediaId.Result);
                    }
                }
                else if (type.Equals(".csv", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Same two-step order as the XML branch, using the CSV reader methods.
                    mediaId = impExp.GetMediaCatalogImportGroupCsvAsync(file);
                    
                    if (mediaId == null)
                    {
                        mediaId = import.GetMediaCatalogSizeListImportCsvAsync(file);
                        
                        if (mediaId != null)
                        {
                            MediaInfo.SizeList = true;
                        }
                    }
                    else
                    {
                        MediaInfo.MediaGroup = true;
                    }
                    
                    if (mediaId != null)
                    {
                        MediaInfo.FileId.Add(mediaId.Result);
                    }
                }
                else if (type.Equals(".zip", StringComparison.CurrentCultureIgnoreCase))
                {
                }
            }
            // A .zip file reaches here with every flag false and no ids.
            return MediaInfo;
        }

    }
}
