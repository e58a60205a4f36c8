/*
 * Builds a report as a zip archive with one file per key. Entries are loaded once and handed to
 * BuildWriters, which returns one writer for each key. Each key/writer pair is processed on its
 * own task, and file streams are collected into a concurrent dictionary keyed by file name. After
 * every task has finished, each collected stream is added to an in-memory zip, and the archive
 * bytes are returned.
 */
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.Generator.Abstract;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace ReportExport
{
    internal abstract partial class MultifileFormatedDataSource<T0, T1> : DataSource<T1>, IReportGenerator
        where T1 : class
    {
        #region Constructor(s)

        public MultifileFormatedDataSource(IEnumerable<string> deviceIds) : base(deviceIds)
        {
        }
        #endregion Constructor(s)

        /// <summary>
        /// Subclasses fill one writer per key from the loaded entries; each key becomes a separate
        /// file in the archive.
        /// </summary>
        protected abstract IDictionary<T0, IExportWriter> BuildWriters(T1 entries, FormatColumnParameters parameters, ReportFileFormat format);

        /// <summary>
        /// Subclasses return the display name of the file for one key, built from the report name
        /// and the localizer.
        /// </summary>
        protected abstract string GetFileName(T0 entryType, string corName, ILanguageLocalizer localizer);

        #region DataSource

        public byte[] Generate(GenerateParameters parameters)
        {
            T1 entriesFromDb = GetEntriesFromDb(deviceIds, parameters.Database);
            // Concurrent because several tasks add streams at the same time.
            var filesContainer = new ConcurrentDictionary<string, Stream>(); //<FileName, ToFilesStream>
            FormatColumnParameters ramParameters = new(parameters.Locale);

            IDictionary<T0, IExportWriter> handlers = BuildWriters(entriesFromDb, ramParameters, parameters.Format);
            List<Task> tasks = new();

            foreach (KeyValuePair<T0, IExportWriter> handler in handlers)
            {
                // One task per handler, started immediately, so the files are produced in
                // parallel.
                Task task = new Task(() => CreateFilesStreams(handler, parameters, filesContainer, ramParameters));
                task.Start();
                tasks.Add(task);
            }
            // Blocks until every file task is done; if a task throws, WaitAll rethrows it as an
            // AggregateException and no zip is built.
            Task.WaitAll(tasks.ToArray());

            //<Zip>
            MemoryStream stream = new MemoryStream();
            // The archive is written only after all tasks have finished, so every collected stream
            // is present when it is read.
            using (var zipWriter = new FrameworkZipService().CreateZipWriter(stream))
                foreach (var file in filesContainer)
                {
                    zipWriter.Add(file.Key, file.Value);
                }

            stream.Position = 0;
            return stream.ToArray();
        }

        public string GetMimeType(ReportFileFormat format)
        {
            // Always reports "zip", whatever format the individual files inside use.
            return "zip";
        }
        #endregion DataSource
        
        #region Help methods 

        /// <summary>
        /// Passes the subclass's name together with the format text, for example "CSV", to
        /// FilenameFormater, with "_" as the extra argument.
        /// </summary>
        private string CreateFilename(T0 entryType, GenerateParameters parameters, ILanguageLocalizer localizer)
        {
            return FilenameFormater.GetCorrectFilename(
                                                       GetFileName(entryType, parameters.ReportName, localizer),
                                                       parameters.Format.ToString(), "_");
        }
        #endregion Help methods
    }
}
