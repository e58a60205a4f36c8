using System.Globalization;
using System.Reflection;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.UpdateDBLocalization.Abstract
{
    /// <summary>
    /// Refreshes the stored texts of predefined records (record id -> resource key in
    /// <see cref="LocalizationKeys"/>) when the language changes. The stored records are read and
    /// written through the data access member of the strategy: a member whose type has a method
    /// taking the record ids and returning IDictionary&lt;int, T&gt;, and a method taking the
    /// changed IDictionary&lt;int, T&gt;.
    /// </summary>
    public abstract class UpdateLocalizationScenarioStrategy<T>
    {
        /// <summary>
        /// Culture of the texts the predefined records are created with.
        /// </summary>
        protected const string EnglishCulture = "en-US";

        private readonly Lazy<ILocalizer> localizer = IoC.Instance().GetLazy<ILocalizer>();

        protected UpdateLocalizationScenarioStrategy()
        {
            LocalizationKeys = new Dictionary<int, string>();
        }

        /// <summary>
        /// Resource key by record id.
        /// </summary>
        protected Dictionary<int, string> LocalizationKeys { get; private set; }

        /// <summary>
        /// Localizer of the English texts.
        /// </summary>
        protected ILanguageLocalizer enLocalizer => localizer.Value?.Get(EnglishCulture);

        /// <summary>
        /// Runs the update: reads the records, lets <see cref="TryGetUpdatedModel"/> decide and
        /// writes the changed ones. Returns the number of changed records.
        /// </summary>
        public int Execute()
        {
            if (LocalizationKeys.Count == 0)
            {
                return 0;
            }

            var oldModels = GetModelsFromDb(LocalizationKeys.Keys.ToList()) ?? new Dictionary<int, T>();
            var newModels = new Dictionary<int, T>();
            foreach (var oldModel in oldModels)
            {
                if (LocalizationKeys.ContainsKey(oldModel.Key) && TryGetUpdatedModel(oldModel, out var newModel))
                {
                    newModels[oldModel.Key] = newModel;
                }
            }

            if (newModels.Count > 0)
            {
                UpdateModelsInDb(newModels);
            }

            return newModels.Count;
        }

        /// <summary>
        /// Decides whether a stored record gets a new text and gives it.
        /// </summary>
        protected abstract bool TryGetUpdatedModel(KeyValuePair<int, T> oldModelFromDb, out T newModel);

        /// <summary>
        /// Text of the record's resource key in the language of the localizer, or of the current
        /// thread's culture when it is null; null when the record has no key.
        /// </summary>
        protected string GetLocalizedString(int recordId, ILanguageLocalizer languageLocalizer = null)
        {
            if (!LocalizationKeys.TryGetValue(recordId, out var key))
            {
                return null;
            }

            languageLocalizer ??= localizer.Value?.Get(CultureInfo.CurrentUICulture.Name);
            return languageLocalizer?.Localize(key);
        }

        /// <summary>
        /// Reads the stored records of the ids.
        /// </summary>
        protected virtual IDictionary<int, T> GetModelsFromDb(IReadOnlyCollection<int> ids)
        {
            var (owner, method) = FindDataAccessMethod(m =>
            {
                var parameters = m.GetParameters();
                return parameters.Length == 1
                    && parameters[0].ParameterType.IsAssignableFrom(typeof(List<int>))
                    && typeof(IDictionary<int, T>).IsAssignableFrom(m.ReturnType);
            });

            return (IDictionary<int, T>)method.Invoke(owner, new object[] { ids.ToList() });
        }

        /// <summary>
        /// Writes the changed records.
        /// </summary>
        protected virtual void UpdateModelsInDb(IDictionary<int, T> models)
        {
            var (owner, method) = FindDataAccessMethod(m =>
            {
                var parameters = m.GetParameters();
                return parameters.Length == 1
                    && parameters[0].ParameterType.IsAssignableFrom(typeof(Dictionary<int, T>))
                    && parameters[0].ParameterType != typeof(object)
                    && m.ReturnType == typeof(void);
            });

            method.Invoke(owner, new object[] { new Dictionary<int, T>(models) });
        }

        /// <summary>
        /// The strategies keep their data access in a property or field of an interface type, or
        /// in a Lazy of one; the first such member whose interface has a matching method is used.
        /// </summary>
        private (object Owner, MethodInfo Method) FindDataAccessMethod(Func<MethodInfo, bool> matches)
        {
            const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = GetType(); type != null && type != typeof(UpdateLocalizationScenarioStrategy<T>); type = type.BaseType)
            {
                var members = type.GetProperties(Flags)
                    .Where(p => p.GetIndexParameters().Length == 0)
                    .Select(p => (Type: p.PropertyType, Value: (Func<object>)(() => p.GetValue(this))))
                    .Concat(type.GetFields(Flags).Select(f => (Type: f.FieldType, Value: (Func<object>)(() => f.GetValue(this)))));
                foreach (var member in members)
                {
                    var isLazy = member.Type.IsGenericType && member.Type.GetGenericTypeDefinition() == typeof(Lazy<>);
                    var interfaceType = isLazy ? member.Type.GetGenericArguments()[0] : member.Type;
                    if (!interfaceType.IsInterface)
                    {
                        continue;
                    }

                    var method = AllMethods(interfaceType).FirstOrDefault(matches);
                    if (method != null)
                    {
                        var owner = member.Value();
                        return (isLazy ? owner?.GetType().GetProperty(nameof(Lazy<object>.Value))?.GetValue(owner) : owner, method);
                    }
                }
            }

            throw new InvalidOperationException($"{GetType().Name} has no data access for the records of {typeof(T).Name}.");
        }

        private static IEnumerable<MethodInfo> AllMethods(Type interfaceType)
        {
            return interfaceType.GetMethods().Concat(interfaceType.GetInterfaces().SelectMany(i => i.GetMethods()));
        }
    }
}
