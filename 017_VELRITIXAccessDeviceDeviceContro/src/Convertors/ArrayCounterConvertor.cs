/*
 * Reads an ordered list of property names from XML and turns a value object into an ArrayList
 * holding those properties' values, one slot per name. A node with a convertor attribute instead
 * creates a nested IPropertyConvertor by class name, and Vo2Ui applies it to each value it reads.
 * A slot holds null where the property is missing or its Specified companion is false or
 * unreadable, so positions follow the configured order. Ui2Vo returns its input unchanged, so the
 * conversion runs in one direction only.
 */
using VELRITIX.AccessDevice.DeviceController.Extensions;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Array counter convertor.
    /// </summary>
    internal class ArrayCounterConvertor : IPropertyConvertor
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILogger<ArrayCounterConvertor> _logger = Logger.Create<ArrayCounterConvertor>();

        /// <summary>
        /// The specified property suffix.
        /// </summary>
        private const string SPECIFIED = "Specified";

        /// <summary>
        /// The properties.
        /// </summary>
        private readonly List<string> _properties = new List<string>();

        /// <summary>
        /// The property convertor.
        /// </summary>
        private IPropertyConvertor _propertyConvertor;

        /// <summary>
        /// Initializes convertors from the kmws xml.
        /// </summary>
        /// <param name="propertiesList">A list of Kmw xml nodes.</param>
        /// <param name="kmwsProperty"></param>
        public void Initialize(List<XmlNode> propertiesList, KmwsProperty kmwsProperty)
        {
            // Each node has its own try block. A node whose convertor class cannot be found, or
            // that lacks a property attribute, is logged and skipped without stopping the loop.
            for (int i = 0; i < propertiesList.Count; i++)
            {
                try
                {
                    XmlNode p = propertiesList[i];
                    XmlNode convertorNode = p.Attributes.GetNamedItem("convertor");
                    if (convertorNode != null)
                    {
                        string convertor = convertorNode.Value;
                        Type type = Type.GetType($"VELRITIX.AccessDevice.DeviceController.Convertors.{convertor}");
                        // A later node with a convertor attribute replaces any convertor created
                        // earlier.
                        this._propertyConvertor = (IPropertyConvertor)Activator.CreateInstance(type);
                        this._propertyConvertor.Initialize(p.SelectNodesList("convertor-data"), kmwsProperty);
                    }
                    else
                    {
                        var property = p.Attributes.GetNamedItem("property").Value;
                        this._properties.Add(property);
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError("Initialize(): Exception caught while initializing ArrayCounterConvertor:", e);
                }
            }
        }

        /// <summary>
        /// Vo2Ui - property conversion.
        /// </summary> 
        /// <param name="vo">Value object.</param>
        /// <returns>An array counter.</returns>
        public object Vo2Ui(object vo)
        {
            try
            {
                if (vo == null)
                {
                    return null;
                }

                // The ArrayList is returned as it is. When no exception occurs, its count equals
                // the number of configured names, because each iteration adds exactly one entry.
                var list = new ArrayList();

                // ef. _properties = { "Office" };
                foreach (var property in this._properties)
                {
                    // ef. Property = "Office", SpecifiedProperty = "OfficeSpecified"
                    var specifiedProperty = property + SPECIFIED;

                    // ef. PropertyInfo = { Office Office }
                    var propertyInfo = vo.GetType().GetTypeInfo().GetProperty(property);
                    // ef. SpecifiedPropertyInfo = { bool OfficeSpecified {get;set;}  }
                    var specifiedPropertyInfo = vo.GetType().GetTypeInfo().GetProperty(specifiedProperty);

                    // An XSpecified flag that reads false, or whose value cannot be parsed as a
                    // bool, puts null in this slot. Example: properties {"Office"} with
                    // OfficeSpecified false give a one-item list holding null.
                    if (specifiedPropertyInfo != null)
                    {
                        try
                        {
                            bool returnedValue = bool.Parse(specifiedPropertyInfo.GetValue(vo, null).ToString());
                            if (false == returnedValue)
                            {
                                list.Add(null);
                                continue;
                            }
                        }
                        catch
                        {
                            list.Add(null);
                            continue;
                        }
                    }

                    // A missing property also gives null, which keeps the list aligned with
                    // _properties.
                    if (propertyInfo == null)
                    {
                        list.Add(null);
                        continue;
                    }

                    var value = propertyInfo.GetValue(vo, null);

                    // The nested convertor, when present, transforms each value before it is
                    // added.
                    if (this._propertyConvertor != null)
                    {
                        value = this._propertyConvertor.Vo2Ui(value);
                    }

                    list.Add(value);
                }

                return list;
            }
            catch (Exception e)
            {
                _logger.LogError("Vo2Ui(): Exception caught:", e);
                return null;
            }
        }

        /// <summary>
        /// Ui2Vo - property conversion.
        /// </summary>
        /// <param name="ui">User interface.</param>
        /// <returns>An object.</returns>
        public object Ui2Vo(object ui)
        {
            // There is no reverse mapping: the UI value is passed back unchanged.
            return ui;
        }
    }
}
