/*
 * Turns tabular report data into a single PDF byte array using the PdfRpt fluent builder over
 * iTextSharp. Each table is rendered twice. The first pass is a throwaway render whose
 * MainTableAdded event measures the table. Its width and height, padded and kept at least as large
 * as an A4 page, then become a custom page size for the second, real render. That render adds an
 * HTML header and footer. CreateReport(FormatColumnParameters) renders each entry of
 * TablesInformation this way. CreateReport(ReportData) builds one table from header and row
 * dictionaries. Both paths pass their PDFs through MergePdfDocuments with the shared pdfMetadata,
 * so one document is returned.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.BuilderEventArgs;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.Helpers;
using VELRITIX.Worker.Export.Helpers.Reports.Models;
using VELRITIX.Worker.Export.Helpers.Reports.Models.Abstract;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.FeatureSupport;
using PdfRpt.Core.Contracts;
using PdfRpt.Core.Helper;
using PdfRpt.FluentInterface;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder
{
    /// <summary>
    /// PDF implementation of FormatCreator. Total rows reach it through AddPdfRowEventArgs, which
    /// wraps the PdfRpt custom-rows builder.
    /// </summary>
    class PdfFormat: FormatCreator<AddPdfRowEventArgs>
    {
        /// <summary>
        /// Resolved from the IoC container when the instance is created, so the container must
        /// already be set up before a PdfFormat is constructed.
        /// </summary>
        private readonly ILogger<PdfFormat> _log =
            IoC.Instance().Get<ILogger<PdfFormat>>();

        /// <summary>
        /// Document properties applied to every merged output. Both CreateReport overloads hand
        /// this same instance to MergePdfDocuments.
        /// </summary>
        private readonly DocumentMetadata pdfMetadata = new DocumentMetadata
        {
            Author = "VELRITIX",
            Application = "VELRITIX",
            Keywords = "VELRITIX Report",
            Subject = "VELRITIX Report",
            Title = "VELRITIX Report"
        };

        /// <summary>
        /// Produces one PDF per table in TablesInformation, then merges them in enumeration order
        /// into a single document. With no tables, the merge receives an empty input list.
        /// </summary>
        public override byte[] CreateReport(FormatColumnParameters formatParameters)
        {
            _log.LogDebug("PdfFormat CreateReport DateFormat={0}, SimpleDateFormat={1}", formatParameters.DateFormat, formatParameters.SimpleDateFormat);
            // Collects each table's rendered bytes as a MemoryStream so they can be fed to the
            // merger as input streams.
            List<Stream> pdfStreams = new List<Stream>();
            foreach(var table in TablesInformation)
            {
                _log.LogDebug("PdfFormat CreateReport TotalRow {0}, Entries.Count={1}", table.TotalRow, table.Entries.Count());
                // The size must be measured before rendering, because GetPdfTableStream bakes it
                // into the page size.
                Tuple<float, float> tableSize = GetPdfTableSize(table, formatParameters);
                // Second, final render of the same table. The first render inside GetPdfTableSize
                // is discarded after measuring.
                var stream = GetPdfTableStream(table, formatParameters, tableSize);
                pdfStreams.Add(new MemoryStream(stream));
            } //foreach
            // merge all the streams
            var finalDocumentStream = new MemoryStream();
            // The output stream is a fresh MemoryStream that PerformMerge writes into.
            MergePdfDocuments mergePdfDocuments = new MergePdfDocuments()
            {
                DocumentMetadata = pdfMetadata,
                InputFileStreams = pdfStreams,
                OutputFileStream = finalDocumentStream
            };
            mergePdfDocuments.PerformMerge();
            finalDocumentStream.Flush();
            // Rewinds after the merge wrote to the stream, so the byte copy starts at byte 0
            // rather than at the end of the written data.
            finalDocumentStream.Position = 0;
            return StreamHelper.StreamToBytes(finalDocumentStream);
        }         


        /// <summary>
        /// Builds a single-table PDF straight from a ReportData. Headers map keys to display text;
        /// each row maps the same keys to values. It follows the same measure-then-render sequence
        /// as the table path, but the column setup is inlined. The header date here comes from
        /// DateTime.Now.ToString() with no format argument, unlike GetPdfTableStream.
        /// </summary>
        public override byte[] CreateReport(Models.ReportData report)
        {
            List<Stream> pdfStreams = new List<Stream>();
            // Captured by the MainTableAdded callback below and filled in only while the measuring
            // render runs. If the event never fires, both stay 0 and are lifted to the A4 size.
            float height = 0;
            float width = 0;

            _log.LogDebug($"CreateReport(): Is empty table = {!report.Rows.Any()}");
            // Measuring pass: an A4 report with the same fonts, template, data and columns as the
            // final render. Only its table dimensions are used.
            var pdfReport = new PdfReport()
                .DocumentPreferences(doc =>
                {
                    doc.RunDirection(PdfRunDirection.LeftToRight);
                    doc.PageSize(PdfPageSize.A4);
                })
                .DefaultFonts(fonts =>
                {
                    // Font files are looked up in a Fonts folder beside the executing assembly, so
                    // that folder must be deployed with it.
                    string fontDirectoryPath = Path.Combine(Path.GetDirectoryName(typeof(PdfFormat).GetTypeInfo().Assembly.Location), "Fonts");
                    fonts.Path(
                        Path.Combine(fontDirectoryPath, "tahoma.ttf"),
                        Path.Combine(fontDirectoryPath, "chinese.msyh.ttf"));
                    fonts.Size(8);
                    fonts.Color(System.Drawing.Color.Black);
                })
                .MainTableTemplate(template =>
                {
                    template.BasicTemplate(BasicTemplate.SilverTemplate);
                })
                .MainTablePreferences(table =>
                {
                    // With relative width type, every column gets Width(1) below, giving equal
                    // shares. For example, four headers each take a quarter of the table width.
                    table.ColumnsWidthsType(TableColumnWidthType.Relative);
                    // Both split settings are false, which keeps iTextSharp from breaking a row
                    // across pages. This matters because the page is later sized to fit the whole
                    // table.
                    table.SplitLate(false);
                    table.SplitRows(false);
                    // Hides the header row when there are no rows. In that case the single
                    // placeholder row shows the header texts instead.
                    table.ShowHeaderRow(report.Rows.Any());
                })
                .MainTableDataSource(dataSource =>
                {
                    // prepare report dynamic data
                    if (report.Rows.Any())
                    {
                        // One ExpandoObject per row, keyed by the string form of each column key,
                        // so PdfRpt can bind columns by property name.
                        List<ExpandoObject> data = new List<ExpandoObject>();
                        foreach (var row in report.Rows)
                        {
                            // Used through IDictionary so keys can be added at runtime. Add throws
                            // if a row yields the same key string twice.
                            IDictionary<string, object> dataItem = new ExpandoObject();
                            foreach(var column in row)
                            {
                                dataItem.Add(column.Key.ToString(), column.Value);
                            }
                            data.Add(dataItem as ExpandoObject);
                        }
                        dataSource.DynamicData(data);
                    }
                    else
                    {
                        // Empty report: a single row with an empty string under every header key.
                        // This lets the table still be drawn with all its columns.
                        IDictionary<string, object> dataItem = new ExpandoObject();
                        foreach (var column in report.Headers.Keys)
                        {
                            dataItem.Add(column.ToString(), string.Empty);
                        }
                        // The list holds exactly one placeholder item.
                        dataSource.DynamicData(new List<ExpandoObject>() { dataItem as ExpandoObject });
                    }
                })
                .MainTableColumns(columns =>
                {
                    // Column order follows the enumeration order of report.Headers, starting at 1.
                    int startColumnIndex = 1;
                    foreach (var header in report.Headers)
                    {
                        // Each lambda captures its own header, because a C# foreach variable is
                        // fresh per iteration. Every column therefore binds to its own key and
                        // text.
                        columns.AddColumn(column => 
                        {
                            var columnHeader = header.Value;
                            column.PropertyName(header.Key.ToString());
                            column.IsVisible(true);
                            column.HeaderCell(columnHeader);
                            column.Order(startColumnIndex);
                            column.Width(1);
                            column.ColumnItemsTemplate(template =>
                            {
                                template.TextBlock();
                                // With data, the cell shows the value's ToString(), which throws
                                // if a value is null. Without data, every cell of the placeholder
                                // row shows the column's header text. For example, header "Name"
                                // displays "Name" in its single cell.
                                template.DisplayFormatFormula(value => report.Rows.Any() ? value.ToString() : columnHeader);
                            });
                        });
                        startColumnIndex++;
                    }
                })
                .MainTableEvents(events =>
                {
                    events.MainTableCreated(args =>
                    {
                        // LockedWidth makes iTextSharp treat the table's total width as fixed,
                        // which the measured TotalWidth relies on.
                        args.Table.DefaultCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                        args.Table.LockedWidth = true;
                    });
                    events.CellCreated(args =>
                    {
                        // Every cell gets a 1-point black border and centred text, both in the
                        // measuring and the final render, so the measured size matches the final
                        // one.
                        args.Cell.BasicProperties.BorderColor = iTextSharp.text.BaseColor.Black;
                        args.Cell.BasicProperties.BorderWidth = 1;
                        args.Cell.BasicProperties.ShowBorder = true;
                        args.Cell.BasicProperties.HorizontalAlignment = PdfRpt.Core.Contracts.HorizontalAlignment.Center;
                    });
                });
            // Attaches the measuring callback, then generates once. The returned bytes are
            // dropped; only height and width set inside the callback matter.
            pdfReport.MainTableEvents(events =>
            {
                events.MainTableAdded(args =>
                {
                    // Worked example: a table with TotalHeight 20 and 10 rows gives 20 × 10 + 170
                    // = 370, and TotalWidth 400 gives 570. Both are later raised to the A4 size.
                    height = args.Table.TotalHeight * report.Rows.Count + 170;
                    width = args.Table.TotalWidth + 170;
                });
            }).GenerateAsByteArray();
            // Reads the page size configured through PageSize(A4) on the measuring report. It
            // serves as the lower bound for the custom page.
            iTextSharp.text.Rectangle pagePreferencesSize = pdfReport.PdfRptDataBuilder.DocumentPreferences.PagePreferences.Size;
            // Each dimension is kept at least as large as the A4 page independently. With A4 at
            // 595 × 842 points, the example above becomes 595 × 842, while a measured width of 900
            // would stay 900.
            if (height < pagePreferencesSize.Height)
            {
                height = pagePreferencesSize.Height;
            }
            if (width < pagePreferencesSize.Width)
            {
                width = pagePreferencesSize.Width;
            }
            // Item1 is width and Item2 is height, the order the Rectangle constructor takes them
            // below.
            Tuple<float, float> tableSize = new Tuple<float, float>(width, height);
            _log.LogDebug("PdfFormat GetPdfTableStream tableSize.Item1={0}, tableSize.Item2={1}", tableSize.Item1, tableSize.Item2);

            // Final pass repeating the measuring configuration. It adds a later
            // DocumentPreferences call with the measured custom page size and compression, plus
            // the HTML header and footer.
            byte[] currentPdfStream = new PdfReport()
                .DocumentPreferences(doc =>
                {
                    doc.RunDirection(PdfRunDirection.LeftToRight);
                    doc.PageSize(PdfPageSize.A4);
                })
                .DefaultFonts(fonts =>
                {
                    string fontDirectoryPath = Path.Combine(Path.GetDirectoryName(typeof(PdfFormat).GetTypeInfo().Assembly.Location), "Fonts");
                    fonts.Path(
                        Path.Combine(fontDirectoryPath, "tahoma.ttf"),
                        Path.Combine(fontDirectoryPath, "chinese.msyh.ttf"));
                    fonts.Size(8);
                    fonts.Color(System.Drawing.Color.Black);
                })
                .MainTableTemplate(template =>
                {
                    template.BasicTemplate(BasicTemplate.SilverTemplate);
                })
                .MainTablePreferences(table =>
                {
                    table.ColumnsWidthsType(TableColumnWidthType.Relative);
                    table.SplitLate(false);
                    table.SplitRows(false);
                    // Must match the measuring pass so the final table has the dimensions the page
                    // was sized for.
                    table.ShowHeaderRow(report.Rows.Any());
                })
                .MainTableDataSource(dataSource =>
                {
                    // prepare report dynamic data
                    if (report.Rows.Any())
                    {
                        List<ExpandoObject> data = new List<ExpandoObject>();
                        foreach (var row in report.Rows)
                        {
                            IDictionary<string, object> dataItem = new ExpandoObject();
                            foreach (var column in row)
                            {
                                dataItem.Add(column.Key.ToString(), column.Value);
                            }
                            data.Add(dataItem as ExpandoObject);
                        }
                        dataSource.DynamicData(data);
                    }
                    else
                    {
                        IDictionary<string, object> dataItem = new ExpandoObject();
                        foreach (var column in report.Headers.Keys)
                        {
                            dataItem.Add(column.ToString(), string.Empty);
                        }
                        dataSource.DynamicData(new List<ExpandoObject>() { dataItem as ExpandoObject });
                    }
                })
                .MainTableColumns(columns =>
                {
                    int startColumnIndex = 1;
                    foreach (var header in report.Headers)
                    {
                        columns.AddColumn(column =>
                        {
                            var columnHeader = header.Value;
                            column.PropertyName(header.Key.ToString());
                            column.IsVisible(true);
                            column.HeaderCell(columnHeader);
                            column.Order(startColumnIndex);
                            column.Width(1);
                            column.ColumnItemsTemplate(template =>
                            {
                                template.TextBlock();
                                // Same display rule as the measuring pass: values with data,
                                // header text in the lone placeholder row.
                                template.DisplayFormatFormula(value => report.Rows.Any() ? value.ToString() : columnHeader);
                            });
                        });
                        startColumnIndex++;
                    }
                })
                .MainTableEvents(events =>
                {
                    events.MainTableCreated(args =>
                    {
                        args.Table.DefaultCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                        args.Table.LockedWidth = true;
                    });
                    events.CellCreated(args =>
                    {
                        args.Cell.BasicProperties.BorderColor = iTextSharp.text.BaseColor.Black;
                        args.Cell.BasicProperties.BorderWidth = 1;
                        args.Cell.BasicProperties.ShowBorder = true;
                        args.Cell.BasicProperties.HorizontalAlignment = HorizontalAlignment.Center;
                    });
                })
                .DocumentPreferences(doc =>
                {
                    doc.RunDirection(PdfRunDirection.LeftToRight);
                    // Rectangle(width, height) from the measurement, so the table fits on one page
                    // in the common case.
                    doc.CustomPageSize(new iTextSharp.text.Rectangle(tableSize.Item1, tableSize.Item2));
                    doc.Compression(new CompressionSettings
                    {
                        EnableCompression = true,
                        EnableFullCompression = true
                    });
                })
                .PagesFooter(footer =>
                {
                    footer.HtmlFooter(rptFooter =>
                    {
                        rptFooter.PageFooterProperties(new FooterBasicProperties()
                        {
                            RunDirection = PdfRunDirection.LeftToRight,
                            ShowBorder = false,
                            PdfFont = footer.PdfFont,
                            TotalPagesCountTemplateHeight = 10,
                            TotalPagesCountTemplateWidth = 50
                        });
                        rptFooter.AddPageFooter(pageFooter =>
                        {
                            // The footer's year and the header's date are read from the clock at
                            // render time, once per page.
                            var copyRightStr = $"© {DateTime.Now.Year} JALROVIK Document Solutions Inc.";
                            var pageNumberStr = $"Page {pageFooter.CurrentPageNumber}";
                            return $@"<hr width=""100 %"">
                                                        <table style='font-size:9pt;font-family:tahoma;'>
                                                                < tr>
        							<td width='50%' align='center'>{copyRightStr}</td>
        							<td width='50%' align='right'>{pageNumberStr}</td>
        						 </tr>
        						</table>";
                        });
                    });
                })
                .PagesHeader(header =>
                {
                    header.HtmlHeader(rptFooter =>
                    {
                        rptFooter.PageHeaderProperties(new FooterBasicProperties()
                        {
                            RunDirection = PdfRunDirection.LeftToRight,
                            ShowBorder = false,
                            PdfFont = header.PdfFont
                        });
                        rptFooter.AddPageHeader(pageFooter =>
                        {
                            var velritixStr = "JALROVIK Device Manager";
                            // DateTime.ToString() without arguments uses the current culture's
                            // default format.
                            var currentDateStr = DateTime.Now.ToString();
                            return $@"<table style='font-size:9pt;font-family:tahoma;'>
        						<tr>
        							<td width='50%' align='center'><b>{velritixStr}</b></td>
        							<td width='50%' align='right'>{currentDateStr}</td>
        						 </tr>
        						</table><hr width=""100 %"">";
                        });
                    });
                })
                .GenerateAsByteArray();

            // This path always yields exactly one input stream, which still goes through the
            // merger to pick up pdfMetadata.
            MemoryStream msPdf = new MemoryStream(currentPdfStream);
            pdfStreams.Add(msPdf);

            // merge all the streams
            var finalDocumentStream = new MemoryStream();
            // Same merge setup as the table path, with the same shared metadata.
            var mergePdfDocuments = new MergePdfDocuments()
            {
                DocumentMetadata = pdfMetadata,
                InputFileStreams = pdfStreams,
                OutputFileStream = finalDocumentStream,
            };
            // After the merge the stream is flushed and rewound before copying, for the same
            // reason as in the other overload.
            mergePdfDocuments.PerformMerge();
            finalDocumentStream.Flush();
            finalDocumentStream.Position = 0;
            return StreamHelper.StreamToBytes(finalDocumentStream);
        }


        /// <summary>
        /// Final render of one table on a page of the size measured by GetPdfTableSize. It starts
        /// from CreateGeneralReportStyle so the styling matches the measuring pass exactly. It then
        /// adds page size, compression, and the HTML header and footer.
        /// </summary>
        private byte[] GetPdfTableStream(ITableInformation tableInformation, FormatColumnParameters formatParameters, Tuple<float, float> tableSize)
        {
            _log.LogDebug("PdfFormat GetPdfTableStream tableSize.Item1={0}, tableSize.Item2={1}", tableSize.Item1, tableSize.Item2);
            // Each call builds a fresh PdfReport, so the measuring report's state is not reused
            // here.
            return CreateGeneralReportStyle(tableInformation, formatParameters)
                .DocumentPreferences(doc =>
                {
                    doc.RunDirection(PdfRunDirection.LeftToRight);
                    // tableSize.Item1 is width and Item2 is height, as returned by
                    // GetPdfTableSize.
                    doc.CustomPageSize(new iTextSharp.text.Rectangle(tableSize.Item1, tableSize.Item2));
                    doc.Compression(new CompressionSettings
                    {
                        EnableCompression = true,
                        EnableFullCompression = true
                    });
                })
                .PagesFooter(footer =>
                {
                    footer.HtmlFooter(rptFooter =>
                    {
                        rptFooter.PageFooterProperties(new FooterBasicProperties()
                        {
                            RunDirection = PdfRunDirection.LeftToRight,
                            ShowBorder = false,
                            PdfFont = footer.PdfFont,                           
                            TotalPagesCountTemplateHeight = 10,
                            TotalPagesCountTemplateWidth = 50
                        });
                        rptFooter.AddPageFooter(pageFooter =>
                        {
                            var copyRightStr = $"© {DateTime.Now.Year} JALROVIK Document Solutions Inc.";
                            var pageNumberStr = $"Page {pageFooter.CurrentPageNumber}";
                            return $@"<hr width=""100 %"">
                                                        <table style='font-size:9pt;font-family:tahoma;'>
                                                                < tr>
        							<td width='50%' align='center'>{copyRightStr}</td>
        							<td width='50%' align='right'>{pageNumberStr}</td>
        						 </tr>
        						</table>";
                        });
                    });
                })
                .PagesHeader(header =>
                {
                    header.HtmlHeader(rptFooter =>
                    {
                        rptFooter.PageHeaderProperties(new FooterBasicProperties()
                        {
                            RunDirection = PdfRunDirection.LeftToRight,
                            ShowBorder = false,
                            PdfFont = header.PdfFont
                        });
                        rptFooter.AddPageHeader(pageFooter =>
                        {
                            var velritixStr = "JALROVIK Device Manager";
                            // Unlike the ReportData overload, the header date uses the caller's
                            // DateFormat string. An invalid format string makes ToString throw.
                            var currentDateStr = DateTime.Now.ToString(formatParameters.DateFormat);
                            return $@"<table style='font-size:9pt;font-family:tahoma;'>
        						<tr>
        							<td width='50%' align='center'><b>{velritixStr}</b></td>
        							<td width='50%' align='right'>{currentDateStr}</td>
        						 </tr>
        						</table><hr width=""100 %"">";
                        });
                    });
                })
                .GenerateAsByteArray();
        }

        /// <summary>
        /// Measures a table by rendering it once on A4 and recording iTextSharp's table dimensions
        /// from MainTableAdded. It returns (width, height), each padded by 170 and raised to at
        /// least the A4 size. The sizing is the same as in the ReportData overload, using
        /// Entries.Count() as the row count.
        /// </summary>
        private Tuple<float, float> GetPdfTableSize(ITableInformation table, FormatColumnParameters formatParameters)
        {
            float height = 0;
            float width = 0;
            _log.LogDebug("PdfFormat GetPdfTableSize table.Entries.Count()={0}", table.Entries.Count());
            // The same style builder is used for the final render, so the measured table matches
            // the one that will be drawn.
            PdfReport pdfReport = CreateGeneralReportStyle(table, formatParameters);
            // The callback runs during GenerateAsByteArray and writes into the captured locals.
            // The generated bytes themselves are discarded.
            pdfReport.MainTableEvents(events =>
            {
                events.MainTableAdded(args =>
                {
                    // With zero entries the height becomes 170 before clamping, so an empty table
                    // always gets the full A4 height.
                    height = args.Table.TotalHeight * table.Entries.Count() + 170;
                    width = args.Table.TotalWidth + 170;
                });
            }).GenerateAsByteArray();
            // PagePreferences.Size reflects the PageSize(A4) set in CreateGeneralReportStyle.
            iTextSharp.text.Rectangle pagePreferencesSize = pdfReport.PdfRptDataBuilder.DocumentPreferences.PagePreferences.Size;
            if (height < pagePreferencesSize.Height)
            {
                height = pagePreferencesSize.Height;
            }
            if (width < pagePreferencesSize.Width)
            {
                width = pagePreferencesSize.Width;
            }
            // Width first, height second. GetPdfTableStream reads them in that order.
            return new Tuple<float, float>(width, height);
        }

        /// <summary>
        /// Shared PdfRpt setup for table-based reports: A4 page, fonts, silver template, relative
        /// column widths and no row splitting. It binds data from the table entries, or a single
        /// blank row when the table is empty. Columns are delegated to PdfGridColumnBuilder. When a
        /// TotalRow is set, it also hooks the custom-row events that inject the total.
        /// </summary>
        private PdfReport CreateGeneralReportStyle(ITableInformation tableInformation, FormatColumnParameters formatParameters)
        {
            _log.LogDebug("PdfFormat CreateGeneralReportStyle tableInformation.IsEmptyTable()={0}", tableInformation.IsEmptyTable());
            return new PdfReport()
                .DocumentPreferences(doc =>
                {
                    doc.RunDirection(PdfRunDirection.LeftToRight);
                    doc.PageSize(PdfPageSize.A4);
                })
                .DefaultFonts(fonts =>
                {
                    string fontDirectoryPath = Path.Combine(Path.GetDirectoryName(typeof(PdfFormat).GetTypeInfo().Assembly.Location), "Fonts");
                    fonts.Path(
                        Path.Combine(fontDirectoryPath, "tahoma.ttf"),
                        Path.Combine(fontDirectoryPath, "chinese.msyh.ttf"));
                    fonts.Size(8);
                    fonts.Color(System.Drawing.Color.Black);
                })
                .MainTableTemplate(template =>
                {
                    template.BasicTemplate(BasicTemplate.SilverTemplate);
                })
                .MainTablePreferences(table =>
                {
                    table.ColumnsWidthsType(TableColumnWidthType.Relative);
                    table.SplitLate(false);
                    table.SplitRows(false);
                    // The header row is shown only when the table has entries.
                    table.ShowHeaderRow(!tableInformation.IsEmptyTable()); // empty table=no header
                })
                .MainTableDataSource(dataSource =>
                {
                    // Non-empty tables bind the entry objects directly, so column names must match
                    // their property names.
                    if (!tableInformation.IsEmptyTable())
                    {
                        // prepare report dynamic data 
                        dataSource.StronglyTypedList(tableInformation.Entries);
                    }
                    else
                    {
                        // print empty table with all the headers
                        IDictionary<string, object> dataItem = new ExpandoObject();
                        // The blank row gets one empty string per entry property, keyed by
                        // property name. The columns can then bind even with no entries.
                        foreach (var property in tableInformation.Formater.EntryProperties.Value)
                        {
                            dataItem.Add(property.Name, string.Empty);
                        }
                        dataSource.DynamicData(new List<ExpandoObject>() { dataItem as ExpandoObject });
                    }
                })
                .MainTableColumns(columns =>
                {
                    // Column definitions depend on both the table and the format parameters, such
                    // as the date formats logged in CreateReport.
                    PdfGridColumnBuilder columnBuilder = new PdfGridColumnBuilder(tableInformation, formatParameters);
                    columnBuilder.AddPdfColumns(columns);
                })
                .MainTableEvents(events =>
                {
                    events.MainTableCreated(args =>
                    {
                        args.Table.DefaultCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                        args.Table.LockedWidth = true;
                    });
                    events.CellCreated(args =>
                    {
                        args.Cell.BasicProperties.BorderColor = iTextSharp.text.BaseColor.Black;
                        args.Cell.BasicProperties.BorderWidth = 1;
                        args.Cell.BasicProperties.ShowBorder = true;
                        args.Cell.BasicProperties.HorizontalAlignment = HorizontalAlignment.Center;
                    });
                    // Custom-row injection is wired only when a total row exists. Tables without
                    // one render plain rows.
                    if (tableInformation.TotalRow != null)
                    {
                        AddCustomTotalRow(events, tableInformation, formatParameters);
                    }
                });
        }

        /// <summary>
        /// Writes one total row through the writer carried in the event args. The first property's
        /// cell always holds the localized total label. Each later cell holds the value mapped to
        /// its property name, or an empty string if there is none. For properties [Name, Count,
        /// Size] and map {Count: "12"}, the cells are label, "12" and "".
        /// </summary>
        protected override void AddTotalRowHandler(ITableInformation tableInformation, AddPdfRowEventArgs parameters)
        {
            parameters.Writer.AddRow(newRow =>
            {
                // Properties are materialised once so index i addresses the same column for the
                // label, the map lookup and AddCell.
                PropertyInfo[] properties = tableInformation.Formater.EntryProperties.Value.ToArray();
                var totalRow = tableInformation.TotalRow;
                // Values are computed from all entries and the column parameters before any cell
                // is added.
                IDictionary<string, string> totalRowCustomValueMap =
                    tableInformation.TotalRow.GetTotalRowValuesMap(tableInformation.Entries, properties, parameters.ColumnParameters);
                // The flag is false only on the first pass, so the label always lands in column 0.
                // Any map value for that first property is never shown.
                bool totalColumnAdded = false;
                for (int i = 0; i < properties.Length; i++)
                {
                    string fieldValue;
                    if (!totalColumnAdded)
                    {
                        fieldValue = totalRow.GetLocalizedTotalColumn(parameters.ColumnParameters.Localizer);
                        totalColumnAdded = true;
                    }
                    else if (!totalRowCustomValueMap.TryGetValue(properties[i].Name, out fieldValue))
                    {
                        // TryGetValue sets fieldValue to null on a miss, so it is replaced with an
                        // empty string.
                        fieldValue = string.Empty;
                    }
                    // Cells are keyed by property name, matching the names the data source and
                    // columns bind to.
                    newRow.AddCell(properties[i].Name, fieldValue);
                }
            });
        }

        /// <summary>
        /// Uses a captured row counter to fire the table's start hook once before the first row,
        /// and its finish hook once after the row whose number equals the entry count. Custom rows
        /// written by those hooks appear before the first row and after the last one.
        /// </summary>
        private void AddCustomTotalRow(MainTableEventsBuilder events, ITableInformation tableInforamtion,
            FormatColumnParameters formatParameters)
        {
            // Shared by both callbacks. Only RowAdded advances it, so while row k is starting its
            // value is k.
            var rowNumber = 1;
            events.RowStartedInjectCustomRows(customRows =>
            {
                // Holds only before the first row, since the counter becomes 2 once that row has
                // been added.
                if (rowNumber == 1)
                {
                    tableInforamtion.PerformOnStartRowsAdded(tableInforamtion,
                    CreateEventObject(customRows, formatParameters));
                }
            });
            events.RowAddedInjectCustomRows(customRows =>
            {
                // With 3 entries, this matches after the third row is added (counter 3), so the
                // finish hook runs once at the end. With 0 entries, no row is added and it never
                // fires.
                if (rowNumber == tableInforamtion.Entries.Count())
                {
                    tableInforamtion.PerformOnFinishRowsAdded(tableInforamtion,
                        CreateEventObject(customRows, formatParameters));
                }
                // Advanced after the comparison, so the check above uses the number of the row
                // just added.
                rowNumber++;
            });
        }

        /// <summary>
        /// Wraps the PdfRpt custom-rows builder and the format parameters into AddPdfRowEventArgs,
        /// the type AddTotalRowHandler reads Writer and ColumnParameters from.
        /// </summary>
        private AddPdfRowEventArgs CreateEventObject(InjectCustomRowsBuilder writer, FormatColumnParameters formatParameters)
        {
            return new AddPdfRowEventArgs(writer, formatParameters);
        }
    }
}
