/*
 * Describes how a table of one entry type is turned into output: which type and properties it
 * covers, how headers are localized, how each cell value is formatted through per-property column
 * formaters, and how entries are ordered.
 */
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.Abstract
{
    #region Interface ITableFormater

    internal interface ITableFormater
    {
        Type EntryType { get; }

        string GetLocalizedHeaderTitle(ILanguageLocalizer localizer);

        /// <summary>
        /// Lazy, so the property list is built only when Value is first read; column building and
        /// total rows both read it.
        /// </summary>
        Lazy<IEnumerable<PropertyInfo>> EntryProperties { get; }

        Dictionary<string, IColumnFormater> ColumnFormaters { get; }

        string GetFormatedCellValue<T>(string propertyName, T value, FormatColumnParameters parameters);

        IEnumerable<string> GetHeaderRow(ILanguageLocalizer localizer);

        IEnumerable<string> GetTableRow<T>(FormatColumnParameters parameters, T entry);

        IDictionary<string, string> GetTableRowWithKeys<T>(FormatColumnParameters parameters, T entry);

        string GetResourceKey(string propertyName);

        IEnumerable<object> SortEntries(IEnumerable<object> entries);
    }

    #endregion
}
