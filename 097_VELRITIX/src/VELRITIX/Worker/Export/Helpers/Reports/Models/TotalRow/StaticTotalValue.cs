/*
 * Total-row cell with a fixed value given at construction. A null value gives an empty string. The
 * column formatter renders the value only when both a formatter and format parameters are present,
 * and ToString is used otherwise.
 */
namespace VELRITIX.Worker.Export.Helpers.Reports.Models.TotalRow
{
    using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
    using OBROVIK.Utility.Common.ImportExport.Models;

    using Abstract;

    internal class StaticTotalValue<T> : ITotalValue
    {
        public StaticTotalValue(string modelPropertyName, T totalValue, IColumnFormater formater = null)
        {
            ModelPropertyName = modelPropertyName;
            TotalValue = totalValue;
            Formater = formater;
        }

        public string ModelPropertyName { get; private set; }

        /// <summary>
        /// Set once and never recomputed from entries, unlike CalculatedTotalValue.
        /// </summary>
        public T TotalValue { get; private set; }

        public IColumnFormater Formater { get; private set; }

        public string GetValue(FormatColumnParameters parameters = null)
        {
            if (TotalValue == null)
            {
                return string.Empty;
            }

            if (Formater == null || parameters == null)
            {
                return TotalValue.ToString();
            }

            return Formater.FormatValue(parameters, TotalValue);
        }
    }
}
