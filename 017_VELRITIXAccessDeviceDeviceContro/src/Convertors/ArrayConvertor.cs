/*
 * Converts between a device value object and a positional array of its property values, in both
 * directions. Initialize reads XML nodes: a node with a property attribute appends a name to an
 * ordered list, and a node with a convertor attribute creates a nested IPropertyConvertor by class
 * name, which is then applied to every value. Vo2Ui reads the listed properties by reflection into
 * an object array, one slot per name, with null for absent values. Ui2Vo walks an enumerable by
 * the same index, builds an instance of the stored KmwsProperty type and sets each non-null item,
 * so Initialize must run first.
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
    /// An array convertor.
    /// </summary>
    internal class ArrayConvertor : IPropertyConvertor
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILogger<ArrayConvertor> _logger = Logger.Create<ArrayConvertor>();

        /// <summary>
        /// The specified property suffix.
        /// </summary>
        private const string SPECIFIED = "Specified";

        /// <summary>
        /// The convertors.
        /// </summary>
        private readonly List<string> _properties = new List<string>();

        /// <summary>
        /// The property convertor.
        /// </summary>
        private IPropertyConvertor _propertyConvertor;

        /// <summary>
        /// The kmws property.
        /// </summary>
        private KmwsProperty _kmwsProperty;

        /// <summary>
        /// Initializes convertors from the kmws xml.
        /// </summary>
        /// <param name="propertiesList">A list of Kmw xml nodes.</param>
        /// <param name="kmwsProperty"></param>
        public void Initialize(List<XmlNode> propertiesList, KmwsProperty kmwsProperty)
        {
            // Each node is handled in its own try block, so a malformed node is logged and skipped
            // while later nodes are still read.
            for (int i = 0; i < propertiesList.Count; i++)
            {
                try
                {
                    XmlNode p = propertiesList[i];
                    XmlNode convertorNode = p.Attributes.GetNamedItem("convertor");
                    if (convertorNode != null)
                    {
                        string convertor = convertorNode.Value;
                        // The convertor attribute is a bare class name resolved in this namespace.
                        // An unknown name makes Type.GetType return null, CreateInstance then
                        // throws, and the catch below logs it.
                        Type type = Type.GetType($"VELRITIX.AccessDevice.DeviceController.Convertors.{convertor}");
                        // If several nodes carry a convertor attribute, the last one created
                        // successfully replaces the earlier ones.
                        this._propertyConvertor = (IPropertyConvertor)Activator.CreateInstance(type);
                        // The nested convertor receives this node's convertor-data children and
                        // the same KmwsProperty.
                        this._propertyConvertor.Initialize(p.SelectNodesList("convertor-data"), kmwsProperty);
                    }
                    else
                    {
                        // A node without a convertor attribute is read through its property
                        // attribute. If that attribute is absent, GetNamedItem returns null,
                        // reading Value throws, and the node is skipped. The order of addition
                        // fixes the array positions that both conversions use.
                        var property = p.Attributes.GetNamedItem("property").Value;
                        this._properties.Add(property);
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError("Initialize(): Exception caught: ", e);
                }
            }

            // Stored after the loop because Ui2Vo reads its Type to create the result object.
            this._kmwsProperty = kmwsProperty;
        }

        /// <summary>
        /// Vo2Ui - property conversion.
        /// </summary>
        /// <param name="vo">Value object.</param>
        /// <returns>An array.</returns>
        public object Vo2Ui(object vo)
        {
            try
            {
                if (vo == null)
                {
                    return null;
                }

                var list = new List<object>();

                // ef. _properties = { "Status" };
                foreach (var property in this._properties)
                {
                    // ef. Property = "Status", SpecifiedProperty = "StatusSpecified"
                    var specifiedProperty = property + SPECIFIED;
                    // ef. PropertyInfo = { "Status" Status }
                    var propertyInfo = vo.GetType().GetTypeInfo().GetProperty(property);
                    // ef. SpecifiedPropertyInfo = { "StatusSpecified", bool StatusSpecified {get, set} }
                    var specifiedPropertyInfo = vo.GetType().GetTypeInfo().GetProperty(specifiedProperty);

                    // A property X with a companion XSpecified counts as absent when that flag
                    // reads false or cannot be parsed as a bool. A null is added so that later
                    // positions keep their index. Example: properties {"Status","Mode"} with
                    // StatusSpecified false and Mode 3 give [null, 3].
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

                    // A name that the value object's type lacks also yields a null slot rather
                    // than an error.
                    if (propertyInfo == null)
                    {
                        list.Add(null);
                        continue;
                    }

                    var value = propertyInfo.GetValue(vo, null);

                    // The single nested convertor, when configured, is applied alike to the value
                    // of every listed property.
                    if (this._propertyConvertor != null)
                    {
                        value = this._propertyConvertor.Vo2Ui(value);
                    }

                    list.Add(value);
                }

                return list.ToArray();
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
            try
            {
                if (ui == null)
                {
                    return null;
                }

                var enumerable = ui as IEnumerable;
                if (enumerable == null)
                {
                    return null;
                }

                // Type.GetType resolves the stored type name. The new instance keeps default
                // values for every property that is not set below.
                object returnValue = Activator.CreateInstance(Type.GetType(this._kmwsProperty.Type));
                int i = 0;
                // Item i is bound to _properties[i]. An enumerable longer than the list makes the
                // indexer throw, and the catch then returns null for the whole conversion.
                foreach (var item in enumerable)
                {
                    // ef. Property = "Status", SpecifiedProperty = "StatusSpecified" }
                    var specifiedProperty = this._properties[i] + SPECIFIED;
                    // ef. PropertyInfo = { "Status" Status }
                    var propertyInfo = returnValue.GetType().GetTypeInfo().GetProperty(this._properties[i]);
                    // ef. SpecifiedPropertyInfo = { "StatusSpecified", bool StatusSpecified {get, set} }
                    var specifiedPropertyInfo = returnValue.GetType().GetTypeInfo().GetProperty(specifiedProperty);

                    // A null item, or a name the target type lacks, leaves that property at its
                    // default and its Specified flag untouched. i still advances so that later
                    // items stay aligned. Example: ui [null, 3] with properties {"Status","Mode"}
                    // sets only Mode and ModeSpecified.
                    if (propertyInfo == null || item == null)
                    {
                        i++;
                        continue;
                    }

                    var value = item;

                    if (this._propertyConvertor != null)
                    {
                        value = this._propertyConvertor.Ui2Vo(value);
                    }

                    propertyInfo.SetValue(returnValue, value, null);

                    if (specifiedPropertyInfo != null)
                    {
                        // Setting the XSpecified companion to true makes the value count as
                        // present, which matches the check Vo2Ui performs.
                        specifiedPropertyInfo.SetValue(returnValue, true, null);
                    }

                    i++;
                }

                return returnValue;
            }
            catch (Exception e)
            {
                _logger.LogError("Ui2Vo(): Exception caught:", e);
                return null;
            }
        }
    }
}
