using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.FeatureSupport.PropertyAccessor;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract
{
    /// <summary>
    /// A function filter that decides on a value read from the action's request model by an
    /// <see cref="IModelPropertyAccessor"/>.
    /// </summary>
    public abstract class ValueDependentFunctionAccessAttribute : FunctionAccessAttribute
    {
        private readonly IModelPropertyAccessor _accessor;

        /// <summary>
        /// The type of value this filter decides on; the accessor must extract this type.
        /// </summary>
        protected abstract Type ExpectedPropertyType { get; }

        protected ValueDependentFunctionAccessAttribute(Type propertyAccessorType)
        {
            if (propertyAccessorType == null)
            {
                throw new ArgumentNullException(nameof(propertyAccessorType));
            }

            if (!typeof(IModelPropertyAccessor).IsAssignableFrom(propertyAccessorType))
            {
                throw new ArgumentException($"{propertyAccessorType.FullName} does not implement {nameof(IModelPropertyAccessor)}", nameof(propertyAccessorType));
            }

            _accessor = (IModelPropertyAccessor)Activator.CreateInstance(propertyAccessorType);
        }

        /// <summary>
        /// Reads the value from the first action argument of the accessor's model type. Returns
        /// the default of T when no such argument was bound or the value is null.
        /// </summary>
        protected T ExtractPropertyValue<T>(ActionExecutingContext context)
        {
            if (_accessor.ExtractedPropertyType != ExpectedPropertyType)
            {
                throw new InvalidOperationException($"{_accessor.GetType().FullName} extracts {_accessor.ExtractedPropertyType.FullName}, but {GetType().Name} expects {ExpectedPropertyType.FullName}");
            }

            var model = context.ActionArguments.Values
                .FirstOrDefault(argument => argument != null && _accessor.ExpectedModelType.IsInstanceOfType(argument));

            if (model == null)
            {
                return default;
            }

            var value = _accessor.ExtractPropertyValue(model);

            return value is T typed ? typed : default;
        }
    }
}
