/*
 * Turns rows from an IDataReader into document box domain objects and single scalar values.
 * GetBoxesDetails moves the reader forward itself and calls GetBox once per row. GetBox,
 * GetBoxByType, GetDomain and GetBoxMaxQuota read only the current row, so the caller must already
 * have called Read. Columns are found by name, so the result set must carry those exact column
 * names.
 */
namespace VELRITIX.DataAccess.Data.DocumentBox.Converters;

using System;
using System.Collections.Generic;
using System.Data;
using global::VELRITIX.Utility.DomainModel.DocumentBox;
using global::VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using global::VELRITIX.Utility.DomainModel.Device.Enums;
using global::OBROVIK.DataAccess.DbController.Extensions;

internal static class DocumentBoxConverter
{
    /// <summary>
    /// Columns read with GetInt32, GetBoolean or GetString are treated as required, while the
    /// nullable extension helpers allow database nulls. The ToBeDeletedAfterPrint and
    /// ToBeDeletedAfterSend columns fill the MustBeDeleted properties, and only the print flag may
    /// be null.
    /// </summary>
    public static DocumentBox GetBox(IDataReader reader)
    {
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
        };
    }

    /// <summary>
    /// Returns an empty list when the reader has no rows, and leaves the reader past its last row.
    /// </summary>
    public static IReadOnlyCollection<DocumentBox> GetBoxesDetails(IDataReader reader)
    {
        var boxesList = new List<DocumentBox>();

        while (reader.Read())
        {
            boxesList.Add(GetBox(reader));
        }

        return boxesList;
    }

    /// <summary>
    /// Fills a lighter object from fewer columns, and here Name is read as nullable, unlike in
    /// GetBox.
    /// </summary>
    public static DocumentBoxBase GetBoxByType(IDataReader reader)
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

    public static string GetDomain(IDataReader reader)
    {
        return reader.GetString(reader.GetOrdinal("Domain"));
    }

    /// <summary>
    /// Like GetDomain, reads one required column of the current row with no null handling.
    /// </summary>
    public static int GetBoxMaxQuota(IDataReader reader)
    {
        return reader.GetInt32(reader.GetOrdinal("BoxMaxQuota"));
    }
}
