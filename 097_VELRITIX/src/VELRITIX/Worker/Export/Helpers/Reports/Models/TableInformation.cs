/*
 * Wraps one table's entries with its formatter and an optional total row. Entries is the
 * formatter's sorted view of the entries as plain objects. SourceEntries keeps the original typed
 * sequence. Callers raise the start and finish events through the Perform methods while rows are
 * added.
 */
namespace VELRITIX.Worker.Export.Helpers.Reports.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Abstract;

    using FormatBuilder.TableFormaters.Abstract;

    using TotalRow;

    using Reports.FormatBuilder.RowFormaters.Abstract;

    internal class TableInformation<T> : ITableInformation
    {
        public event Action<object, EventArgs> OnStartRowsAdded;

        public event Action<object, EventArgs> OnFinishRowsAdded;

        public TableInformation(IEnumerable<T> entries, ITableFormater formater, TotalRow.TotalRow totalRow = null)
        {
            // OfType<object> drops null entries before sorting, so Entries can have fewer items
            // than SourceEntries.
            Entries       	= formater.SortEntries(entries.OfType<object>());
            SourceEntries 	= entries;
            Formater      	= formater;
            TotalRow      	= totalRow;
        }

        public IEnumerable<object>  Entries         { get; private set; }
        public IEnumerable<T>       SourceEntries   { get; private set; }
        public ITableFormater       Formater        { get; private set; }
        public TotalRow.TotalRow    TotalRow        { get; private set; }

        public void PerformOnStartRowsAdded(object sender, EventArgs args)
        {
            OnStartRowsAdded?.Invoke(sender, args);
        }

        public void PerformOnFinishRowsAdded(object sender, EventArgs args)
        {
            OnFinishRowsAdded?.Invoke(sender, args);
        }

        /// <summary>
        /// Checks the sorted Entries rather than SourceEntries, so a table whose entries are all
        /// null counts as empty.
        /// </summary>
        public bool IsEmptyTable()
        {
            return !Entries.Any();
        }
    }
}
