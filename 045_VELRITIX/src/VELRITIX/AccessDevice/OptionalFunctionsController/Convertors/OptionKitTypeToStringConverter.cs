/*
 * Maps option-kit enum values to their display names by filling the dictionary-style Map inherited
 * from BaseMapConverter in the Init override; the public constants let other code compare against
 * the same strings. Both constructors only forward a default key, a default value and a throw flag
 * to the base class, which decides how lookups use them.
 */
namespace VELRITIX.AccessDevice.OptionalFunctionsController.Convertors
{
    using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

    public sealed class OptionKitTypeToStringConverter : BaseMapConverter<OptionalFunctionType, string>
    {
        public const string DataSecurityKit = "Data Security Kit";
        public const string PrintedDocumentGuardKit = "Printed Document Guard Kit";
        public const string InternetFaxKit = "Internet FAX Kit";
        public const string CardAuthenticationKit = "Card Authentication Kit";
        public const string Ug33 = "UG-33";
        public const string Ug34 = "UG-34";
        public const string DataSecurityKitF = "Data Security Kit (F)";
        /// <summary>
        /// The text is "Scan Extension Kit" even though the constant and enum member carry the word
        /// Private.
        /// </summary>
        public const string ScanPrivateExtensionKit = "Scan Extension Kit";
        public const string DataSecurityKit10 = "Data Security Kit 10";

        /// <summary>
        /// Chooses PrintedDocumentGuardKit and an empty string as defaults and turns the throw flag
        /// on.
        /// </summary>
        public OptionKitTypeToStringConverter() : this(OptionalFunctionType.PrintedDocumentGuardKit, string.Empty, true)
        {
        }

        public OptionKitTypeToStringConverter(OptionalFunctionType defaultKey, string defaultValue, bool throwExceptionIfNotFound) : base(
            defaultKey, defaultValue, throwExceptionIfNotFound)
        {
        }

        /// <summary>
        /// Adds nine pairs, one for each constant above; an enum value left out of this list has no
        /// string in Map.
        /// </summary>
        protected override void Init()
        {
            Map.Add(OptionalFunctionType.DataSecurityKit, DataSecurityKit);
            Map.Add(OptionalFunctionType.PrintedDocumentGuardKit, PrintedDocumentGuardKit);
            Map.Add(OptionalFunctionType.InternetFaxKit, InternetFaxKit);
            Map.Add(OptionalFunctionType.CardAuthenticationKit, CardAuthenticationKit);
            Map.Add(OptionalFunctionType.Ug33, Ug33);
            Map.Add(OptionalFunctionType.Ug34, Ug34);
            Map.Add(OptionalFunctionType.DataSecurityKitF, DataSecurityKitF);
            Map.Add(OptionalFunctionType.ScanPrivateExtensionKit, ScanPrivateExtensionKit);
            Map.Add(OptionalFunctionType.DataSecurityKit10, DataSecurityKit10);
        }
    }
}
