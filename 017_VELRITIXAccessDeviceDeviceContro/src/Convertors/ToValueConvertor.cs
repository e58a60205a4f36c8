/*
 * Unwraps and rebuilds device value wrappers that expose a Value property, with an optional
 * ValueSpecified flag, by reflection. Initialize must be called with the property description
 * before Ui2Vo, because the wrapper type to create comes from its DataType().
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    class ToValueConvertor : IPropertyConvertor
    {
        private const string Specified = "ValueSpecified";
        private const string Value = "Value";
        private static readonly ILogger<ToValueConvertor> SLogger = Logger.Create<ToValueConvertor>();
        private KmwsProperty _property;

        public void Initialize(List<XmlNode> nodeList, KmwsProperty property)
        {
            this._property = property;
        }

        public object Vo2Ui(object vo)
        {
            try
            {
                if (vo == null)
                {
                    return null;
                }
                var typeInfo = vo.GetType().GetTypeInfo();
                var type = typeInfo.GetProperty(Value);

                var typeInfoSpecified = vo.GetType().GetTypeInfo();
                var typeSpecified = typeInfoSpecified.GetProperty(Specified);


                // An object without a Value property returns null, and so does one whose
                // ValueSpecified is false, so unset values read as null.
                if (type == null)
                {
                    return null;
                }
                if (typeSpecified != null && !bool.Parse(typeSpecified.GetValue(vo, null).ToString()))
                {
                    return null;
                }
                else
                {
                    // A specified but null Value becomes an empty string, so the UI gets "" rather
                    // than null in that case.
                    return (type.GetValue(vo, null) ?? "");
                }

            }
            catch (Exception ex)
            {
                SLogger.LogError("Vo2Ui(): Exception caught:", ex);
                return null;
            }
        }

        public object Ui2Vo(object ui)
        {
            try
            {
                if (ui == null)
                {
                    return null;
                }
                // If Type.GetType cannot resolve the name it returns null,
                // Activator.CreateInstance throws, and the catch returns null. The type also needs
                // a public parameterless constructor.
                var dest = Activator.CreateInstance(Type.GetType(_property.DataType()));

                var typeInfo = dest.GetType().GetTypeInfo();
                var type = typeInfo.GetProperty(Value);

                var typeInfoSpecified = dest.GetType().GetTypeInfo();
                var typeSpecified = typeInfoSpecified.GetProperty(Specified);


                if (type == null)
                {
                    return null;
                }
                // The flag is set to true so the wrapper is marked as carrying a value, matching
                // how Vo2Ui reads it back. A ui whose type does not fit Value makes SetValue
                // throw, and null is returned.
                if (typeSpecified != null)
                {
                    typeSpecified.SetValue(dest, true, null);
                }

                type.SetValue(dest, ui, null);

                return dest;
            }
            catch (Exception ex)
            {
                SLogger.LogError("Ui2Vo(): Exception caught:", ex);
                return null;
            }
        }
    }
}
