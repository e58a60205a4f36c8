/*
 * Builds, once per instance, a table from OptionalFunctionType to display text. It takes each
 * string key from a new FunctionNameToStringKeyConverter and resolves it through the
 * IResourceManager from IoC, so the container must supply one before construction. Types without a
 * string key get no entry. Misses throw, because the base is given true, and the default text is
 * String.Empty.
 */
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Convertors
{
    /// <summary> This entity class is a description of concret enitity.</summary> 
    public sealed class FunctionNameToLocalizeStringConverter : BaseMapConverter<OptionalFunctionType, string>
    {
        /// <summary>
        /// Constructor accesor
        /// </summary>
        public FunctionNameToLocalizeStringConverter()
            : base(OptionalFunctionType.PrintedDocumentGuardKit, string.Empty, true)
        {
        }

        /// <summary>
        /// Every OptionalFunctionType that FunctionNameToStringKeyConverter names gets its text.
        /// </summary>
        protected override void Init()
        {
            IResourceManager resourceManager = IoC.Instance().Get<IResourceManager>();

            FunctionNameToStringKeyConverter typeConverter = new FunctionNameToStringKeyConverter();

            foreach (OptionalFunctionType optionalFunctionType in System.Enum.GetValues(typeof(OptionalFunctionType)))
            {
                if (!typeConverter.ContainsKey(optionalFunctionType))
                {
                    continue;
                }

                StringKey stringKeyOfFunctionName = typeConverter.GetValue(optionalFunctionType);
                // The text is read once at construction and stored, so later changes in the
                // resource manager do not alter this table.
                string localizedString = resourceManager.GetString(stringKeyOfFunctionName);

                Map.Add(optionalFunctionType, localizedString);
            }
        }
    }
}
