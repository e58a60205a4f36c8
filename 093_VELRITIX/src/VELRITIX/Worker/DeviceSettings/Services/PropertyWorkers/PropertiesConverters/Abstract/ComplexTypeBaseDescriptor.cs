/*
 * Adapts converters that ignore the property id to ComplexTypeBase's id-taking abstract members.
 * Subclasses implement only the one-argument GetProperty and CreateSetValue, and the overrides
 * here drop propertyId and forward the call.
 */
using VELRITIX.AccessDevice.DeviceController;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Abstract
{
    /// <summary>
    /// Base class to all descriptor complex type converters. When propertyID is not needed
    /// </summary>
    internal abstract class ComplexTypeBaseDescriptor : ComplexTypeBase
    {
        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        internal abstract string GetProperty(RequestResult result);

        /// <summary>
        /// Creates the set value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        internal abstract object CreateSetValue(object value);

        /// <summary>
        /// propertyId is discarded, so every property handled by one descriptor converts the same
        /// way.
        /// </summary>
        internal override string GetProperty(RequestResult result, int propertyId)
        {
            return GetProperty(result);
        }

        internal override object CreateSetValue(object value, int propertyId)
        {
            return CreateSetValue(value);
        }
    }
}
