/*
 * Adds up several integer properties of one device response object, read by reflection. Initialize
 * must run first to collect the property names, one from each node's "property" attribute, with
 * duplicates kept. Vo2Ui sums the values of those names, and Ui2Vo passes values through.
 */
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using System;
using System.Reflection;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    class SumConvertor : IPropertyConvertor
    {
        private const string SpecifiedPropSuffix = "Specified";
        private List<string> _propertiesToSum = new List<string>();

        public void Initialize(List<XmlNode> nodeList, KmwsProperty property)
        {
            for (int i = 0; i < nodeList.Count; i++)
            {
                try
                {
                    var propertyText = nodeList[i].Attributes.GetNamedItem("property").Value;
                    // Names are not deduplicated, so a name listed twice is counted twice in the
                    // sum.
                    _propertiesToSum.Add(propertyText);
                }
                catch (Exception e)
                {
                    SLogger.LogError("Initialize(): Exception caught while initializing SumConvertor:", e);
                }
            }
        }

        public object Vo2Ui(object vo)
        {
            if (vo == null)
                return null;

            int result = 0;
            foreach (string propName in _propertiesToSum)
            {
                try
                {
                    var propertySpecified = propName + SpecifiedPropSuffix;

                    var typeInfo = vo.GetType().GetTypeInfo();
                    var type = typeInfo.GetProperty(propName);

                    var typeInfoSpecified = vo.GetType().GetTypeInfo();
                    var typeSpecified = typeInfoSpecified.GetProperty(propertySpecified);

                    // A property with a Specified companion counts only when that companion is
                    // true; a property without one is always read.
                    bool hasSpecified = true;
                    if (typeSpecified != null)
                    {
                        hasSpecified = bool.Parse(typeSpecified.GetValue(vo, null).ToString());
                    }

                    if (hasSpecified)
                    {
                        object value = type.GetValue(vo, null);
                        // Example: with names A and B, A = 10 and B unspecified give 10. A missing
                        // property, a null value or text that is not an int is skipped by the
                        // empty catch, so the result is 0 when nothing could be read, never an
                        // error.
                        result = result + int.Parse(value.ToString());
                    }
                }
                catch
                {
                }
            }
            return result;
        }

        public object Ui2Vo(object ui)
        {
            return ui;
        }

        private static readonly ILogger<SumConvertor> SLogger = Logger.Create<SumConvertor>();
    }
}
