/*
 * Maps data reader rows onto document box models: a full DocumentBox, a lighter DocumentBoxBase,
 * and single domain or quota values. Only ReadDocumentBoxes calls Read itself, looping and handing
 * each row to ReadDocumentBox; the other readers expect the caller to have positioned the reader
 * on a row already. The upload date is the one value reshaped on the way, turned from a nullable
 * DateTime into display text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using OBROVIK.DataAccess.DbController.Extensions;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;

namespace DeviceQueries2
{
    /// <summary>
    /// VELRITIX Eye Box 相關資料格式轉換方法
    /// </summary>
    internal static class DocumentBoxMapper
    {
        public static DocumentBox ReadDocumentBox(IDataReader reader)
        {
            var uploadDate = reader.GetDateTimeNullable("UploadDate");
            // The deletion flags come from the ToBeDeletedAfterPrint and ToBeDeletedAfterSend
            // columns; only the print flag goes through a nullable helper, while Number,
            // IsPasswordRequired, IsShared, IsOverwritable, FilesNumber, the send flag and Name
            // use the plain IDataReader getters and expect a value in the row.
            return new DocumentBox
            {
                Number = reader.GetInt32(reader.GetOrdinal("Number")),
                Type = reader.GetEnum<BoxType>("Type"),
                IsPasswordRequired = reader.GetBoolean(reader.GetOrdinal("IsPasswordRequired")),
                Owner = reader.GetStringNullable("Owner"),
                AuthenticateMode = reader.GetEnumNullable<AuthenticateMode>("AuthenticateMode"),
                Domain = reader.GetStringNullable("Domain"),
                Capacity = reader.GetIntNullable("Capacity"),
                UsedSpace = reader.GetIntNullable("UsedSpace"),
                Lifetime = reader.GetIntNullable("Lifetime"),
                IsShared = reader.GetBoolean(reader.GetOrdinal("IsShared")),
                IsOverwritable = reader.GetBoolean(reader.GetOrdinal("IsOverwritable")),
                SubAddress = reader.GetStringNullable("SubAddress"),
                FilesNumber = reader.GetInt32(reader.GetOrdinal("FilesNumber")),
                MustBeDeletedAfterPrint = reader.GetBooleanNullable("ToBeDeletedAfterPrint"),
                MustBeDeletedAfterSend = reader.GetBoolean(reader.GetOrdinal("ToBeDeletedAfterSend")),
                Name = reader.GetString(reader.GetOrdinal("Name")),
                Password = reader.GetStringNullable("Password"),
                DocumentResolution = reader.GetStringNullable("DocumentResolution"),
                DocumentColor = reader.GetStringNullable("DocumentColor"),
                StoringSize = reader.GetStringNullable("StoringSize"),
                DocumentType = reader.GetStringNullable("DocumentType"),
                UploadDate = GetUploadDateToString(uploadDate)
            };
        }

        public static IReadOnlyCollection<DocumentBox> ReadDocumentBoxes(IDataReader reader)
        {
            var result = new List<DocumentBox>();
            while (reader.Read())
            {
                result.Add(ReadDocumentBox(reader));
            }
            return result;
        }
        
        /// <summary>
        /// Fills only six summary fields of a box; unlike ReadDocumentBox, Name is read here
        /// through GetStringNullable.
        /// </summary>
        public static DocumentBoxBase ReadDocumentBoxBase(IDataReader reader)
        {
            return new DocumentBoxBase
            {
                Number = reader.GetInt32(reader.GetOrdinal("Number")),
                Name = reader.GetStringNullable("Name"),
                Owner = reader.GetStringNullable("Owner"),
                IsPasswordRequired = reader.GetBoolean(reader.GetOrdinal("IsPasswordRequired")),
                UsedSpace = reader.GetIntNullable("UsedSpace"),
                FilesNumber = reader.GetInt32(reader.GetOrdinal("FilesNumber"))
            };
        }
        
        /// <summary>
        /// Reads the Domain column of the current row; the caller must already have called Read.
        /// </summary>
        public static string ReadDomain(IDataReader reader)
        {
            return reader.GetString(reader.GetOrdinal("Domain"));
        }

        public static int ReadBoxMaxQuota(IDataReader reader)
        {
            return reader.GetInt32(reader.GetOrdinal("BoxMaxQuota"));
        }
        
        private static string GetUploadDateToString(DateTime? uploadDate)
        {
            var date = string.Empty;
            var time = string.Empty;

            // An absent upload date yields an empty string rather than null, so callers get text
            // in every case.
            if (!uploadDate.HasValue || string.IsNullOrEmpty(uploadDate.ToString()))
            {
                return string.Empty;
            }

            // The date part keeps the month-day-year order with literal dashes whatever the
            // culture, while the time part follows the current culture's long time pattern, so the
            // same value can render differently under different regional settings.
            date = uploadDate.Value.ToString("MM-dd-yyyy");
            time = uploadDate.Value.ToString(CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);

            return date + " " + time;
        }
    }
}
