/*
 * Maps kit names received as text onto the domain optional-function kinds, and the constructor
 * fills the table through InitMapping. Two kinds accept more than one spelling of their name, so
 * several string keys can lead to the same value.
 */
namespace VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper
{
    using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

    /// <summary>
    /// OptionKitTypeをMapping定義する
    /// </summary>
    internal sealed class OptionKitTypeStringMapper : MapperBase<string, OptionalFunctionType>
    {
        public OptionKitTypeStringMapper()
        {
            InitMapping();
        }

        /// <summary>
        /// Mappingの構成を初期化する
        /// </summary>
        protected override void InitMapping()
        {
            // Emptying the table first keeps a repeated InitMapping call from adding the same keys
            // twice.
            Mapping.Clear();

            Mapping.Add("SECURITY_KIT", OptionalFunctionType.SecurityKit);
            Mapping.Add("DOCUMENT_GUARD_KIT", OptionalFunctionType.DocumentGuardKit);
            Mapping.Add("IFAX_KIT", OptionalFunctionType.FaxIFKit);
            Mapping.Add("PRINTER_EMULATION_KIT", OptionalFunctionType.PrinterEmulationKit);
            Mapping.Add("SECURITY_KIT_F", OptionalFunctionType.SecurityKitF);
            Mapping.Add("SEARCHABLE_PDF_KIT", OptionalFunctionType.SearchablePDFKit);
            Mapping.Add("FIPS140_2_IPSEC_KIT", OptionalFunctionType.FIPS140_2_IPSECKit);

            // Both spellings resolve to the IC card kit, so either form of the name is accepted.
            Mapping.Add("IC_CARD_AUTHENTICATION_KIT", OptionalFunctionType.ICCardAuthenticationKit);
            Mapping.Add("IC_CARD_AUTHENTICATOIN_KIT", OptionalFunctionType.ICCardAuthenticationKit);

            // THINPRINT_KIT and THIN_PRINT_KIT both resolve to the Thinprint kit.
            Mapping.Add("THINPRINT_KIT", OptionalFunctionType.ThinprintKit);
            Mapping.Add("THIN_PRINT_KIT", OptionalFunctionType.ThinprintKit);
        }
    }
}
