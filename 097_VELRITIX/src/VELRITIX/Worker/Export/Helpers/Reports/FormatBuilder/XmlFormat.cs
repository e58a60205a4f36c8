/*
 * Serializes report data to XML bytes under a root ArrayOfTables element. For table input, each
 * table becomes an ArrayOfRecords and each entry a Record whose child elements are named after the
 * columns and hold the formatted cell text. For each table, the start and finish hooks share one
 * event-args object built around that table's records node. The total-row handler appends elements
 * with a _total suffix to that object's Writer. A second overload writes flat report rows into a
 * single ArrayOfRecords.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using PdfRpt.Core.Helper;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.BuilderEventArgs;
using VELRITIX.Worker.Export.Helpers.Reports.Models;
using VELRITIX.Worker.Export.Helpers.Reports.Models.Abstract;
using System.Xml;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder
{
    internal class XmlFormat : FormatCreator<AddXmlRowEventArgs>
    {
        private const string tablesNodeName = "ArrayOfTables";
        private const string recordsNodeName = "ArrayOfRecords";
        private const string recordNodeName = "Record";
        private const string totalRecordFormat = "{0}_total";

        public override byte[] CreateReport(FormatColumnParameters formatParameters)
        {
            var document = new XmlDocument();
            var tableNode = document.CreateElement(tablesNodeName);
            foreach (var tableInfo in TablesInformation)
            {
                var recordsNode = document.CreateElement(recordsNodeName);
                var eventArgs = new AddXmlRowEventArgs(recordsNode, document, formatParameters);
                // The start and finish hooks get the same args instance, so anything held there
                // carries over from before the first Record to after the last.
                tableInfo.PerformOnStartRowsAdded(tableInfo, eventArgs);

                foreach (var entry in tableInfo.Entries)
                {
                    // Property names become element names, so each must be a valid XML name or
                    // CreateElement throws.
                    var values = tableInfo.Formater.GetTableRowWithKeys(formatParameters, entry);
                    var recordNode = document.CreateElement(recordNodeName);
                    foreach (var column in values)
                    {
                        recordNode.AppendChild(CreateNode(document, column.Key, column.Value));
                    }
                    recordsNode.AppendChild(recordNode);
                }

                tableInfo.PerformOnFinishRowsAdded(tableInfo, eventArgs);
                tableNode.AppendChild(recordsNode);
            }

            document.AppendChild(tableNode);
            using var output = new MemoryStream();
            document.Save(output);
            output.Flush();
            // The stream is rewound so the byte copy starts at the beginning rather than after the
            // saved document.
            output.Position = 0;

            return StreamHelper.StreamToBytes(output);
        }

        public override byte[] CreateReport(ReportData report)
        {
            var document = new XmlDocument();
            var tableNode = document.CreateElement(tablesNodeName);
            var recordsNode = document.CreateElement(recordsNodeName);

            foreach(var row in report.Rows)
            {
                var recordNode = document.CreateElement(recordNodeName);
                foreach (var column in row)
                {
                    // Keys are turned into element names with ToString, and rows are not grouped
                    // per table, so every row lands in the one ArrayOfRecords.
                    recordNode.AppendChild(CreateNode(document, column.Key.ToString(), column.Value));
                }

                recordsNode.AppendChild(recordNode);
            }

            tableNode.AppendChild(recordsNode);
            document.AppendChild(tableNode);
            using var output = new MemoryStream();
            document.Save(output);
            output.Flush();
            output.Position = 0;

            return StreamHelper.StreamToBytes(output);
        }

        protected override void AddTotalRowHandler(ITableInformation tableInformation, AddXmlRowEventArgs parameters)
        {
            foreach (var tc in tableInformation.TotalRow.GetTotalRowValuesMap(tableInformation.Entries, tableInformation.Formater.EntryProperties.Value, parameters.ColumnParameters))
            {
                // For example, a column key Amount yields an element named Amount_total.
                var key = string.Format(totalRecordFormat, tc.Key);
                parameters.Writer.AppendChild(CreateNode(parameters.Document, key, tc.Value));
            }
        }

        private XmlElement CreateNode(XmlDocument doc, string name, string value)
        {
            var el = doc.CreateElement(name);
            // InnerText stores the value as text, so characters such as < or & are escaped instead
            // of being read as markup.
            el.InnerText = value;
            return el;
        }
    }
}
