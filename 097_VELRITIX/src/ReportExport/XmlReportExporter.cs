/*
 * Serializes reports into XML bytes with a fixed layout: an ArrayOfTables root holds one
 * ArrayOfRecords per table, and each table holds one Record per row whose child elements are named
 * after the columns and contain the formatted text. One overload walks the registered table
 * formatters and calls BeforeTable and AfterTable around each table's rows. The other takes a
 * template's rows as a single table. AppendRows adds totals as bare elements in the data
 * container.
 */
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.FileStorage;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using PdfRpt.Core.Helper;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

namespace ReportExport
{
    class XmlReportExporter : ReportExporterBase<RowEventArgs>
    {
        #region [ Constants ]
        /// <summary>
        /// ArrayOfTables element name
        /// </summary>
        const string ARRAYOFTABLES_NAME = "ArrayOfTables";
        /// <summary>
        /// ArrayOfRecords element name
        /// </summary>
        const string ARRAYOFRECORDS_NAME = "ArrayOfRecords";
        /// <summary>
        /// Record element name
        /// </summary>
        const string RECORD_NAME = "Record";
        /// <summary>
        /// Template for total columns, with one argument for origin column name
        /// </summary>
        const string TOTAL_COLUMNS_TEMPLATE = "{0}_total";
        #endregion

        #region [ Resource Export Logic ]
        public override byte[] GetBytes(FormatColumnParameters formatArguments)
        {
            var xDoc = new XmlDocument();
            var arrayOfTables = xDoc.CreateElement(ARRAYOFTABLES_NAME);
            foreach (ReportItem formater in this.formaters)
            {
                var table = xDoc.CreateElement(ARRAYOFRECORDS_NAME);
                var resourceTable = new RowEventArgs(table, xDoc, formatArguments);
                // BeforeTable runs before any Record is appended to this table, and AfterTable
                // runs after the last one.
                formater.BeforeTable(formater, resourceTable);
                foreach (var item in formater.GetModels())
                {
                    // Keys become element names, so each must be a valid XML name, or
                    // CreateElement throws an XmlException.
                    var dictionary = formater.FormatRow().GetColumnData(formatArguments, item);
                    var record = xDoc.CreateElement(RECORD_NAME);
                    foreach (var keyvalue in dictionary)
                    {
                        xDoc.CreateElement(keyvalue.Key).InnerText = keyvalue.Value;
                        // Child order follows the order in which the dictionary enumerates its
                        // entries.
                        record.AppendChild(CreateElement(xDoc, keyvalue.Key, keyvalue.Value));
                    }
                    table.AppendChild(record);
                }
                formater.AfterTable(formater, resourceTable);
                arrayOfTables.AppendChild(table);
            }
            // The root is attached last; when there are no formatters, the output is just an empty
            // ArrayOfTables element.
            xDoc.AppendChild(arrayOfTables);
            var memoryStream = new MemoryStream();
            xDoc.Save(memoryStream);
            memoryStream.Flush();
            // Rewinds the stream so the byte copy starts at the beginning and not after the saved
            // document.
            memoryStream.Position = 0;
            return PdfRpt.Core.Helper.StreamHelper.StreamToBytes(memoryStream);
        }
        #endregion

        #region [ Model Export Logic ]
        public override byte[] GetBytes(ReportTemplate model)
        {
            var xDoc = new XmlDocument();
            var arrayOfTables = xDoc.CreateElement(ARRAYOFTABLES_NAME);
            var table = xDoc.CreateElement(ARRAYOFRECORDS_NAME);

            // Every row goes into the single ArrayOfRecords; an empty Rows list still yields one
            // empty table.
            foreach (Dictionary<ReportColumn, string> dictionary in model.Rows)
            {
                var record = xDoc.CreateElement(RECORD_NAME);
                foreach (var keyvalue in dictionary)
                {
                    xDoc.CreateElement(keyvalue.Key.ToString()).InnerText = keyvalue.Value;
                    // Element names come from the ReportColumn member names.
                    record.AppendChild(CreateElement(xDoc, keyvalue.Key.ToString(), keyvalue.Value));
                }
                table.AppendChild(record);
            }

            arrayOfTables.AppendChild(table);
            xDoc.AppendChild(arrayOfTables);
            var memoryStream = new MemoryStream();
            xDoc.Save(memoryStream);
            memoryStream.Flush();
            memoryStream.Position = 0;
            return PdfRpt.Core.Helper.StreamHelper.StreamToBytes(memoryStream);
        }
        #endregion

        #region [ Total Row Logic ]
        protected override void AppendRows(ReportItem ti, RowEventArgs data)
        {
            // Totals are computed over all models of the item, for the columns that its row
            // formatter marks as total columns.
            var total = ti.TotalRowFormater().GetTotalRow<object>(ti.GetModels(), ti.FormatRow().TotalColumns().Value, data.FormaterArguments);
            foreach (var keyvalue in total)
            {
                // A column named Pages becomes an element named Pages_total, appended straight to
                // the data container and not wrapped in a Record.
                var key = string.Format(TOTAL_COLUMNS_TEMPLATE, keyvalue.Key);
                data.DataContainer.AppendChild(CreateElement(data.XmlDoc, key, keyvalue.Value));
            }
        }
        #endregion

        #region [ Element Generator ]

        XmlElement CreateElement(XmlDocument xDoc, string name, string innerText)
        {
            var element = xDoc.CreateElement(name);
            // InnerText is used, so characters such as < or & are escaped on save rather than read
            // as markup.
            element.InnerText = innerText;
            return element;
        }
        #endregion
    }
}
