/*
 * Base for parsers that turn rows of string cells into domain objects. A dictionary maps each
 * property key to a column index, and the helpers read a trimmed cell, a comma-separated list of
 * integers or an enum value through it. A subclass implements Parse for a single row and returns
 * null to drop that row. Import runs Parse over the rows and filters out the nulls, and
 * SetDisplayNameKanaValue blanks a reading that contains bytes outside the allowed ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Extensions.Logging;

using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AddressBookIndividual.Enums;
using VELRITIX.Utility.DomainModel.AddressBook;

using OBROVIK.Utility.Common.CSV;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.Helpers
{
    public abstract class AddressBookIndividualParser<T, TP> : Parser where T : class
    {
        protected readonly ILocalizer localizer = IoC.Instance().Get<ILocalizer>();
        /// <summary>
        /// Resolved on first use, so the container is asked for a logger only when something is
        /// logged.
        /// </summary>
        private readonly Lazy<ILogger<AddressBookIndividualParser<T, TP>>> logger = IoC.Instance().GetLazy<ILogger<AddressBookIndividualParser<T, TP>>>();

        private ILogger<AddressBookIndividualParser<T, TP>> Logger => this.logger.Value;

        public IEnumerable<T> Import(IEnumerable<IList<string>> lines, Dictionary<TP, int> properties)
        {
            this.Logger.LogDebug("Starts importing.");

            // Select and Where are deferred, so Parse runs only when the caller enumerates the
            // result, and it runs again on every enumeration.
            if (lines.Any())
                return lines.Select(propertyValues => Parse(properties, propertyValues))
                    .Where(item => (item != null));
            else
            {
                this.Logger.LogDebug("ExportHelper->Import() Reading finished with errors");
                return new List<T>();
            }
        }

        protected abstract T Parse(Dictionary<TP, int> properties, IList<string> item);

        protected bool GetEnumValue<TEv>(string value, out int intValue)
        {
            // IsDefined with a string matches member names only and is case-sensitive, so numeric
            // text such as "1" or a name in a different case returns false with intValue 0.
            if (Enum.IsDefined(typeof(TEv), value))
            {
                try
                {
                    intValue = (int)Enum.Parse(typeof(TEv), value);
                    return true;
                }
                catch (ArgumentException)
                {
                    this.Logger.LogDebug($"ExportHelper->GetEnumValue() Enum '{value}' couldn`t be casted to the type '{typeof(TEv)}'");
                }
            }
            intValue = default;
            return false;
        }

        protected int[] GetArrayValue(Dictionary<TP, int> properties, IList<string> values, TP property)
        {
            if (properties.ContainsKey(property))
            {
                int number;
                number = properties[property];
                // A missing key, a negative index or an index past the end of the row all give an
                // empty array.
                if (number < values.Count && number >= 0)
                {
                    // For example, " 1,2,,3 " trims to "1,2,,3" and yields [1, 2, 3]; a piece that
                    // is not a number makes int.Parse throw out of the parser.
                    return values[number].Trim().Split(',')
                    .Where(s => (!string.IsNullOrEmpty(s)))
                    .Select(int.Parse)
                    .ToArray();
                }
            }
            return new int[] { };            
        }

        protected string GetPropertyValue(Dictionary<TP, int> mapping, IList<string> propertyValues, TP property)
        {
            if (mapping.ContainsKey(property))
            {
                int number;
                number = mapping[property];
                if (number < propertyValues.Count && number >= 0)
                {
                    return propertyValues[number].Trim();
                }
            }

            this.Logger.LogDebug($"ExportHelper->GetPropertyValue() property '{property}' wasn`t obtained");
            // A missing mapping or a column beyond the row gives "", never null, so callers can
            // test the result without a null check.
            return "";
        }

        protected string SetDisplayNameKanaValue(string displayNameKana)
        {
            if (!CheckReadingValue(displayNameKana))
            {
                return "";
            }
            return displayNameKana;
        }

        /// <summary>
        /// Accepts a value only when every byte of its code page 932 encoding is in 0x20–0x7F or
        /// 0xA1–0xDF; an empty value passes.
        /// </summary>
        private bool CheckReadingValue ( string CheckValue )
        {
            if ( CheckValue.Length > 0 )
            {
                byte [] ByteArray = Encoding.Unicode.GetBytes ( CheckValue );
                // Logs the UTF-16 bytes as hex so the exact characters that were checked can be
                // seen.
                this.Logger.LogDebug ( "SubnameCheker: CheckValue: " + BitConverter.ToString ( ByteArray ).Replace ( "-", "" ) );
                // On .NET Core, code page encodings are only available after this provider is
                // registered; without it, GetEncoding(932) throws.
                Encoding.RegisterProvider ( CodePagesEncodingProvider.Instance );

                return (Encoding.GetEncoding ( 932 ).GetBytes ( CheckValue ).All ( b => ( (b >= 0x20) && (b <= 0x7F) ) || ( (b >= 0xA1) && (b <= 0xDF) ) ));
            }
            return true;
        }
    }
}
