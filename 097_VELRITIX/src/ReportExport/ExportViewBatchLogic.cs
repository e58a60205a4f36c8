/*
 * Declares the internal contracts of the report export path, with no implementations here.
 * IReportGenerator turns GenerateParameters into file bytes and names a MIME type per
 * ReportFileFormat. IColumnExportMapper describes a model type by reflection and turns its items
 * into headers and formatted cell values. IExportWriter takes typed item sequences and turns them
 * into bytes, using either format parameters or a ReportTemplate.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;


namespace ReportExport
{
        internal enum TextCasing : int
        {

            /// <summary>
            /// The explicit values start at 1, so default(TextCasing) is 0 and matches neither
            /// member.
            /// </summary>
            Upper = 1,


            Lower = 2
        }

        internal interface IReportGenerator
        {



            byte[] Generate(GenerateParameters parameters);





            string GetMimeType(ReportFileFormat format);

        }

        internal interface IColumnExportMapper
        {








            Type ModelType { get; }












            string GetLocalizedTitle(ILanguageLocalizer localizer);








            /// <summary>
            /// The property list is built on the first read of Value and the same result is reused
            /// afterwards.
            /// </summary>
            Lazy<IEnumerable<PropertyInfo>> LazyProperties { get; }







            Dictionary<string, IColumnFormater> Formatters { get; }











            string FormatValue<T>(string propertyName, T item, FormatColumnParameters parameters);
















            IEnumerable<string> GetHeaders(ILanguageLocalizer localizer);












            IEnumerable<string> FormatAll<T>(FormatColumnParameters parameters, T item);









            IDictionary<string, string> BuildColumnMap<T>(FormatColumnParameters parameters, T item);






            string EscapeName(string name);











            IEnumerable<object> FormatRows(IEnumerable<object> rows);

        }

        internal interface IColumnRenderer
        {





            string Caption { get; }





            /// <summary>
            /// Callers may omit the parameters, and Render then receives null.
            /// </summary>
            string Render(FormatColumnParameters parameters = null);

        }

        internal interface IExportWriter
        {








            void Write<T>(IEnumerable<T> items);








            void Write<T>(IEnumerable<T> items, RowOptions options);










            byte[] ToBytes(FormatColumnParameters parameters);








            byte[] ToBytes(ReportTemplate template);

        }
}
