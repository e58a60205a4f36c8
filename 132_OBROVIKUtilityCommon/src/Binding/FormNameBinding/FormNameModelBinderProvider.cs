/*
 * Chooses FormNameModelBinder only for form-bound parameters whose type is a concrete,
 * non-collection class with a parameterless constructor and at least one property renamed by
 * [DataMember(Name)]. Returning null for every other case lets the next provider in the list bind
 * the parameter, so ordinary form models keep the default binding.
 */
using System.Reflection;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace OBROVIK.Utility.Common.Binding.FormNameBinding
{
    /// <summary>
    /// Binds models sent as form fields by the names their properties carry in
    /// [DataMember(Name = ...)], the same names they have when sent as JSON.
    /// </summary>
    public class FormNameModelBinderProvider : IModelBinderProvider
    {
        /// <inheritdoc/>
        public IModelBinder GetBinder(ModelBinderProviderContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            var source = context.BindingInfo?.BindingSource;
            // Only form and form-file sources qualify; body, query or route parameters are left to
            // other binders.
            if (source == null || (!source.CanAcceptDataFrom(BindingSource.Form) && !source.CanAcceptDataFrom(BindingSource.FormFile)))
            {
                return null;
            }

            var metadata = context.Metadata;
            // These checks mirror what the binder needs: a concrete type it can create with
            // Activator.CreateInstance and properties to set.
            if (!metadata.IsComplexType || metadata.IsCollectionType || metadata.ModelType.IsAbstract || metadata.ModelType.GetConstructor(Type.EmptyTypes) == null)
            {
                return null;
            }

            // A type without any DataMember name has form names equal to its property names, which
            // the default binder already handles.
            var hasDataMemberNames = metadata.ModelType
                .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Any(p => !string.IsNullOrEmpty(p.GetCustomAttribute<DataMemberAttribute>()?.Name));

            return hasDataMemberNames ? new FormNameModelBinder() : null;
        }
    }
}
