/*
 * Binds a form post to a model by creating it and setting each public writable property from the
 * form field or file that carries the property's form name. Each field is looked up with the model
 * name as a prefix and then without it. Conversion errors on one property become model state
 * errors, and the other properties are still bound.
 */
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Newtonsoft.Json;

namespace OBROVIK.Utility.Common.Binding.FormNameBinding
{
    /// <summary>
    /// Fills a model from form fields and files named as in [FromForm(Name)], [DataMember(Name)]
    /// or, without these, as the property. Simple values are converted from their text, other
    /// values are read as JSON.
    /// </summary>
    internal sealed class FormNameModelBinder : IModelBinder
    {
        public async Task BindModelAsync(ModelBindingContext bindingContext)
        {
            var request = bindingContext.HttpContext.Request;
            // Requests that are not forms fail binding, which leaves the model unset.
            if (!request.HasFormContentType)
            {
                bindingContext.Result = ModelBindingResult.Failed();
                return;
            }

            var form = await request.ReadFormAsync(bindingContext.HttpContext.RequestAborted).ConfigureAwait(false);
            var modelType = bindingContext.ModelType;
            // A public parameterless constructor is needed; FormNameModelBinderProvider only hands
            // out this binder for such types.
            var model = Activator.CreateInstance(modelType);

            foreach (var property in modelType.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                var name = GetFieldName(property);
                // For example, model name "request" and field name "device_id" give
                // "request.device_id"; without a model name the key is just "device_id".
                var key = string.IsNullOrEmpty(bindingContext.ModelName) ? name : $"{bindingContext.ModelName}.{name}";
                try
                {
                    // A property with no matching field keeps the value its constructor gave it.
                    if (TryGetValue(form, property.PropertyType, key, name, out var value))
                    {
                        property.SetValue(model, value);
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is JsonException || ex is ArgumentException || ex is NotSupportedException || ex is InvalidCastException)
                {
                    // Only conversion-type exceptions are caught here; the model is still reported
                    // as bound, and the invalid property keeps its default.
                    bindingContext.ModelState.TryAddModelError(key, $"The value of '{name}' is not valid.");
                }
            }

            bindingContext.Result = ModelBindingResult.Success(model);
        }

        private static string GetFieldName(PropertyInfo property)
        {
            var fromForm = property.GetCustomAttribute<FromFormAttribute>()?.Name;
            if (!string.IsNullOrEmpty(fromForm))
            {
                return fromForm;
            }

            var dataMember = property.GetCustomAttribute<DataMemberAttribute>()?.Name;
            return string.IsNullOrEmpty(dataMember) ? property.Name : dataMember;
        }

        private static bool TryGetValue(IFormCollection form, Type type, string key, string name, out object value)
        {
            value = null;
            if (typeof(IFormFile).IsAssignableFrom(type))
            {
                value = form.Files.GetFile(key) ?? form.Files.GetFile(name);
                return value != null;
            }

            if (typeof(IEnumerable<IFormFile>).IsAssignableFrom(type))
            {
                var files = form.Files.GetFiles(key);
                if (files.Count == 0)
                {
                    files = form.Files.GetFiles(name);
                }

                // An empty list is built but not set, because the method returns false when there
                // are no files.
                value = files.ToList();
                return files.Count > 0;
            }

            if (!form.TryGetValue(key, out var values) && !form.TryGetValue(name, out values))
            {
                return false;
            }

            // A field sent several times is joined by StringValues with commas, such as "a,b".
            var text = values.ToString();
            var target = Nullable.GetUnderlyingType(type) ?? type;
            // For empty text, string properties get "", reference and Nullable types get null, and
            // plain value types are left alone: an int stays 0, an int? becomes null.
            if (string.IsNullOrEmpty(text))
            {
                value = target == typeof(string) ? text : null;
                return target == typeof(string) || !type.IsValueType || Nullable.GetUnderlyingType(type) != null;
            }

            if (target.IsEnum)
            {
                // The match ignores case and also accepts a number, so "warning" and "1" both
                // parse.
                value = Enum.Parse(target, text, true);
                return true;
            }

            var converter = TypeDescriptor.GetConverter(target);
            // && binds tighter than ||, so strings always take this branch, while other types need
            // a primitive, decimal, DateTime or Guid target whose converter reads text.
            if (target == typeof(string) || (target.IsPrimitive || target == typeof(decimal) || target == typeof(DateTime) || target == typeof(Guid)) && converter.CanConvertFrom(typeof(string)))
            {
                // Invariant culture means "1.5" reads as one and a half whatever the server
                // culture.
                value = target == typeof(string) ? text : converter.ConvertFromInvariantString(text);
                return true;
            }

            // Anything else, such as a list or nested object, is expected as JSON text in the
            // field.
            value = JsonConvert.DeserializeObject(text, type);
            return true;
        }
    }
}
