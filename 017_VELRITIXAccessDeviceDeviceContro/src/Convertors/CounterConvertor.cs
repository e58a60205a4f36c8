/*
 * Reads counter numbers out of a response object by reflection, using pairs of property names
 * loaded once from a conversion table. Initialize fills CounterTable with outer-to-inner property
 * name pairs. For each pair, Vo2Ui reads the outer property from the value and then the inner one
 * from that result, honouring any companion Specified flag, and collects the numbers into a list.
 * Initialize must run first: with an empty table, every conversion returns the unexpected-response
 * error.
 */
using System.Collections;
using System.Reflection;
using System.Xml;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class CounterConvertor : IPropertyConvertor
    {
        private static readonly ILogger<CounterConvertor> Logger = OBROVIK.Utility.Common.Log.Logger.Create<CounterConvertor>();
        Dictionary<string, string> CounterTable = new Dictionary<string, string>();
        /// <summary>
        /// "Specified" property
        /// </summary>
        private const string SPECIFIED = "Specified";
        /// <summary>
        /// Method that runs one time to initialization the properties
        /// </summary>
        /// <param name="conversionTable">conversiontable on ALVOVIO.xml</param>
        /// <param name="property">Kmwsproperty</param>
        public void Initialize(List<XmlNode> conversionTable, KmwsProperty property)
        {
            // A node without a property attribute throws; the exception is logged and that node
            // skipped, so one bad node does not stop the rest from loading.
            for (int i = 0; i < conversionTable.Count; i++)
            {
                try
                {
                    string[] attribute = conversionTable[i].Attributes.GetNamedItem("property").Value.Split('.');
                    AddAttributeToTable(attribute);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, "Exception caught trying to Initialize.");
                }
            }
        }
        /// <summary>
        /// Conversion of values from the Vo to the View(UI)
        /// </summary>
        /// <param name="value">Value from VO</param>
        /// <returns>List of counter values for the UI</returns>
        public object Vo2Ui(object value)
        {
            if (value == null)
            {
                return null;
            }

            var counterList = new ArrayList();
            bool megaCounterFound = false;
            // Entries are read in CounterTable's enumeration order, which fixes each number's
            // position in the returned list.
            foreach (var counterKeyValue in CounterTable)
            {
                try
                {
                    object counter = GetValue(value, counterKeyValue.Key);
                    // The flag is set once an outer object exists, even if its counter ends up as
                    // -1. A counter text that int.Parse rejects throws before the flag is set, so
                    // that entry is logged and left out of the list.
                    if (counter != null)
                    {
                        object counterValue = GetValue(counter, counterKeyValue.Value);
                        if (counterValue != null)
                        {
                            counterList.Add(int.Parse(counterValue.ToString()));
                        }
                        else
                        {
                            counterList.Add(-1);
                        }
                        megaCounterFound = true;
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, "Vo2Ui: Exception caught for {value}", value);
                }
            }

            // An ErrorResult replaces the list only when no pair produced an outer object, so
            // callers must check the result type.
            if (!megaCounterFound)
            {
                Logger.LogDebug("Vo2Ui: No value was found: " + (value != null ? value.ToString() : null));
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return counterList;
        }
        /// <summary>
        /// Returns the value unchanged
        /// </summary>
        public object Ui2Vo(object value)
        {
            return value;
        }

        private void AddAttributeToTable(string[] attribute)
        {
            // Only names of the form A.B with both parts non-empty are kept, and for a repeated
            // first part the first pair loaded wins. Example: "A.B" adds key A with value B, while
            // "A" or "A.B.C" is dropped.
            if (attribute.Length == 2 &&
                !string.IsNullOrEmpty(attribute[0]) &&
                !string.IsNullOrEmpty(attribute[1]) &&
                !this.CounterTable.ContainsKey(attribute[0]))
            {
                this.CounterTable.Add(attribute[0], attribute[1]);
            }
        }

        /// <summary>
        /// Returns the named public property's value, or null in three cases: the property does not
        /// exist, any step throws, or a companion property named with the Specified suffix exists
        /// and reads false. For example, a false CountSpecified hides Count.
        /// </summary>
        private object GetValue(object source, string property)
        {
            try
            {
                var propertyNotSpecified = property + SPECIFIED;

                var propInfo = source.GetType().GetTypeInfo().GetProperty(property);
                var notSpecifiedInfo = source.GetType().GetTypeInfo().GetProperty(propertyNotSpecified);

                bool isSpecified = true;
                if (notSpecifiedInfo != null)
                {
                    // The flag is read through its string form with Convert.ToBoolean, so it must
                    // print as true or false in any letter case. A null flag value throws and ends
                    // in the null result.
                    isSpecified = Convert.ToBoolean(notSpecifiedInfo.GetValue(source, null).ToString());
                }

                if (isSpecified)
                {
                    return propInfo.GetValue(source, null);
                }
            }
            catch
            {
                return null;
            }

            return null;
        }
    }
}
