/*
 * Wraps a report data source, keeping both the original typed items and the rows produced by the
 * column mapper, and exposes Updated and Refreshed events that fire only when their Raise methods
 * are called.
 */
using VELRITIX.Utility.DomainModel.Reports;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;

namespace ReportExport;

internal class EventedSource<T> : ReportItem
{
    #region events

    public event Action<object, EventArgs> Updated;

    public event Action<object, EventArgs> Refreshed;

    #endregion

    #region properties

    public IEnumerable<object> Items { get; private set; }

    public IEnumerable<T> TypedItems { get; private set; }

    public IColumnExportMapper Filter { get; private set; }

    public RowOptions Options { get; private set; }

    #endregion

    #region constructors

    public EventedSource(IEnumerable<T> dataSource, IColumnExportMapper filter, RowOptions options = null)
    {
        // Items holds the mapped rows while TypedItems keeps the original sequence; IsEmpty checks
        // the mapped rows.
        Items = filter.FormatRows(dataSource.OfType<object>());
        TypedItems = dataSource;
        Filter = filter;
        Options = options;
    }

    #endregion

    #region methods

    public void RaiseUpdated(object sender, EventArgs e)
    {
        Updated?.Invoke(sender, e);
    }

    public void RaiseRefreshed(object sender, EventArgs e)
    {
        Refreshed?.Invoke(sender, e);
    }

    public bool IsEmpty()
    {
        return !Items.Any();
    }

    #endregion
}
