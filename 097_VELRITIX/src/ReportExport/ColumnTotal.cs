/*
 * Computes a footer total for one report column: Render sums the Selector's result over every item
 * in Values using runtime-bound addition, then returns an empty string, plain ToString text, or
 * the Formatter's output when both a formatter and parameters are given.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.Ioc;

namespace ReportExport;

internal class ColumnTotal<T0, T1> : IColumnRenderer
{
    #region fields

    /// <summary>
    /// Created lazily, so the container is queried only when a sum fails and must be logged.
    /// </summary>
    private readonly Lazy<ILogger<ColumnTotal<T0, T1>>> _logger;

    #endregion

    #region properties

    protected ILogger<ColumnTotal<T0, T1>> Logger => _logger.Value;

    public string Caption { get; private set; }

    public IEnumerable<T0> Values { get; private set; }

    public Func<T0, T1> Selector { get; private set; }

    public IColumnFormater Formatter { get; private set; }

    #endregion

    #region constructors

    public ColumnTotal(string caption, IEnumerable<T0> values, Func<T0, T1> selector, IColumnFormater formatter = null)
    {
        _logger = IoC.Instance().GetLazy<ILogger<ColumnTotal<T0, T1>>>();
        Caption = caption;
        Values = values;
        Selector = selector;
        Formatter = formatter;
    }

    #endregion

    #region methods

    public string Render(FormatColumnParameters parameters = null)
    {
        var totalValue = SumValues();

        // Only reachable for reference or nullable T1; a value-type default such as int 0 is never
        // null, so it renders as "0".
        if (totalValue == null)
        {
            return string.Empty;
        }

        if (Formatter == null || parameters == null)
        {
            return totalValue.ToString();
        }

        return Formatter.FormatValue(parameters, totalValue);
    }

    private T1 SumValues()
    {
        if (Selector == null)
        {
            return default;
        }

        T1 totalValue = default;
        foreach (var item in Values)
        {
            try
            {
                dynamic currentRecordValue = Selector(item);
                // A null running total takes the first value as-is, and later values are added
                // with + resolved at runtime; for int T1 with values 2 and 3 this gives 0+2=2,
                // then 2+3=5.
                totalValue = totalValue == null ? currentRecordValue : totalValue + currentRecordValue;
            }
            catch (Exception ex)
            {
                // A failing item is logged and skipped, so the total covers only the items that
                // could be added.
                Logger.LogCritical("SumValues. Cannot sum values for total value. PropertyName - {0}, e - {1}", Caption, ex);
            }
        }

        return totalValue;
    }

    #endregion
}
