/*
 * Builds a multi-file report as one zip. The subclass reads the data for the devices, maps each
 * sub-report key to a formatter and names each key's file. GenerateReport runs these three steps
 * in that order and writes one archive entry per formatter. The reports data access is resolved
 * from the IoC container on first use.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.Abstract;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Compression;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace VELRITIX.Worker.Export.Helpers.Reports.Generator.Abstract
{
    /// <summary>
    /// Base for reports made of several files: each sub-report key gets its own formatter and
    /// file, and all files go into one zip.
    /// </summary>
    internal abstract class MultipleReportsGenerator<TSubReport, TData> : IReportGenerator
    {
        /// <summary>
        /// Lazy, so the container is asked for the data access only when reportsDataAccess is first
        /// read.
        /// </summary>
        private readonly Lazy<IReportsDataAccess> lazyReportsDataAccess = IoC.Instance().GetLazy<IReportsDataAccess>();

        protected readonly IEnumerable<string> deviceIds;

        protected MultipleReportsGenerator(IEnumerable<string> deviceIds)
        {
            // A null list becomes empty. Unlike the single-file base, GetEntriesFromDb is still
            // called when there are no devices.
            this.deviceIds = deviceIds ?? Enumerable.Empty<string>();
        }

        protected IReportsDataAccess reportsDataAccess => lazyReportsDataAccess.Value;

        protected abstract TData GetEntriesFromDb(IEnumerable<string> deviceIds, GetEntriesFromDatabaseParameters parameters);

        protected abstract IDictionary<TSubReport, IFormatCreator> GetGenerationFormaters(TData reportData, FormatColumnParameters columnParameters, ReportFileFormat format);

        protected abstract string GetLocalizedFilename(TSubReport subReportType, string reportName, ILanguageLocalizer localizer);

        public byte[] GenerateReport(GenerateParameters parameters)
        {
            // One column-parameter object serves both the file names and every formatter, so all
            // files in the archive share the same locale.
            var columnParameters = new FormatColumnParameters(parameters.Locale);
            var reportData = GetEntriesFromDb(deviceIds, parameters.Database);
            var formaters = GetGenerationFormaters(reportData, columnParameters, parameters.Format);

            using var stream = new MemoryStream();
            // The zip writer is disposed before the bytes are read, so the archive is complete.
            using (var zipWriter = new FrameworkZipService().CreateZipWriter(stream))
            {
                foreach (var formater in formaters)
                {
                    // The entry name comes from the subclass's localized name for the key, passed
                    // to FilenameFormater with the format's enum name.
                    var fileName = FilenameFormater.GetCorrectFilename(
                        GetLocalizedFilename(formater.Key, parameters.ReportName, columnParameters.Localizer),
                        parameters.Format.ToString(), "_");
                    // Each formatter's report bytes become one entry, added in the dictionary's
                    // enumeration order.
                    zipWriter.Add(fileName, new MemoryStream(formater.Value.CreateReport(columnParameters)));
                }
            }

            return stream.ToArray();
        }

        public string GetFileFormat(ReportFileFormat format)
        {
            // The output is always an archive, whatever the format of the files inside.
            return "zip";
        }
    }
}
