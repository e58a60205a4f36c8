/*
 * Collects typed tables of report rows and hands them to a format-specific subclass that turns
 * them into a byte array. Each AddEntries call picks a table formater by entry type, either from a
 * static map filled in the static constructor or else a generic BaseTableFormater. It wraps the
 * entries in a TableInformation and appends it to TablesInformation in call order. When a table
 * has a total row and is not empty, a handler is subscribed to the table's start or finish event
 * according to the row's Position. When that event is raised, its args are cast to E and passed to
 * the subclass's AddTotalRowHandler.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.BuilderEventArgs;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.Models;
using VELRITIX.Worker.Export.Helpers.Reports.Models.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.Models.TotalRow;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.DomainModel.ManageDevices.Models;
using System;
using System.Collections.Generic;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.Abstract
{
    /// <summary>
    /// E is the event-args type the subclass raises around row output; the total-row hook receives
    /// those args cast to E.
    /// </summary>
    internal abstract class FormatCreator<E> : IFormatCreator where E : EventArgs
    {
        #region Fields

        protected List<ITableInformation> TablesInformation;
        /// <summary>
        /// Keyed by each formater's EntryType. As a static field of a generic class, one copy
        /// exists per closed type FormatCreator&lt;E&gt;, each filled by its own run of the static
        /// constructor.
        /// </summary>
        private static readonly IDictionary<Type, ITableFormater> _informationMapping = new Dictionary<Type, ITableFormater>();

        #endregion

        #region Constructors

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so two formaters reporting the same EntryType
        /// would make type initialization fail.
        /// </summary>
        static FormatCreator()
        {
            AddFormaterToMapping(new global::ReportExport.CounterReportColumns());
            AddFormaterToMapping(new global::ReportExport.TonersReportColumns());
            AddFormaterToMapping(new PropertiesFormater());
            AddFormaterToMapping(new global::ReportExport.ErrorsReportColumns());
            AddFormaterToMapping(new global::ReportExport.OutOfOperationDurationColumns());
            AddFormaterToMapping(new global::ReportExport.OutOfOperationDetailsColumns());
            AddFormaterToMapping(new OutOfOperationDurationByErrorStatusFormater());
            AddFormaterToMapping(new global::ReportExport.AccountCounterReportColumns());
        }

        public FormatCreator()
        {
            TablesInformation = new List<ITableInformation>();
        }

        #endregion

        #region Public Methods

        public abstract byte[] CreateReport(FormatColumnParameters formatParameters);

        public abstract byte[] CreateReport(ReportData report);

        public void AddEntries<T>(IEnumerable<T> entries)
        {
            AddEntries(entries, null);
        }

        public void AddEntries<T>(IEnumerable<T> entries, TotalRow totalRow)
        {
            var entryType = typeof(T);

            ITableFormater tableFormater;

            // Lookup uses the exact compile-time T, so a subtype of a mapped entry type gets the
            // generic formater.
            if (!_informationMapping.TryGetValue(entryType, out tableFormater))
            {
                tableFormater = new BaseTableFormater<T>();
            }

            var tableInformation = new TableInformation<T>(entries, tableFormater, totalRow);
            TablesInformation.Add(tableInformation);

            // Empty tables and tables without a total row get no handler, so no total row is
            // written for them.
            if (tableInformation.TotalRow != null && !tableInformation.IsEmptyTable())
            {
                AddTotalRowEventHanlder(tableInformation);
            }
        }

        #endregion

        #region Protected Methods

        protected IEnumerable<string> CreateTotalRow(ITableInformation tableInformation, FormatColumnParameters formatParameters)
        {
            // Total values are computed from the formater's EntryProperties list, the same list
            // PdfGridColumnBuilder builds its columns from.
            return tableInformation.TotalRow.GetTotalRowValues(
                tableInformation.Formater.EntryProperties.Value, formatParameters);
        }

        protected abstract void AddTotalRowHandler(ITableInformation tableInformation, E parameters);

        #endregion

        #region Private Methods

        private void AddTotalRowEventHanlder(ITableInformation tableInformation)
        {
            var position = tableInformation.TotalRow.Position;

            // Position values other than Top and Bottom subscribe nothing, so no total row is
            // written.
            switch (position)
            {
                case Position.Top:
                    tableInformation.OnStartRowsAdded += AddTotalRowEventHandler;
                    break;
                case Position.Bottom:
                    tableInformation.OnFinishRowsAdded += AddTotalRowEventHandler;
                    break;
                default:
                    break;
            }
        }

        private void AddTotalRowEventHandler(object sender, EventArgs eventArgs)
        {
            var information = sender as ITableInformation;
            // If the raised args are not an E, the cast yields null and the subclass receives null
            // parameters.
            var parameters = eventArgs as E;
            AddTotalRowHandler(information, parameters);
        }

        private static void AddFormaterToMapping(ITableFormater formater)
        {
            _informationMapping.Add(formater.EntryType, formater);
        }

        #endregion
    }
}
