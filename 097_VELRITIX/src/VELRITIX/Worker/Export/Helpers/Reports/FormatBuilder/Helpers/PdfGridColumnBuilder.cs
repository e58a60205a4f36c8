/*
 * Adds one PdfRpt column per entry property of a table, using the table's formater for localized
 * headers and cell text. AddPdfColumns must run first: it stores the property list without any
 * Rank property. It then either adds a Rank column at order 1 and the rest from order 2, or adds
 * the rest from order 1. Each data column's display formula formats the raw cell value through the
 * formater, parsing enum-typed values back into their enum first. For a table with no entries,
 * each cell prints its column header in place of a value.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.BuilderEventArgs;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.Models.Abstract;
using OBROVIK.Utility.Common.ColumnFormater.Enums;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Extensions;
using OBROVIK.Utility.Common.ExtensionsHelpers.Dates;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.DomainModel.ManageDevices.Models;
using PdfRpt.FluentInterface;
using System;
using System.Linq;
using System.Reflection;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.Helpers
{
    #region Class: PdfGridColumnBuilder

    internal class PdfGridColumnBuilder
    {
        #region Fields

        /// <summary>
        /// Properties rendered as ordinary data columns; filled by AddPdfColumns with Rank removed,
        /// and read by RenderGrid.
        /// </summary>
        private PropertyInfo[] modelProperties;
        private const string rankProperty = "Rank";
        private string _locale;
        private ILanguageLocalizer localizer;
        private FormatColumnParameters formatParameters;
        private ITableInformation information;
        private ITableFormater formater;

        #endregion

        #region Constructor

        /// <summary>
        /// formatParameters must be non-null, since its Localizer is read here.
        /// </summary>
        public PdfGridColumnBuilder(ITableInformation information, FormatColumnParameters formatParameters)
        {
            this.information = information;
            this.formater = information.Formater;
            this.localizer = formatParameters.Localizer;
            this.formatParameters = formatParameters;
        }

        #endregion

        #region Public Methods

        public void AddPdfColumns(MainTableColumnsBuilder builder)
        {
            // This local shadows the field and still contains Rank, which the check below relies
            // on.
            var modelProperties = formater.EntryProperties.Value;

            this.modelProperties = modelProperties.Where(property => property.Name != rankProperty).ToArray();

            if (modelProperties.Any(x => x.Name == rankProperty))
            {
                RenderGridWithRank(builder);
                return;
            }

            RenderGrid(builder);
        }

        #endregion

        #region Private Methods

        private void RenderGrid(MainTableColumnsBuilder builder, int startColumnIndex = 1)
        {
            foreach (var modelProperty in modelProperties)
            {
                // Each property yields one visible column whose header is the localized resource
                // key of the property name.
                builder.AddColumn(column =>
                {
                    var columnHeader = localizer.Localize(formater.GetResourceKey(modelProperty.Name));

                    column.PropertyName(modelProperty.Name, -1);
                    column.IsVisible(true);
                    column.HeaderCell(columnHeader);
                    column.Order(startColumnIndex);
                    column.Width(1);

                    column.ColumnItemsTemplate(template =>
                    {
                        var unused = modelProperty; // Copy value inside loop variable (modelProperty is a loop variable).
                        template.TextBlock();
                        template.DisplayFormatFormula(value =>
                        {
                            // When the table has no entries, every cell shows its own column
                            // header text.
                            if (information.IsEmptyTable())
                            {
                                return columnHeader;
                            }

                            // Example: for an enum-typed property, a value whose ToString()
                            // matches a member name is turned into that member, so the formater
                            // receives the enum rather than the raw value.
                            if (modelProperty.PropertyType.GetTypeInfo().IsEnum)
                            {
                                object enumValue = TryConvertEnumValue(modelProperty.PropertyType, value);
                                return formater.GetFormatedCellValue(modelProperty.Name, enumValue, formatParameters);
                            }

                            return formater.GetFormatedCellValue(modelProperty.Name, value, formatParameters);
                        });
                    });
                });

                // index the columns
                startColumnIndex++;
            }
        }

        /// <summary>
        /// Rank gets a fixed first column with only a localized header and no custom template; the
        /// remaining properties start at order 2.
        /// </summary>
        private void RenderGridWithRank(MainTableColumnsBuilder builder)
        {
            builder.AddColumn(column =>
            {
                column.PropertyName(rankProperty, -1);
                column.IsVisible(true);
                column.HeaderCell(localizer.Localize(formater.GetResourceKey(rankProperty)));
                column.Order(1);
                column.Width(1);
            });

            RenderGrid(builder, 2);
        }

        /// <summary>
        /// Enum.Parse accepts member names or numeric strings. On any failure, including a null
        /// value whose ToString() throws, the raw value is returned unchanged.
        /// </summary>
        private object TryConvertEnumValue(Type enumType, object value)
        {
            try
            {
                return Enum.Parse(enumType, value.ToString());
            }
            catch (Exception)
            {
                return value;
            }
        }

        #endregion
    }

    #endregion
}
