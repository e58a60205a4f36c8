/*
 * Total-row cell computed from the entries. The supplied selector is applied to each entry, and
 * the results are added with dynamic addition, starting from default(R). An entry whose value
 * cannot be added is logged and skipped. A null sum gives an empty string. Otherwise the column
 * formatter renders the sum only when both a formatter and format parameters are given, and plain
 * ToString is used otherwise.
 */
namespace VELRITIX.Worker.Export.Helpers.Reports.Models.TotalRow
{
    using System;
    using System.Collections.Generic;

    using Microsoft.Extensions.Logging;

    using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
    using OBROVIK.Utility.Common.ImportExport.Models;
    using OBROVIK.Utility.DomainModel.Common.ExtensionsLogger;
    using OBROVIK.Utility.Ioc;

    using Abstract;

    internal class CalculatedTotalValue<M, R> : ITotalValue
    {
        /// <summary>
        /// Resolved from the IoC container only on first use, which happens only when an entry
        /// fails to sum.
        /// </summary>
        private readonly Lazy<ILogger<CalculatedTotalValue<M, R>>> lazyLog = IoC.Instance().GetLazy<ILogger<CalculatedTotalValue<M, R>>>();

        protected ILogger<CalculatedTotalValue<M, R>> log => lazyLog.Value;

        public CalculatedTotalValue(string modelPropertyName, IEnumerable<M> entries, Func<M, R> getSumElement, IColumnFormater formater = null)
        {
            ModelPropertyName   = modelPropertyName;
            Entries             = entries;
            GetSumElement       = getSumElement;
            Formater            = formater;
        }

        public string                   ModelPropertyName   { get; private set; }
        public IEnumerable<M>           Entries             { get; private set; }
        public Func<M, R>               GetSumElement       { get; private set; }
        public IColumnFormater          Formater            { get; private set; }

        public string GetValue(FormatColumnParameters parameters = null)
        {
            var value = SumValues();

            if (value == null)
            {
                return string.Empty;
            }

            if (Formater == null || parameters == null)
            {
                return value.ToString();
            }

            return Formater.FormatValue(parameters, value);
        }

        private R SumValues()
        {
            if (GetSumElement == null)
            {
                return default;
            }

            // Example: with R as int and elements 2 and 3, the sum is 0 + 2 + 3 = 5. With no
            // entries, the sum stays default(R).
            var result = default(R);

            foreach (var entry in Entries)
            {
                try
                {
                    dynamic element = GetSumElement(entry);
                    // The addition is bound at run time. A failure to add the element, or to
                    // convert the sum back to R, throws here and is caught below, leaving the
                    // running sum unchanged.
                    result += element;
                }
                catch (Exception e)
                {
                    log.LogCritical("SumValues. Cannot sum values for total value. PropertyName - {0}, e - {1}", ModelPropertyName, e);
                }
            }

            return result;
        }
    }
}
