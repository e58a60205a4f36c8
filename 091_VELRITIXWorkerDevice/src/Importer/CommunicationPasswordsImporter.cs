/*
 * Imports password columns from uploaded CSV files for devices. GetMapExample reads an uploaded
 * file, pairs a column preview from GetExamples with a default column map, and returns null for an
 * empty file. ReadFile takes a caller's map from column-type keys to column indexes and returns
 * the parsed rows with the chosen communication and administrator column indexes. GetEnumValue
 * turns each key's enum name back into its number, and a result of -1 makes ReadFile return null.
 */
using VELRITIX.Utility.DomainModel.Device.Enums;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.CSV;
using OBROVIK.Utility.DomainModel.ImportFiles.CSV;
using OBROVIK.Utility.Ioc;
using Quartz.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IoC = OBROVIK.Utility.Ioc.IoC;

namespace VELRITIX.Worker.Device.Importer
{
    public class CommunicationPasswordsImporter
    {
        /// <summary>
        /// Shared by all instances and resolved from the IoC container only on first use, which
        /// happens only when GetEnumValue logs.
        /// </summary>
        private static readonly Lazy<ILogger<CommunicationPasswordsImporter>> Logger = IoC.Instance().GetLazy<ILogger<CommunicationPasswordsImporter>>();

        public UploadFileResponse<DeviceAdminAuthCsvColumnType> GetMapExample(IFormFile file)
        {
            var contents = getFileContents(file);

            if (contents.Count == 0)
            {
                return null;
            }

            // The default map proposes column 0 for the communication password and column 1 for
            // the administrator password, whatever the file holds.
            return new UploadFileResponse<DeviceAdminAuthCsvColumnType>
            {
                Examples = GetExamples(contents),
                Map = new Dictionary<int, DeviceAdminAuthCsvColumnType>
                {
                    {0, DeviceAdminAuthCsvColumnType.COMMUNICATION_PASSWORD},
                    {1, DeviceAdminAuthCsvColumnType.ADMIN_PASSWORD}
                }
            };
        }

        public Tuple<IList<IList<string>>, int, int> ReadFile(Stream file, IDictionary<int, int> map)
        {
            // The rows are read before the map is checked, so the stream is consumed even when
            // null is returned.
            var readAllLines = new CsvReader(file).ReadAllLines();
            var communicationPasswordId = 0;
            var adminPasswordId = 0;
            var customCommunicationPasswordId = 0;
            var customAdminPasswordId = 0;
            string communication = null, adminPassword = null;

            if (readAllLines.Count > 0)
            {
                // Each map entry is assigned by its key: the communication password key fills the
                // communication slot and the administrator password key fills the administrator
                // slot; any other key takes the first free slot. Later entries are ignored.
                foreach (var header in map)
                {
                    if (communication.IsNullOrWhiteSpace() && (DeviceAdminAuthCsvColumnType)header.Key != DeviceAdminAuthCsvColumnType.ADMIN_PASSWORD)
                    {
                        communication = ((DeviceAdminAuthCsvColumnType)header.Key).ToString();
                        GetEnumValue<DeviceAdminAuthCsvColumnType>(communication, out communicationPasswordId);

                        // Both branches give header.Value, so the custom index is always the
                        // column index from the map; for example, a communication key mapped to 3
                        // yields 3.
                        customCommunicationPasswordId = (communicationPasswordId == header.Value ? communicationPasswordId : header.Value);
                    }
                    else if (adminPassword.IsNullOrWhiteSpace() && (DeviceAdminAuthCsvColumnType)header.Key != DeviceAdminAuthCsvColumnType.COMMUNICATION_PASSWORD)
                    {
                        adminPassword = ((DeviceAdminAuthCsvColumnType)header.Key).ToString();
                        GetEnumValue<DeviceAdminAuthCsvColumnType>(adminPassword, out adminPasswordId);

                        customAdminPasswordId = (adminPasswordId == header.Value ? adminPasswordId : header.Value);
                    }
                }

                // Only a key whose name is not defined in the enum gives -1 and leads to null. A
                // slot that no key fills keeps 0, so the result is not null.
                return (communicationPasswordId == -1 || adminPasswordId == -1) 
                    ? null 
                    : new Tuple<IList<IList<string>>, int, int>(readAllLines, customCommunicationPasswordId, customAdminPasswordId);
            }

            return null;
        }

        private IList<IList<string>> getFileContents(IFormFile file)
        {
            IList<IList<string>> Result = new List<IList<string>>();

            // The form stream is disposed once all lines are read, so the returned rows are kept
            // in memory.
            using (var stream = file.OpenReadStream())
            {
                Result = new CsvReader(stream).ReadAllLines();
            }

            return Result;
        }

        private static IEnumerable<List<string>> GetExamples(IList<IList<string>> contents)
        {
            var maxCount = 4;
            // The first row is read as the header, and up to three more rows are previewed; with
            // 10 rows, maxCount is 4, and with 2 rows, it is 2.
            maxCount = (contents.Count > maxCount ? maxCount : contents.Count);

            // Each row of the first line is read as a header. A later preview row narrower than
            // the header row gives an empty value for each missing column.
            for (var i = 0; i < contents[0].Count; i++)
            {
                List<string> row = new List<string>
                {
                    contents[0][i]
                };

                if (i != contents[0].Count)
                {
                    for (var j = 1; j < maxCount; j++)
                    {
                        row.Add(i < contents[j].Count ? contents[j][i] : string.Empty);
                    }
                }

                yield return row;
            }
        }

        /// <summary>
        /// Returns the parsed value and also writes it to numericvalue, and gives -1 for a name
        /// that is not defined in the enum. Casting an undefined number to the enum and calling
        /// ToString gives a numeric string, which IsDefined rejects.
        /// </summary>
        private int GetEnumValue<TEnum>(string stringValue, out int numericvalue)
        {
            if (Enum.IsDefined(typeof(TEnum), stringValue))
            {
                try
                {
                    numericvalue = (int)Enum.Parse(typeof(TEnum), stringValue);
                    return numericvalue;
                }
                catch (ArgumentException)
                {
                    Logger.Value.LogDebug($"DeviceService: ReadFile(): GetEnumValue() Enum '{stringValue}' couldn't be casted to type '{typeof(TEnum)}'");
                }
            }

            return numericvalue = -1;
        }
    }
}
