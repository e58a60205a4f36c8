/*
 * Maps property ids to grid converters and uses them to turn a grid setting into a dictionary of
 * values. The map starts empty, and any id not in it yields null.
 */
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.GridsConvertors;
using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters
{
    internal static class GridSettersSelector
    {
        private static Dictionary<int, ComplexTypeBase> _gridsConverters;
        static GridSettersSelector()
        {
            _gridsConverters = [];
        }

        internal static Dictionary<int, object>? CreatePropertyGridValue(KeyValuePair<int, object> valueSetting)
        {
            if (_gridsConverters.ContainsKey(valueSetting.Key))
            {
                // The converter's result is cast to Dictionary<int, object>, so any other non-null
                // result type throws InvalidCastException.
                return (Dictionary<int, object>)_gridsConverters[valueSetting.Key].CreateSetValue(valueSetting.Value, valueSetting.Key);
            }

            return null ;
        }
    }
}
