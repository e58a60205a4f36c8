/*
 * Reads user CSV files in two stages. GetMapExample previews up to five leading rows, returning
 * per-column samples and a column map that is header-based when the first row names both UserLogin
 * and UserName and the mapper accepts it, or index-based otherwise. ReadUsers then parses the
 * whole stream using a caller-supplied map of column type to cell index, validates required
 * columns and converts localized text back through the import formatters. It returns an
 * EditDeviceUser for each row that passes. Only the two-argument constructor installs the mapper's
 * formatters.
 */
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.CSV;
using OBROVIK.Utility.Common.ImportExport;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.DomainModel.ImportFiles.CSV;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using AuthenticationSettings;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.CSV
{
    public class UsersImporter : Importer<UserValue>
    {

        /// <summary>
        /// The logger is resolved from the IoC container on the first Logger() call and shared by
        /// all instances.
        /// </summary>
        private static readonly Lazy<ILogger<UsersImporter>> _logger = IoC.Instance().GetLazy<ILogger<UsersImporter>>();
        /// <summary>
        /// Lets the header check also accept names wrapped in double quotes, such as "UserLogin"
        /// including its quotes.
        /// </summary>
        private const string EscapeSymbol = "\"";
        private bool _isFaxEnabled = false;
        /// <summary>
        /// Both names must appear in the first row before a header-based mapping is attempted.
        /// </summary>
        private readonly List<string> _singlePositionNames;
        private bool _hasIdCardInformation = false;

        private static ILogger<UsersImporter> Logger()
        {
            return _logger.Value;
        }

        public UsersImporter(UserModel userModel, string language) : this(language)
        {
            // The fax-board flag is fixed to true, so support for RestrFaxTX on import depends
            // only on the model.
            var mapFormatter = new UserColumnMapper(userModel, true, FormatParameters.Localizer, Properties);
            ColumnFormaters = mapFormatter.GetImportFormaters();
        }

        public UsersImporter(string language) : base(language)
        {
            _singlePositionNames = new List<string>() { "UserLogin", "UserName" };
        }

        internal bool IsFaxEnabled => _isFaxEnabled;

        internal bool HasIdCardInformation => _hasIdCardInformation;

        public UploadFileResponse<DeviceUserCsvColumnType> GetMapExample(IFormFile file)
        {
            // With no rows the method returns null instead of a response, so callers must handle
            // null.
            var useFirstLines = GetNotEmptyRows(file);
            if (useFirstLines.Count == 0)
            {
                Logger().LogError("GetMapExample empty files");
                return null;
            }
            var converter = new DeviceUserCsvMapper();
            var result = new UploadFileResponse<DeviceUserCsvColumnType>
            {
                Examples = FormatWithQuotes(useFirstLines)
            };
            // The first row is treated as a candidate header.
            var firstLIne = useFirstLines.First();
            var propertyNames = GetPropertyNames(firstLIne);
            // Example: a first row of four cells lacking UserName gets an index map built from the
            // count 4 rather than from names.
            if (!IsValidCSVHeaders(propertyNames))
            {
                result.Map = converter.CreateIndexMap(firstLIne.Count);
            }
            else
            {
                var map = converter.MapHeaderColumns(propertyNames);
                // When the mapper reports failure through Item2, the code falls back to the same
                // index map used for an invalid header.
                if (map.Item2)
                {
                    result.Map = map.Item1;
                }
                else
                {
                    result.Map = converter.CreateIndexMap(firstLIne.Count);
                }
            }

            return result;
        }

        /// <summary>
        /// Transposes the sample rows so each yielded list is one column; for 3 rows of 4 cells it
        /// yields 4 lists of 3 values. A row shorter than the first gives empty cells.
        /// </summary>
        private static IEnumerable<List<string>> FormatWithQuotes(List<List<string>> content)
        {
            for (var j = 0; j < content.First().Count; j++)
            {
                var columns = new List<string>() { $"{content[0][j]}" };
                for (var i = 1; i < content.Count; i++)
                {
                    columns.Add(j < content[i].Count ? $"{content[i][j]}" : string.Empty);
                }
                yield return columns;
            }
        }

        private List<List<string>> GetNotEmptyRows(IFormFile file)
        {
            var result = new List<List<string>>();
            using (var stream = file.OpenReadStream())
            {
                var csvReader = new CsvReader(stream);
                // At most five rows are read; a null from the reader ends the loop early, so short
                // files yield fewer rows.
                for (var i = 0; i < 5; i++)
                {
                    var lines = csvReader.ReadLine();
                    if (lines == null)
                    {
                        break;
                    }
                    result.Add(lines);
                }
            }
            return result;
        }

        internal List<EditDeviceUser> ReadUsers(Stream stream, IDictionary<int, int> map, bool hasHeaders, UserModel userModel)
        {
            var result = new List<EditDeviceUser>();

            // The whole stream is parsed into memory before any row is processed.
            IList<IList<string>> parsedLines = new CsvReader(stream).ReadAllLines();
            // These validators cover only required column types; IsValid takes the value by ref
            // and may rewrite it.
            var requiredColumn = TypeProvider.GetRequiredDeviceUserCsvColumnTypeDictionary(userModel, false);
            var converter = new DeviceUserCsvMapper();

            // When hasHeaders is true, row 0 is skipped.
            var startOfLine = hasHeaders ? 1 : 0;
            for (var i = startOfLine; i < parsedLines.Count; i++)
            {
                var entity = new EditDeviceUser();
                bool isValidLine = true;
                foreach (var item in map)
                {
                    // Each map key is a DeviceUserCsvColumnType and each value is the cell index
                    // in the row.
                    var fieldName = converter.GetColumnName((DeviceUserCsvColumnType)item.Key);
                    // A row shorter than the largest mapped index is skipped.
                    if (item.Value >= parsedLines[i].Count)
                    {
                        isValidLine = false;
                        break;
                    }
                    var value = parsedLines[i][item.Value];
                    // This copy is taken before IsValid runs, so without a formatter the original
                    // cell text is assigned; only the formatter path sees a value IsValid may have
                    // rewritten.
                    var formattedValue = value;
                    if (requiredColumn.ContainsKey((DeviceUserCsvColumnType)item.Key)
                        && !requiredColumn[(DeviceUserCsvColumnType)item.Key].IsValid(ref value))
                    {
                        // Password values are replaced by "***" so they never reach the log.
                        var loggedValue = fieldName == ColumnNames.UserPassword || fieldName == ColumnNames.OAuth2Password
                            ? "***"
                            : value;
                        Logger().LogDebug($"ReadFile incorrect value in column index {i}, value {loggedValue}, " +
                            $"columnType {((DeviceUserCsvColumnType)item.Key)}");
                        // The invalid value is still assigned to the entity below before the loop
                        // breaks, but the row is not kept.
                        isValidLine = false;
                    }
                    if (ColumnFormaters.TryGetValue(fieldName, out IImportFormater formater))
                    {
                        // A raw "1" or "0" for UserAuthority is kept as-is; any other text, such
                        // as a localized label, is converted back through the formatter.
                        if (fieldName != nameof(EditDeviceUser.UserAuthority)
                            || (fieldName == nameof(EditDeviceUser.UserAuthority) && value != "1" && value != "0"))
                        {
                            var convertedBack = formater.ConvertBack(FormatParameters, value);
                            // A null from ConvertBack, as the hidden formatter gives, assigns null
                            // to the field.
                            formattedValue = convertedBack?.ToString();
                        }
                    }
                    // The last argument tells the mapper whether the model carries ID card
                    // information.
                    converter.AssignColumnValue((DeviceUserCsvColumnType)item.Key, entity, formattedValue, userModel.UserIdCardInformation != null);
                    if (!isValidLine)
                    {
                        break;
                    }
                }
                // A row is added only if every mapped column was in range and passed validation;
                // rejected rows are dropped without an error.
                if (isValidLine)
                {
                    result.Add(entity);
                }
            }
            return result;
        }
        /// <summary>
        /// Returns false as soon as either required name is missing in both its plain and quoted
        /// forms.
        /// </summary>
        private bool ContainsSinglePositionNames(IEnumerable<string> header)
        {
            foreach (var item in _singlePositionNames)
            {
                if (!header.Contains(item) && !header.Contains($"{EscapeSymbol}{item}{EscapeSymbol}")) // for cases when user inport example
                {
                    return false;
                }
            }
            return true;
        }
        private bool IsValidCSVHeaders(IEnumerable<string> header)
        {
            if (!ContainsSinglePositionNames(header))
            {
                // The rejected header is logged joined with " ," for diagnosis.
                Logger().LogDebug("CsvUsersReader->IsValidCSVHeaders() header line = {0}", string.Join(" ,", header));
                return false;
            }
            return true;
        }

    }
}
