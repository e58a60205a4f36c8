using System.Reflection;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.Common
{
    /// <summary>
    /// Finds the enumeration value of a text written on export: the localized text of the
    /// value's LocalizationKey (in any language), its name or its number.
    /// </summary>
    public class EnumerationLocalizer
    {
        private readonly Lazy<IReadOnlyCollection<ILanguageLocalizer>> localizers =
            new Lazy<IReadOnlyCollection<ILanguageLocalizer>>(() => IoC.Instance().Get<ILocalizer>()?.GetAllLocalizers() ?? Array.Empty<ILanguageLocalizer>());

        /// <summary>
        /// Value of the text; the default value when no value matches.
        /// </summary>
        public T GetEnumerationValue<T>(string text)
            where T : struct, Enum
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return default;
            }

            var value = text.Trim();
            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var key = GetLocalizationKey(field);
                if (key != null && localizers.Value.Any(l => string.Equals(l.Localize(key), value, StringComparison.OrdinalIgnoreCase)))
                {
                    return (T)field.GetValue(null);
                }
            }

            if (Enum.TryParse<T>(value, true, out var parsed) && (Enum.IsDefined(typeof(T), parsed) || !int.TryParse(value, out _)))
            {
                return parsed;
            }

            return int.TryParse(value, out var number) && Enum.IsDefined(typeof(T), number) ? (T)Enum.ToObject(typeof(T), number) : default;
        }

        private static string GetLocalizationKey(FieldInfo field)
        {
            var attribute = field.CustomAttributes.FirstOrDefault(a => a.AttributeType.Name == "LocalizationKeyAttribute");
            if (attribute == null || attribute.ConstructorArguments.Count == 0)
            {
                return null;
            }

            return attribute.ConstructorArguments[0].Value as string;
        }
    }
}
