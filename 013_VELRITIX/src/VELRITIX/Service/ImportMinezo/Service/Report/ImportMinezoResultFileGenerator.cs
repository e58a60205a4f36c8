/*
 * Builds the downloadable summary of an import as an in-memory CSV whose labels are localized for
 * the requested language. Six rows pair a label with a count: users imported, skipped and total,
 * then the same three for devices. Two final single-cell rows report whether the security and SMTP
 * settings were imported.
 */
using ImportResultRendering;
using VELRITIX.Utility.DomainModel.ImportMinezo;
using OBROVIK.Utility.Common.CSV;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace VELRITIX.Service.ImportMinezo.Service.Report
{
    public class ImportMinezoResultFileGenerator : IImportResultGenerator
    {
        private readonly Lazy<ILocalizer> _localizer = IoC.Instance().GetLazy<ILocalizer>();

        public Stream Generate(ImportResult importResult, string userLanguage)
        {
            // The language string comes straight from the request header, for example "en-US".
            ILanguageLocalizer localizer = _localizer.Value.Get(userLanguage);
            MemoryStream memoryStream = new MemoryStream();
            // The writer is left undisposed because disposing it would also close the memory
            // stream that is returned.
            StreamWriter streamWriter = new StreamWriter(memoryStream, Encoding.UTF8);
            
            // When UsersImported is 12, this row holds the localized users label followed by "12".
            CsvWriter.WriteCsvRow(streamWriter, new List<string>
            {
                localizer.Localize("IMPORT_MINEZO_FILE_USERS"),
                importResult.UsersImported.ToString()
            });

            CsvWriter.WriteCsvRow(streamWriter, new List<string>
            {
                localizer.Localize("IMPORT_MINEZO_FILE_USERS_SKIPPED"),
                importResult.UsersSkipped.ToString()
            });

            CsvWriter.WriteCsvRow(streamWriter, new List<string>
            {
                localizer.Localize("IMPORT_MINEZO_FILE_USERS_TOTAL"),
                importResult.UsersTotal.ToString()
            });
            
            CsvWriter.WriteCsvRow(streamWriter, new List<string>
            {
                localizer.Localize("IMPORT_MINEZO_FILE_DEVICE"),
                importResult.DevicesImported.ToString()
            });

            CsvWriter.WriteCsvRow(streamWriter, new List<string>
            {
                localizer.Localize("IMPORT_MINEZO_FILE_DEVICE_SKIPPED"),
                importResult.DevicesSkipped.ToString()
            });

            CsvWriter.WriteCsvRow(streamWriter, new List<string>
            {
                localizer.Localize("IMPORT_MINEZO_FILE_DEVICE_TOTAL"),
                importResult.DevicesTotal.ToString()
            });

            // Exactly one of the two security rows is written, chosen by this flag, and the SMTP
            // rows below follow the same pattern.
            if (importResult.SecurityImported)
            {
                CsvWriter.WriteCsvRow(streamWriter, new List<string>
                    {
                        localizer.Localize("IMPORT_MINEZO_FILE_SECURITY_OK")
                    });
            }
            else
            {
                CsvWriter.WriteCsvRow(streamWriter, new List<string>
                {
                    localizer.Localize("IMPORT_MINEZO_FILE_SECURITY_FAIL")
                });
            }

            if (importResult.SmtpImported)
            {
                CsvWriter.WriteCsvRow(streamWriter, new List<string>
                {
                    localizer.Localize("IMPORT_MINEZO_FILE_SMPT_OK")
                });
            }
            else
            {
                CsvWriter.WriteCsvRow(streamWriter, new List<string>
                {
                    localizer.Localize("IMPORT_MINEZO_FILE_SMPT_FAIL")
                });
            }

            // Flushing moves the buffered text into the memory stream, and rewinding lets the
            // caller read from the start. The caller owns the returned stream and is responsible
            // for disposing it.
            streamWriter.Flush();
            memoryStream.Position = 0;
            return memoryStream;
        }
    }
}
