using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.CSV;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VELRITIX.AccessDevice.AddressBookController.Helpers
{
    /// <summary>
    /// Represents an address book parser.
    /// </summary>
    /// <typeparam name="T">The type of address book entry.</typeparam>
    /// <typeparam name="TP">The type of address book entry property.</typeparam>
    public abstract class AddressBookParser<T, TP> : Parser
        where T : class
    {
        /// <summary>
        /// The logger is resolved lazily from the container, so it is created only when something
        /// is first logged.
        /// </summary>
        protected AddressBookParser()
        {
        }

        private readonly Lazy<ILogger<AddressBookParser<T, TP>>> _logger = IoC.Instance().GetLazy<ILogger<AddressBookParser<T, TP>>>();
        /// <summary>
        /// The localizer is resolved once per parser instance when the parser is constructed.
        /// </summary>
        protected readonly ILocalizer localizer = IoC.Instance().Get<ILocalizer>();

        /// <summary>
        /// Parses the specified address book entry.
        /// </summary>
        /// <param name="properties">The collection of properties.</param>
        /// <param name="item">The data source.</param>
        /// <returns></returns>
        protected abstract T Parse(Dictionary<TP, int> properties, IList<string> item, bool? flag);

        /// <summary>
        /// Imports the specified lines.
        /// </summary>
        /// <param name="lines">The collection of data.</param>
        /// <param name="properties">The collection of properties.</param>
        /// <returns></returns>
        public IEnumerable<T> Import(IEnumerable<IList<string>> lines, Dictionary<TP, int> properties, bool? flag)
        {
            // The result is built fully before it is returned, so the caller gets a finished list
            // rather than a lazy sequence.
            List<T> importedLines = new List<T>();

            foreach (var line in lines)
            {
                T importedLine;

                try
                {
                    importedLine = Parse(properties, line, flag);
                }
                catch (ArgumentException)
                {
                    continue;
                }

                if (importedLine != null)
                {
                    importedLines.Add(importedLine);
                }
            }

            return importedLines;
        }

        /// <summary>
        /// Gets the value of enumeration from the passed enumeration constant.
        /// </summary>
        /// <typeparam name="TEv">The type of enumeration.</typeparam>
        /// <param name="value">An enumeration constant.</param>
        /// <param name="intValue">The value of enumeration type constant.</param>
        /// <returns>true if value is found; otherwise, false.</returns>
        protected bool GetEnumValue<TEv>(string value, out int intValue)
        {
            if (Enum.IsDefined(typeof(TEv), value))
            {
                try
                {
                    // The cast to int assumes TEv has an int underlying type.
                    intValue = (int)Enum.Parse(typeof(TEv), value);
                    return true;
                }
                catch (ArgumentException)
                {
                    _logger.Value.LogDebug(
                        $"ExportHelper->GetEnumValue() Enum '{value}' couldn`t be casted to the type '{typeof(TEv)}'");
                }
            }

            intValue = 0;
            return false;
        }

        /// <summary>
        /// Gets the destinations value.
        /// </summary>
        /// <param name="properties">The collection of properties.</param>
        /// <param name="values">The collection of data.</param>
        /// <param name="property">The parsing property type.</param>
        /// <returns>Array of destinations.</returns>
        protected int[] GetArrayValue(Dictionary<TP, int> properties, IList<string> values, TP property)
        {
            if (properties.ContainsKey(property))
            {
                int i = properties[property];
                if (i < values.Count && i >= 0)
                {
                    // Splitting an empty cell gives one empty string, and the filter turns that
                    // into an empty array.
                    return (values[i].Trim().Split(',').Where(a => a != string.Empty).Select(int.Parse)).ToArray();
                }
            }

            return new int[] { };
        }

        /// <summary>
        /// Gets the property value in column format.
        /// </summary>
        /// <param name="mapping">The collection of properties.</param>
        /// <param name="propertyValues">The collection of data.</param>
        /// <param name="property">The address book property type.</param>
        /// <returns></returns>
        protected string GetPropertyValue(Dictionary<TP, int> mapping, IList<string> propertyValues, TP property)
        {
            if (mapping.ContainsKey(property))
            {
                int i = mapping[property];
                if (i < propertyValues.Count && i >= 0)
                {
                    return propertyValues[i].Trim();
                }
            }

            _logger.Value.LogDebug($"ExportHelper->GetPropertyValue() property '{property}' wasn`t obtained");

            return string.Empty;
        }

        /// <summary>
        /// Sets the DisplayNameKana value.
        /// </summary>
        /// <param name="displayNameKana">The String value.</param>
        /// <returns></returns>
        protected string SetDisplayNameKanaValue(string displayNameKana)
        {
            if (!SubnameCheker(displayNameKana))
            {
                return string.Empty;
            }

            return displayNameKana;
        }

        /// <summary>
        /// Checks the Sub name field value.
        /// </summary>
        /// <param name="value">The string value to check.</param>
        /// <returns>true if value is correct; otherwise, false.</returns>
        private bool SubnameCheker(string value)
        {
            if (value.Length > 0)
            {
                byte[] s = System.Text.Encoding.Unicode.GetBytes(value);
                _logger.Value.LogDebug("SubnameCheker: CheckValue: " + BitConverter.ToString(s).Replace("-", ""));
                // Code page 932 is not available on .NET without the code-pages provider, so the
                // provider must be registered before GetEncoding(932) is called.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                return Encoding.GetEncoding(932).GetBytes(value).All(b => (b >= 0x20 && b <= 0x7F) || (b >= 0xA1 && b <= 0xDF));
            }

            return true;
        }
    }
}
