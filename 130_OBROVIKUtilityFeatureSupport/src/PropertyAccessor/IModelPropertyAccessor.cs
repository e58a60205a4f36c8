using System.Reflection;

namespace OBROVIK.Utility.FeatureSupport.PropertyAccessor
{
    /// <summary>
    /// Reads one value of type <see cref="ExtractedPropertyType"/> out of a request model of type
    /// <see cref="ExpectedModelType"/>, so an access attribute can decide on it.
    /// </summary>
    public interface IModelPropertyAccessor
    {
        Type ExtractedPropertyType { get; }

        Type ExpectedModelType { get; }

        /// <summary>
        /// Unless an accessor reads the value itself, the model's public property of the extracted
        /// type is read; of several, the one named "Schedule" is preferred. Null when there is
        /// none or the model is null.
        /// </summary>
        object ExtractPropertyValue(object theModelObject)
        {
            if (theModelObject == null)
            {
                return null;
            }

            var property = theModelObject.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0
                    && (p.PropertyType == ExtractedPropertyType || Nullable.GetUnderlyingType(p.PropertyType) == ExtractedPropertyType))
                .OrderBy(p => p.Name == "Schedule" ? 0 : 1)
                .FirstOrDefault();

            return property?.GetValue(theModelObject);
        }
    }
}
