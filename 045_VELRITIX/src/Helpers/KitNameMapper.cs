/*
 * Translates kit name strings into OptionalFunctionType values, and the constructor fills the
 * table through InitMapping. Two pairs of spellings share one target, so ToSoapData accepts either
 * spelling. The inherited reverse lookup returns whichever matching key the dictionary enumerates
 * first.
 */
using VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper;
using OptionalFunctionDM = VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace Helpers
{
    internal sealed class KitNameMapper : MapperBase<string, OptionalFunctionDM.OptionalFunctionType>
    {
        public KitNameMapper()
        {
            // MapperBase never calls InitMapping itself, so without this call every lookup would
            // fail on an empty table.
            InitMapping();
        }

        protected override void InitMapping()
        {
            // Clearing first lets InitMapping run again without Dictionary.Add throwing on keys
            // that are already present.
            Mapping.Clear();
            Mapping.Add("SECURITY_KIT", OptionalFunctionDM.OptionalFunctionType.SECURITY_KIT);
            Mapping.Add("DOCUMENT_GUARD_KIT", OptionalFunctionDM.OptionalFunctionType.DOCUMENT_GUARD_KIT);
            Mapping.Add("IFAX_KIT", OptionalFunctionDM.OptionalFunctionType.IFAX_KIT);
            Mapping.Add("PRINTER_EMULATION_KIT", OptionalFunctionDM.OptionalFunctionType.PRINTER_EMULATION_KIT);
            Mapping.Add("SECURITY_KIT_F", OptionalFunctionDM.OptionalFunctionType.SECURITY_KIT_F);
            Mapping.Add("SEARCHABLE_PDF_KIT", OptionalFunctionDM.OptionalFunctionType.SEARCHABLE_PDF_KIT);
            Mapping.Add("FIPS140_2_IPSEC_KIT", OptionalFunctionDM.OptionalFunctionType.FIPS140_2_IPSEC_KIT);

            // IC Card Authentication Kit is misspelled...
            Mapping.Add("IC_CARD_AUTHENTICATION_KIT", OptionalFunctionDM.OptionalFunctionType.IC_CARD_AUTHENTICATION_KIT);
            Mapping.Add("IC_CARD_AUTHENTICATOIN_KIT", OptionalFunctionDM.OptionalFunctionType.IC_CARD_AUTHENTICATION_KIT);

            Mapping.Add("THINPRINT_KIT", OptionalFunctionDM.OptionalFunctionType.THINPRINT_KIT);
            Mapping.Add("THIN_PRINT_KIT", OptionalFunctionDM.OptionalFunctionType.THINPRINT_KIT);
        }
    }
}
