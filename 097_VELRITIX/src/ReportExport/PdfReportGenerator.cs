/*
 * Renders report data into PDF bytes with the PdfRpt fluent builder and iTextSharp, then merges
 * the rendered parts into one document that carries fixed metadata. Each table is built twice. A
 * measuring pass renders it with A4 preferences and records its width and height from the
 * MainTableAdded event. A final pass renders it again on a custom page grown from those numbers,
 * so a wide or long table can stay on one page. CreateReport2 does this per ReportItem through
 * CreateGeneralReportStyle, GetPdfTableSize and GetPdfTableStream, while CreateTableReport repeats
 * the same settings inline for a ReportTemplate of column-keyed string rows.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Extensions;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.Ioc;
using PdfRpt.Core.Contracts;
using PdfRpt.Core.Helper;
using PdfRpt.FluentInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Dynamic;


namespace ReportExport
{
    /// <summary>
    /// PDF exporter whose base class is parameterized by the formatter type that AddCustomRows
    /// receives when custom rows are written.
    /// </summary>
    internal class PdfReportGenerator : OutageEntry.ReportExporterBase<InjectCustomRowsColumnFormatter>
    {
        private const string FooterHtml = "<hr width=\"100 %\">\r\n                                                        <table style='font-size:9pt;font-family:tahoma;'>\r\n                                                                <tr>\r\n        \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<td width='50%' align='center'>{0}</td>\r\n        \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<td width='50%' align='right'>{1}</td>\r\n        \t\t\t\t\t\t\t\t\t\t\t\t\t\t </tr>\r\n        \t\t\t\t\t\t\t\t\t\t\t\t</table>";

        /// <summary>
        /// Page header template with the same two-cell layout, {0} shown bold and centered and {1}
        /// right-aligned, followed by a horizontal rule.
        /// </summary>
        private const string HeaderHtml = "<table style='font-size:9pt;font-family:tahoma;'>\r\n        \t\t\t\t\t\t\t\t\t\t\t\t\t\t<tr>\r\n        \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<td width='50%' align='center'><b>{0}</b></td>\r\n        \t\t\t\t\t\t\t\t\t\t\t\t\t\t\t<td width='50%' align='right'>{1}</td>\r\n        \t\t\t\t\t\t\t\t\t\t\t\t\t\t </tr>\r\n        \t\t\t\t\t\t\t\t\t\t\t\t</table><hr width=\"100 %\">";

        /// <summary>
        /// The logger is resolved from the IoC container when the instance is constructed, so the
        /// container must be set up before a generator is created.
        /// </summary>
        private readonly ILogger<PdfReportGenerator> logger = IoC.Instance().Get<ILogger<PdfReportGenerator>>();
        /// <summary>
        /// Metadata stamped on the merged output of both report methods; the same instance is
        /// handed to every merger.
        /// </summary>
        private readonly DocumentMetadata documentMetadata = new DocumentMetadata
        {
            Author = "VELRITIX",
            Application = "VELRITIX",
            Keywords = "VELRITIX Report",
            Subject = "VELRITIX Report",
            Title = "VELRITIX Report"
        };

        /// <summary>
        /// Builds one PDF per ReportItem in Items, each on a page sized to its own table, and
        /// merges them in the order Items yields them.
        /// </summary>
        public override byte[] CreateReport2(FormatColumnParameters parameters)
        {
            logger.LogDebug("PdfFormat CreateReport DateFormat={0}, SimpleDateFormat={1}",
                new object[] { parameters.DateFormat, parameters.SimpleDateFormat });

            // Holds one in-memory PDF per item; the list becomes the merger's input.
            var streams = new List<Stream>();
            var output = new MemoryStream();

            foreach (ReportItem item in Items)
            {
                logger.LogDebug("PdfFormat CreateReport TotalRow {0}, Entries.Count={1}",
                    new object[] { item.GetTotalRow(), item.GetEntries().Count() });

                // Measuring pass first: the returned width and height, each at least the A4 size,
                // become the custom page size of the final render.
                var tableSize = GetPdfTableSize(item, parameters);
                var bytes = GetPdfTableStream(item, parameters, tableSize);

                // A fresh MemoryStream over the bytes starts at position 0, so the merger reads it
                // from the beginning.
                streams.Add(new MemoryStream(bytes));
            }

            // The merger joins the inputs into output in list order and applies documentMetadata.
            var merger = new MergePdfDocuments
            {
                DocumentMetadata = documentMetadata,
                InputFileStreams = streams,
                OutputFileStream = output
            };

            merger.PerformMerge();
            output.Flush();
            // Rewinds after the merge has written to the stream, so the copy into a byte array
            // starts at the first byte.
            output.Position = 0;

            return StreamHelper.StreamToBytes(output);
        }

        /// <summary>
        /// Renders a ReportTemplate whose rows are dictionaries from ReportColumn to cell text. It
        /// uses the same measure-then-render steps as the per-item path, with the table settings
        /// written out inline.
        /// </summary>
        public override byte[] CreateTableReport(ReportTemplate template)
        {
            var streams = new List<Stream>();
            // Set by the MainTableAdded handler during the measuring render; both stay 0 until
            // GenerateAsByteArray runs.
            var tableHeight = 0f;
            var tableWidth = 0f;

            logger.LogDebug($"CreateReport(): Is empty table = {!template.Rows().Any()}");

            // Measuring report: an A4 page with the same fonts, columns and data as the final
            // render, so the table it lays out matches the final one.
            var measureReport = new PdfReport().DocumentPreferences(preferences =>
                    {
                        preferences.RunDirection(PdfRunDirection.LeftToRight);
                        preferences.PageSize(PdfPageSize.A4);
                    }).DefaultFonts(fonts =>
                    {
                        // The font folder is resolved beside the assembly file rather than the
                        // working directory, so the Fonts folder must be deployed next to the
                        // assembly.
                        string fontsFolder = Path.Combine(Path.GetDirectoryName(
                            typeof(PdfReportGenerator).GetTypeInfo().Assembly.Location), "Fonts");
                        fonts.Path(Path.Combine(fontsFolder, "tahoma.ttf"), Path.Combine(fontsFolder, "chinese.msyh.ttf"));
                        fonts.Size(8);
                        fonts.Color(Color.Black);
                    }).MainTableTemplate(tableTemplate => tableTemplate.BasicTemplate(BasicTemplate.ClassicTemplate))
                    .MainTablePreferences(preferences =>
                    {
                        preferences.ColumnsWidthsType(TableColumnWidthType.FitToContent);
                        preferences.SplitLate(false);
                        preferences.SplitRows(false);
                        // The header row is hidden when the template has no rows; the single
                        // placeholder row built below then shows the captions instead.
                        preferences.ShowHeaderRow(template.Rows().Any());
                    })
                    .MainTableDataSource(dataSource =>
                    {
                        // Each row becomes an ExpandoObject whose member names are
                        // ReportColumn.ToString() values. These are the same names that
                        // PropertyName binds to in MainTableColumns, so both must come from the
                        // same key conversion.
                        if (template.Rows().Any())
                        {
                            var rows = new List<ExpandoObject>();
                            foreach (Dictionary<ReportColumn, string> row in template.Rows())
                            {
                                IDictionary<string, object> expando = new ExpandoObject();
                                foreach (KeyValuePair<ReportColumn, string> cell in row)
                                {
                                    // If two keys produce the same text, the dictionary Add on the
                                    // ExpandoObject throws ArgumentException.
                                    expando.Add(cell.Key.ToString(), cell.Value);
                                }
                                rows.Add(expando as ExpandoObject);
                            }
                            dataSource.DynamicData(rows);
                            return;
                        }

                        // With no rows, one row holding an empty string for every template column
                        // still gives the table a body, so the column layout renders.
                        IDictionary<string, object> emptyRow = new ExpandoObject();
                        foreach (ReportColumn column in template.Columns().Keys)
                        {
                            emptyRow.Add(column.ToString(), string.Empty);
                        }
                        dataSource.DynamicData(new List<ExpandoObject> { emptyRow as ExpandoObject });
                    })
                    .MainTableColumns(columns =>
                    {
                        // Column positions start at 1 and follow the enumeration order of
                        // template.Columns().
                        var order = 1;
                        foreach (KeyValuePair<ReportColumn, string> column in template.Columns())
                        {
                            columns.AddColumn(attributes =>
                            {
                                var caption = column.Value;
                                // Binds the column to the expando member of the same name that the
                                // data source built.
                                attributes.PropertyName(column.Key.ToString(), -1);
                                attributes.IsVisible(true);
                                attributes.HeaderCell(caption, false, 0, null);
                                attributes.Order(order);
                                attributes.Width(1);
                                attributes.ColumnItemsTemplate(items =>
                                {
                                    items.TextBlock();
                                    // With no data rows, each cell of the placeholder row prints
                                    // its column caption, so the empty table shows a caption row
                                    // in place of the hidden header; otherwise the cell's value is
                                    // printed as text.
                                    items.DisplayFormatFormula(value =>
                                    {
                                        if (!template.Rows().Any())
                                        {
                                            return caption;
                                        }
                                        return value.ToString();
                                    });
                                });
                            });
                            order++;
                        }
                    })
                    .MainTableEvents(events =>
                    {
                        events.MainTableCreated(args =>
                        {
                            // 1 is iText's center alignment. LockedWidth makes the table use its
                            // absolute total width rather than a percentage of the page.
                            args.Table.DefaultCell.HorizontalAlignment = 1;
                            args.Table.LockedWidth = true;
                        });
                        events.CellCreated(args =>
                        {
                            // Every cell gets a 1-point black border and centered text.
                            args.Cell.BasicProperties.BorderColor = iTextSharp.text.BaseColor.Black;
                            args.Cell.BasicProperties.BorderWidth = 1;
                            args.Cell.BasicProperties.ShowBorder = true;
                            args.Cell.BasicProperties.HorizontalAlignment = HorizontalAlignment.Center;
                        });
                    });

            // The MainTableAdded handler is attached after the builder chain, and the report is
            // generated only to fire it; the generated bytes are discarded.
            measureReport.MainTableEvents(events => events.MainTableAdded(args =>
            {
                // 170 points are added to both sizes. For example, a TotalHeight of 40 with 5 rows
                // gives 40 × 5 + 170 = 370, below A4's 842, so the height becomes 842. A
                // TotalWidth of 700 gives 870, wider than A4's 595, so 870 is kept. With no rows,
                // Count is 0 and the height is 170 before clamping.
                tableHeight = args.Table.TotalHeight * template.Rows().Count + 170;
                tableWidth = args.Table.TotalWidth + 170;
            })).GenerateAsByteArray();

            // Read from the measuring report, this is the A4 size set in its DocumentPreferences;
            // it is the lower bound for both dimensions.
            iTextSharp.text.Rectangle pageSize = measureReport.PdfRptDataBuilder.DocumentPreferences.PagePreferences.Size;

            // The page never shrinks below A4 in either direction.
            if (tableHeight < pageSize.Height)
            {
                tableHeight = pageSize.Height;
            }
            if (tableWidth < pageSize.Width)
            {
                tableWidth = pageSize.Width;
            }

            var tableSize = new Tuple<float, float>(tableWidth, tableHeight);
            logger.LogDebug("PdfFormat GetPdfTableStream tableSize.Item1={0}, tableSize.Item2={1}",
                    new object[] { tableSize.Item1, tableSize.Item2 });

            // Final render that repeats the measuring settings and adds a custom page size,
            // compression, a page footer and a page header.
            var reportBytes = new PdfReport()
                        .DocumentPreferences(preferences =>
                        {
                            preferences.RunDirection(PdfRunDirection.LeftToRight);
                            preferences.PageSize(PdfPageSize.A4);
                        }).DefaultFonts(fonts =>
                        {
                            string fontsFolder = Path.Combine(Path.GetDirectoryName(
                                typeof(PdfReportGenerator).GetTypeInfo().Assembly.Location), "Fonts");
                            fonts.Path(Path.Combine(fontsFolder, "tahoma.ttf"), Path.Combine(fontsFolder, "chinese.msyh.ttf"));
                            fonts.Size(8);
                            fonts.Color(Color.Black);
                        }).MainTableTemplate(tableTemplate => tableTemplate.BasicTemplate(
                            BasicTemplate.ClassicTemplate)).MainTablePreferences(preferences =>
                        {
                            preferences.ColumnsWidthsType(TableColumnWidthType.FitToContent);
                            preferences.SplitLate(false);
                            preferences.SplitRows(false);
                            preferences.ShowHeaderRow(template.Rows().Any());
                        })
                        .MainTableDataSource(dataSource =>
                        {
                            if (template.Rows().Any())
                            {
                                var rows = new List<ExpandoObject>();
                                foreach (Dictionary<ReportColumn, string> row in template.Rows())
                                {
                                    IDictionary<string, object> expando = new ExpandoObject();
                                    foreach (KeyValuePair<ReportColumn, string> cell in row)
                                    {
                                        expando.Add(cell.Key.ToString(), cell.Value);
                                    }
                                    rows.Add(expando as ExpandoObject);
                                }
                                dataSource.DynamicData(rows);
                                return;
                            }

                            IDictionary<string, object> emptyRow = new ExpandoObject();
                            foreach (ReportColumn column in template.Columns().Keys)
                            {
                                emptyRow.Add(column.ToString(), string.Empty);
                            }
                            dataSource.DynamicData(new List<ExpandoObject> { emptyRow as ExpandoObject });
                        }).MainTableColumns(columns =>
                        {
                            var order = 1;
                            foreach (KeyValuePair<ReportColumn, string> column in template.Columns())
                            {
                                columns.AddColumn(attributes =>
                                {
                                    var caption = column.Value;
                                    attributes.PropertyName(column.Key.ToString(), -1);
                                    attributes.IsVisible(true);
                                    attributes.HeaderCell(caption, false, 0, null);
                                    attributes.Order(order);
                                    attributes.Width(1);
                                    attributes.ColumnItemsTemplate(items =>
                                    {
                                        items.TextBlock();
                                        items.DisplayFormatFormula(value =>
                                        {
                                            if (!template.Rows().Any())
                                            {
                                                return caption;
                                            }
                                            return value.ToString();
                                        });
                                    });
                                });
                                order++;
                            }
                        })
                        .MainTableEvents(events =>
                        {
                            events.MainTableCreated(args =>
                            {
                                args.Table.DefaultCell.HorizontalAlignment = 1;
                                args.Table.LockedWidth = true;
                            });
                            events.CellCreated(args =>
                            {
                                args.Cell.BasicProperties.BorderColor = iTextSharp.text.BaseColor.Black;
                                args.Cell.BasicProperties.BorderWidth = 1;
                                args.Cell.BasicProperties.ShowBorder = true;
                                args.Cell.BasicProperties.HorizontalAlignment = HorizontalAlignment.Center;
                            });
                        }).DocumentPreferences(preferences =>
                        {
                            preferences.RunDirection(PdfRunDirection.LeftToRight);
                            // The page is configured with the measured width and height from
                            // tableSize.
                            preferences.CustomPageSize(new iTextSharp.text.Rectangle(tableSize.Item1, tableSize.Item2));
                            preferences.Compression(new CompressionSettings
                            {
                                EnableCompression = true,
                                EnableFullCompression = true
                            });
                        }).PagesFooter(pagesFooter => pagesFooter.HtmlFooter(footer =>
                        {
                            footer.PageFooterProperties(new FooterBasicProperties
                            {
                                RunDirection = PdfRunDirection.LeftToRight,
                                ShowBorder = false,
                                PdfFont = pagesFooter.PdfFont,
                                TotalPagesCountTemplateHeight = 10,
                                TotalPagesCountTemplateWidth = 50
                            });
                            footer.AddPageFooter(data =>
                            {
                                var copyright = $"© {DateTime.Now.Year} Northwind Imaging Corp.";
                                var page = string.Format("Page {0}", data.CurrentPageNumber);
                                return String.Format(FooterHtml, copyright, page);
                            });
                        })).PagesHeader(pagesHeader => pagesHeader.HtmlHeader(header =>
                        {
                            header.PageHeaderProperties(new FooterBasicProperties
                            {
                                RunDirection = PdfRunDirection.LeftToRight,
                                ShowBorder = false,
                                PdfFont = pagesHeader.PdfFont
                            });
                            header.AddPageHeader(data =>
                            {
                                var title = "Fleet Print Console";
                                // Uses the default DateTime formatting of the current culture,
                                // unlike GetPdfTableStream, which applies parameters.DateFormat.
                                var date = DateTime.Now.ToString();
                                return String.Format(HeaderHtml, title, date);
                            });
                        })).GenerateAsByteArray();

            // The single rendered PDF still goes through the merger, so the output carries
            // documentMetadata.
            streams.Add(new MemoryStream(reportBytes));

            var output = new MemoryStream();
            var merger = new MergePdfDocuments
            {
                DocumentMetadata = documentMetadata,
                InputFileStreams = streams,
                OutputFileStream = output
            };

            merger.PerformMerge();
            output.Flush();
            output.Position = 0;

            return StreamHelper.StreamToBytes(output);
        }

        /// <summary>
        /// Final render for one item: a builder from CreateGeneralReportStyle gets the measured
        /// page size, compression, footer and header, and the bytes are returned for merging.
        /// </summary>
        private byte[] GetPdfTableStream(ReportItem item, FormatColumnParameters parameters, Tuple<float, float> tableSize)
        {
            logger.LogDebug("PdfFormat GetPdfTableStream tableSize.Item1={0}, tableSize.Item2={1}",
                    new object[] { tableSize.Item1, tableSize.Item2 });
            // Builds a new report rather than reusing the measured one, so the measuring
            // MainTableAdded handler is not part of this render.
            return CreateGeneralReportStyle(item, parameters).DocumentPreferences(preferences =>
            {
                preferences.RunDirection(PdfRunDirection.LeftToRight);
                preferences.CustomPageSize(new iTextSharp.text.Rectangle(tableSize.Item1, tableSize.Item2));
                preferences.Compression(new CompressionSettings
                {
                    EnableCompression = true,
                    EnableFullCompression = true
                });
            }).PagesFooter(pagesFooter => pagesFooter.HtmlFooter(footer =>
            {
                footer.PageFooterProperties(new FooterBasicProperties
                {
                    RunDirection = PdfRunDirection.LeftToRight,
                    ShowBorder = false,
                    PdfFont = pagesFooter.PdfFont,
                    TotalPagesCountTemplateHeight = 10,
                    TotalPagesCountTemplateWidth = 50
                });
                footer.AddPageFooter(data =>
                {
                    var copyright = $"© {DateTime.Now.Year} Northwind Imaging Corp.";
                    var page = string.Format("Page {0}", data.CurrentPageNumber);
                    return String.Format(FooterHtml, copyright, page);
                });
            })).PagesHeader(pagesHeader => pagesHeader.HtmlHeader(header =>
            {
                header.PageHeaderProperties(new FooterBasicProperties
                {
                    RunDirection = PdfRunDirection.LeftToRight,
                    ShowBorder = false,
                    PdfFont = pagesHeader.PdfFont
                });
                header.AddPageHeader(data =>
                {
                    var title = "Fleet Print Console";
                    // The header date follows parameters.DateFormat; a null format falls back to
                    // the general date and time pattern.
                    var date = DateTime.Now.ToString(parameters.DateFormat);
                    return String.Format(HeaderHtml, title, date);
                });
            })).GenerateAsByteArray();
        }


        /// <summary>
        /// Measures one item's table: renders it once at A4 and returns (width, height) in points,
        /// each grown by 170 and never below the A4 page size.
        /// </summary>
        private Tuple<float, float> GetPdfTableSize(ReportItem item, FormatColumnParameters parameters)
        {
            var height = 0f;
            var width = 0f;

            logger.LogDebug("PdfFormat GetPdfTableSize table.Entries.Count()={0}",
                new object[] { item.GetEntries().Count() });
            var report = CreateGeneralReportStyle(item, parameters);

            report.MainTableEvents(events => events.MainTableAdded(args =>
            {
                // Height scales with the entry count. For example, a TotalHeight of 30 and 4
                // entries give 30 × 4 + 170 = 290, which the A4 clamp then raises to 842.
                height = args.Table.TotalHeight * item.GetEntries().Count() + 170;
                width = args.Table.TotalWidth + 170;
            })).GenerateAsByteArray();
            // Read after generation, this is the A4 size from CreateGeneralReportStyle's
            // DocumentPreferences.
            iTextSharp.text.Rectangle pageSize = report.PdfRptDataBuilder.DocumentPreferences.PagePreferences.Size;
            if (height < pageSize.Height)
            {
                height = pageSize.Height;
            }
            if (width < pageSize.Width)
            {
                width = pageSize.Width;
            }

            var tableSize = new Tuple<float, float>(width, height);
            return tableSize;
        }

        /// <summary>
        /// Builds the shared A4 table layout for one item without generating it. Each call returns
        /// a new PdfReport, to which callers add their own events or preferences before calling
        /// GenerateAsByteArray.
        /// </summary>
        private PdfReport CreateGeneralReportStyle(ReportItem item, FormatColumnParameters parameters)
        {
            logger.LogDebug("PdfFormat CreateGeneralReportStyle tableInformation.IsEmptyTable()={0}",
                    new object[] { item.IsEmptyTable() });

            var report = new PdfReport()
                            .DocumentPreferences(preferences =>
                            {
                                preferences.RunDirection(PdfRunDirection.LeftToRight);
                                preferences.PageSize(PdfPageSize.A4);
                            })
                            .DefaultFonts(fonts =>
                            {
                                string fontsFolder = Path.Combine(Path.GetDirectoryName(
                                    typeof(PdfReportGenerator).GetTypeInfo().Assembly.Location), "Fonts");
                                fonts.Path(Path.Combine(fontsFolder, "tahoma.ttf"), Path.Combine(fontsFolder, "chinese.msyh.ttf"));
                                fonts.Size(8);
                                fonts.Color(Color.Black);
                            })
                            .MainTableTemplate(tableTemplate => tableTemplate.BasicTemplate(BasicTemplate.ClassicTemplate))
                            .MainTablePreferences(preferences =>
                            {
                                preferences.ColumnsWidthsType(TableColumnWidthType.FitToContent);
                                preferences.SplitLate(false);
                                preferences.SplitRows(false);
                                preferences.ShowHeaderRow(!item.IsEmptyTable());
                            })
                            .MainTableDataSource(dataSource =>
                            {
                                // A non-empty item binds its entries directly as the table's list.
                                if (!item.IsEmptyTable())
                                {
                                    dataSource.StronglyTypedList<object>(item.GetEntries(), 2);
                                    return;
                                }

                                // An empty item gets one row with an empty string for each
                                // property of the item's descriptor, so the table keeps a body
                                // while the header row is hidden.
                                IDictionary<string, object> emptyRow = new ExpandoObject();
                                foreach (PropertyInfo property in item.GetDescriptor().GetProperties().Value)
                                {
                                    emptyRow.Add(property.Name, string.Empty);
                                }
                                dataSource.DynamicData(new List<ExpandoObject> { emptyRow as ExpandoObject });
                            })
                            .MainTableColumns(columns =>
                            {
                                // Columns are defined by ReportColumnsFormatter from the item and
                                // the format parameters.
                                var columnsFormatter = new ReportColumnsFormatter(item, parameters);
                                columnsFormatter.AddColumns(columns);
                            })
                            .MainTableEvents(events =>
                            {
                                events.MainTableCreated(args =>
                                {
                                    args.Table.DefaultCell.HorizontalAlignment = 1;
                                    args.Table.LockedWidth = true;
                                });
                                events.CellCreated(args =>
                                {
                                    args.Cell.BasicProperties.BorderColor = iTextSharp.text.BaseColor.Black;
                                    args.Cell.BasicProperties.BorderWidth = 1;
                                    args.Cell.BasicProperties.ShowBorder = true;
                                    args.Cell.BasicProperties.HorizontalAlignment = HorizontalAlignment.Center;
                                });
                                // Total-row injection is wired only when the item has a total row;
                                // otherwise no row events are added.
                                if (item.GetTotalRow() != null)
                                {
                                    InjectCustomRows(events, item, parameters);
                                }
                            });
            return report;
        }

        /// <summary>
        /// Writes a total row. The first column gets the localized caption, and each later column
        /// gets the computed total for its property, or an empty string when there is none.
        /// </summary>
        protected override void AddCustomRows(ReportItem item, InjectCustomRowsColumnFormatter formatter)
        {

            formatter.GetBuilder().AddRow(row =>
            {
                // Materialized once because the sequence is walked twice, by GetValues and by the
                // loop below.
                IEnumerable<PropertyInfo> properties = item.GetDescriptor().GetProperties().Value.ToArray();
                RowOptions totalRow = item.GetTotalRow();
                // Example: properties A, B, C with values { B: "12" } give cells A = caption, B =
                // "12", C = empty. A value computed for A is replaced by the caption.
                IDictionary<string, string> values = item.GetTotalRow().GetValues(item.GetEntries(),
                    properties, formatter.GetParameters());

                // The flag marks only the first property, so the caption appears once, in the
                // leftmost cell.
                var captionWritten = false;
                foreach (PropertyInfo property in properties)
                {
                    string value;
                    if (!captionWritten)
                    {
                        value = totalRow.GetCaption(formatter.GetParameters().Localizer);
                        captionWritten = true;
                    }
                    else
                    {
                        if (!values.TryGetValue(property.Name, out value))
                        {
                            value = string.Empty;
                        }
                    }
                    // One cell is added per descriptor property, keyed by the property name, in
                    // descriptor order.
                    row.AddCell(property.Name, value);
                }
            });
        }

        /// <summary>
        /// Hooks row events so the item can add rows before the first data row and after the last
        /// one. rowIndex is shared by both handlers and counts rows as they are added.
        /// </summary>
        private void InjectCustomRows(MainTableEventsBuilder events, ReportItem item, FormatColumnParameters parameters)
        {
            int rowIndex = 1;
            events.RowStartedInjectCustomRows(builder =>
            {
                // Only the first started row triggers OnFirstRowStarted. RowStarted never advances
                // the counter; RowAdded moves it past 1 after the first row.
                if (rowIndex == 1)
                {
                    item.OnFirstRowStarted(item, CreateFormatter(builder, parameters));
                }
            });

            events.RowAddedInjectCustomRows(builder =>
            {
                // The counter equals the entry count on the last added row. With 3 entries, the
                // counter is 3 after rows 1 and 2, so adding row 3 calls OnLastRowAdded before it
                // moves to 4. The entries are counted again on every added row.
                if (rowIndex == item.GetEntries().Count())
                {
                    item.OnLastRowAdded(item, CreateFormatter(builder, parameters));
                }
                // Incremented after the check, so the comparison uses the one-based number of the
                // row just added.
                rowIndex = rowIndex + 1;
            });
        }

        /// <summary>
        /// Wraps the event's row builder and the format parameters in the formatter type the base
        /// class works with, creating a new formatter per event.
        /// </summary>
        private InjectCustomRowsColumnFormatter CreateFormatter(InjectCustomRowsBuilder builder, FormatColumnParameters parameters)
        {
            return new InjectCustomRowsColumnFormatter(builder, parameters);
        }
    }
}
