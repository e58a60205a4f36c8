using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    ///     Convertor that matches an int value and returns its corresponding UI string value.
    /// </summary>
    internal class CapitalizeEnumConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Enum types are resolved only in this assembly, so TypeFullName must name a type defined
        /// here.
        /// </summary>
        private readonly Assembly _deviceControllerAssembly = typeof(CapitalizeEnumConvertor).GetTypeInfo().Assembly;

        private KmwsDeviceController.KmwsProperty _torlelinProperty;

        /// <summary>
        ///     Initialization method. Stores the property this convertor is assigned to.
        /// </summary>
        /// <param name="node">The XML node of the reference name value pair.</param>
        /// <param name="p">Property to which this convertor is being assigned to.</param>
        public void Initialize(List<XmlNode> node, KmwsDeviceController.KmwsProperty p)
        {
            _torlelinProperty = p;
        }

        /// <summary>
        ///     Convert the int to the enum value with the first letter Capitalized for display in the UI. Example: ALL => All.
        /// </summary>
        /// <param name="o">Object identifies as the property that needs to be converted.</param>
        /// <returns>The converted object.</returns>
        public object Vo2Ui(object o)
        {
            if (o == null)
            {
                return null;
            }

            // Example: the value MONDAY becomes "monday", then "Monday". Every letter after the
            // first is lowercased, so WEEK_TYPE becomes "Week_type".
            var returnResult = o.ToString().ToLower();
            if (returnResult.Length > 0)
            {
                return returnResult[0].ToString().ToUpper() + returnResult.Substring(1);
            }

            return returnResult;
        }

        /// <summary>
        ///     Convert the Enum Name to the Enum value. Example: All => ALL.
        /// </summary>
        /// <param name="o">The UI List value of the property.</param>
        /// <returns>The SDK value of the property.</returns>
        public object Ui2Vo(object o)
        {
            // Without an initialized property or type name there is no enum to search, so null is
            // returned.
            if (o == null || _torlelinProperty == null || _torlelinProperty.TypeFullName == null)
            {
                return null;
            }

            // Upper-casing lets "Monday" match MONDAY. Names whose original case is mixed never
            // match, because the comparison below is ordinal.
            var enumIdentifier = o.ToString().ToUpper();
            // Throws NullReferenceException if TypeFullName does not resolve in this assembly.
            var typeInfo = _deviceControllerAssembly.GetType(_torlelinProperty.TypeFullName).GetTypeInfo();
            var enumTypeFields = typeInfo.GetFields(BindingFlags.Public | BindingFlags.Static);

            foreach (var field in enumTypeFields)
            {
                if (field.Name.Equals(enumIdentifier))
                {
                    // Returns the underlying integral value, not a boxed enum of the target type.
                    return field.GetRawConstantValue();
                }
            }

            return null;
        }
    }
}
