/*
 * Produces one integer by adding nested counter values read by reflection from a device response
 * object. Initialize must run first: it reads each node's "property" attribute in "Outer.Inner"
 * form and records Outer as a key with Inner as its value. Vo2Ui then, for each key, reads the
 * outer property from the response and the inner property from that, parses it as int and adds it.
 * It returns an ErrorResult when no pair could be read. The reverse direction passes values
 * through.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    class SumColorCoverageCounterConverter : IPropertyConvertor
    {
        private const string SpecifiedPropSuffix = "Specified";

        /// <summary>
        ///     Holds all the names of the properties that should be added to compose the sum
        /// </summary>
        private Dictionary<string, string> _propertiesToSum = new Dictionary<string, string>();

        /// <summary>
        ///     We are creating the UI value by converting other VO values, so we need to declare the required VO properties at the Initialize phase
        ///     that should happen even before the GetData from the device (that gets a VO).
        /// </summary>
        /// <param name="nodeList"></param>
        /// <param name="property"></param>
        public void Initialize(List<XmlNode> nodeList, KmwsProperty property)
        {
            // Each node is handled on its own, so a node without a "property" attribute is logged
            // and skipped while the others are still registered.
            for (int i = 0; i < nodeList.Count; i++)
            {
                try
                {
                    var splittedProperty = nodeList[i].Attributes.GetNamedItem("property").Value
                        .Split(new[] {'.'});

                    ProcessProperty(splittedProperty);
                }
                catch (Exception e)
                {
                    SLogger.LogError(e, "Exception caught trying to Initialize.");
                }
            }
        }

        public object Vo2Ui(object vo)
        {
            if (vo == null)
                return null;

            int result = 0;
            // Lets a real sum of 0 be told apart from having read nothing at all.
            bool atLeastOnePropertyWasRead = false;
            foreach (KeyValuePair<string, string> propertyPair in _propertiesToSum)
            {
                try
                {
                    var mainPropertyValue = GetPropValue(vo, propertyPair.Key);
                    if (mainPropertyValue != null)
                    {
                        // If the outer value is present but the inner one is missing or
                        // unspecified, GetPropValue returns null, ToString throws, and the catch
                        // logs it without setting the flag. Example: with pairs A.X and B.Y, X =
                        // 120 and Y = 35 give 155.
                        var subPropertyValue = GetPropValue(mainPropertyValue, propertyPair.Value);
                        result += int.Parse(subPropertyValue.ToString());

                        atLeastOnePropertyWasRead = true;
                    }
                }
                catch (Exception e)
                {
                    SLogger.LogError(e, "Vo2Ui: Exception caught for {value}", vo);
                }
            }

            // Reached when every pair was missing or failed, and also when Initialize registered
            // no pairs.
            if (!atLeastOnePropertyWasRead)
            {
                SLogger.LogDebug("Vo2Ui: No value was found: " + vo);
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return result;
        }

        public object Ui2Vo(object ui)
        {
            return ui;
        }

        private void ProcessProperty(string[] splittedProperty)
        {
            // Only exactly two non-empty parts are kept; "Counter" or "A.B.C" are dropped
            // silently. With "A.X" followed by "A.Y", only A.X is summed.
            if (splittedProperty.Length == 2
                && !string.IsNullOrEmpty(splittedProperty[0])
                && !string.IsNullOrEmpty(splittedProperty[1]))
            {
                //to avoid any duplication we ignore the value if it was alread in the dictionary
                if (!_propertiesToSum.ContainsKey(splittedProperty[0]))
                {
                    _propertiesToSum.Add(splittedProperty[0], splittedProperty[1]);
                }
            }
        }

        private object GetPropValue(object source, string name)
        {
            try
            {
                var typeInfo = source.GetType().GetTypeInfo();
                var type = typeInfo.GetProperty(name);

                // When the type has a companion bool named with the Specified suffix, its value
                // decides whether this property counts; without one the value is always read.
                // Example: name "Total" checks "TotalSpecified".
                var propertySpecified = name + SpecifiedPropSuffix;

                var typeInfoSpecified = source.GetType().GetTypeInfo();
                var typeSpecified = typeInfoSpecified.GetProperty(propertySpecified);

                bool hasSpecified = true;
                if (typeSpecified != null)
                {
                    hasSpecified = bool.Parse(typeSpecified.GetValue(source, null).ToString());
                }

                // A missing property leaves type null, so GetValue throws and the catch returns
                // null, the same result as an unspecified value.
                if (hasSpecified)
                {
                    return type.GetValue(source, null);
                }
            }
            catch
            {
                return null;
            }

            return null;
        }

        private static readonly ILogger<SumColorCoverageCounterConverter> SLogger = Logger.Create<SumColorCoverageCounterConverter>();
    }
}
