/*
 * Maps each supported OptionalFunctionType to a six-character function code, and exposes the codes
 * as public constants so other code can compare against them directly. Lookups run both ways
 * through the base class, and since every code here is distinct, GetKey on a code returns exactly
 * one type. The parameterless constructor makes misses throw.
 */
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Convertors
{
    public sealed class FunctionTypeToFunctionCodeConverter : BaseMapConverter<OptionalFunctionType, string>
    {
        public FunctionTypeToFunctionCodeConverter()
            : this(OptionalFunctionType.PrintedDocumentGuardKit, string.Empty, true)
        {
        }

        public FunctionTypeToFunctionCodeConverter(OptionalFunctionType defaultKey, string defaultValue, bool throwExceptionIfNotFound)
            : base(defaultKey, defaultValue, throwExceptionIfNotFound)
        {
        }

        /// <summary>
        /// These are plain string constants and nothing here parses them as numbers, so a code that
        /// contains a letter is handled like the others.
        /// </summary>
        public const string DataSecurityKit        = "002012";
        public const string PrintedDocumentGuardKit= "002010";
        public const string InternetFaxKit         = "002011";
        public const string CardAuthenticationKit  = "002013";
        public const string Ug33                   = "002015";
        public const string Ug34                   = "002016";
        public const string DataSecurityKitF       = "002018";
        public const string ScanPrivateExtensionKit= "002017";
        public const string Fips1402IpSecKit       = "00201N";

        /// <summary>
        /// Adding a new type needs a constant above and one Add here; a repeated key would make
        /// construction throw.
        /// </summary>
        protected override void Init()
        {
            Map.Add(OptionalFunctionType.DataSecurityKit        , DataSecurityKit);
            Map.Add(OptionalFunctionType.PrintedDocumentGuardKit, PrintedDocumentGuardKit);
            Map.Add(OptionalFunctionType.InternetFaxKit         , InternetFaxKit);
            Map.Add(OptionalFunctionType.CardAuthenticationKit  , CardAuthenticationKit);
            Map.Add(OptionalFunctionType.Ug33                   , Ug33);
            Map.Add(OptionalFunctionType.Ug34                   , Ug34);
            Map.Add(OptionalFunctionType.DataSecurityKitF       , DataSecurityKitF);
            Map.Add(OptionalFunctionType.ScanPrivateExtensionKit, ScanPrivateExtensionKit);
            Map.Add(OptionalFunctionType.Fips1402IpSecKit       , Fips1402IpSecKit);

        }
    }
}
