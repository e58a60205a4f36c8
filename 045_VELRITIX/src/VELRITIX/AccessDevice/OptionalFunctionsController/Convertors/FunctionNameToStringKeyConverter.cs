/*
 * Fixes the table from each supported OptionalFunctionType to the StringKey that names it;
 * FunctionNameToLocalizeStringConverter reads this table to decide which types get display text.
 * The parameterless constructor makes misses throw, while the other constructor lets the caller
 * set the defaults and choose what a miss does.
 */
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Convertors
{
    public sealed class FunctionNameToStringKeyConverter : BaseMapConverter<OptionalFunctionType, StringKey>
    {
        public FunctionNameToStringKeyConverter()
            : this(OptionalFunctionType.PrintedDocumentGuardKit, StringKey.OptionalFunction_PrintedDocumentGuardKit, true)
        {
        }

        public FunctionNameToStringKeyConverter(OptionalFunctionType defaultKey, StringKey defaultValue, bool throwExceptionIfNotFound)
            : base(defaultKey, defaultValue, throwExceptionIfNotFound)
        {
        }

        protected override void Init()
        {
            IResourceManager resourceManager = IoC.Instance().Get<IResourceManager>();

            // Nine entries are listed here. A type missing from this list has no name key:
            // GetValue throws for it under the parameterless constructor, and the localized
            // converter skips it. Each type and each key appears once, so GetKey finds a single
            // match.
            Map.Add(OptionalFunctionType.DataSecurityKit         , StringKey.FunctionName_DataSecurityKit);
            Map.Add(OptionalFunctionType.PrintedDocumentGuardKit , StringKey.FunctionName_PrintedDocumentGuardKit);
            Map.Add(OptionalFunctionType.InternetFaxKit          , StringKey.FunctionName_InternetFax);
            Map.Add(OptionalFunctionType.CardAuthenticationKit   , StringKey.FunctionName_CardAuthenticationKit);
            Map.Add(OptionalFunctionType.Ug33                    , StringKey.FunctionName_Ug33);
            Map.Add(OptionalFunctionType.Ug34                    , StringKey.FunctionName_Ug34);
            Map.Add(OptionalFunctionType.DataSecurityKitF        , StringKey.FunctionName_DataSecurityKitF);
            Map.Add(OptionalFunctionType.ScanPrivateExtensionKit , StringKey.FunctionName_ScanPrivateExtensionKit);
            Map.Add(OptionalFunctionType.Fips1402IpSecKit, StringKey.FunctionName_Fips1402IpSecKit);

        }
    }
}
