/*
 * Turns every row of a data reader into a DocumentBoxDocument and collects them into a list,
 * advancing the reader itself until it runs out of rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;

namespace DeviceQueries2
{
    /// <summary>
    /// VELRITIX Eye DocumentBox 相關資料格式轉換方法
    /// </summary>
    internal static class DocumentBoxDocumentMapper
    {
        public static IReadOnlyCollection<DocumentBoxDocument> ReadDocumentBoxDocuments(IDataReader reader)
        {
            var result = new List<DocumentBoxDocument>();
            while (reader.Read())
            {
                // Color and Resolution are looked up by ordinal once per row so the same index
                // serves both the DBNull test and the byte read; a NULL column becomes a null
                // byte? instead of going through GetByte.
                var colorOrdinal = reader.GetOrdinal("Color");
                var resolutionOrdinal = reader.GetOrdinal("Resolution");
                // Several properties come from columns with other names: DateTime from
                // DocumentCreated, StoringSize from PageSize and DocumentSize from DataSize, so
                // renaming either side means changing this mapping.
                result.Add(new DocumentBoxDocument
                {
                    DocumentId = reader.GetInt32(reader.GetOrdinal("DocumentId")),
                    DeviceId = reader.GetString(reader.GetOrdinal("DeviceId")),
                    BoxNumber = reader.GetInt32(reader.GetOrdinal("BoxNumber")),
                    BoxType = reader.GetEnum<BoxType>("BoxType"),
                    DocumentName = reader.GetString(reader.GetOrdinal("DocumentName")),
                    DateTime = reader.GetStringNullable("DocumentCreated"),
                    PageCount = reader.GetInt32(reader.GetOrdinal("PageCount")),
                    Color = reader.IsDBNull(colorOrdinal) ? null : new byte?(reader.GetByte(colorOrdinal)),
                    StoringSize = reader.GetStringNullable("PageSize"),
                    DocumentSize = reader.GetInt64(reader.GetOrdinal("DataSize")),
                    Resolution = reader.IsDBNull(resolutionOrdinal) ? null : new byte?(reader.GetByte(resolutionOrdinal)),
                    DocumentType = reader.GetStringNullable("DocumentType"),
                    FilePath = reader.GetStringNullable("FilePath"),
                });
            }
            return result;
        }
    }
}
