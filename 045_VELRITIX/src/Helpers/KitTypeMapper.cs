/*
 * Translates the domain kit type into the SOAP kit type one to one, so lookups in both directions
 * are unambiguous. Its keys cover every target value of KitNameMapper, so a name resolved there
 * can be passed straight here.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper;
using OptionalFunctionDM = VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace Helpers
{
    internal sealed class KitTypeMapper : MapperBase<OptionalFunctionDM.OptionalFunctionType, OPTION_KIT_TYPE>
    {
        public KitTypeMapper()
        {
            InitMapping();
        }

        protected override void InitMapping()
        {
            // Each SOAP value appears once. A second key for an existing SOAP value would make
            // ToDataObject return whichever key is enumerated first.
            Mapping.Clear();
            Mapping.Add(OptionalFunctionDM.OptionalFunctionType.SECURITY_KIT, OPTION_KIT_TYPE.Security);
            Mapping.Add(OptionalFunctionDM.OptionalFunctionType.DOCUMENT_GUARD_KIT, OPTION_KIT_TYPE.DocumentGuard);
            Mapping.Add(OptionalFunctionDM.OptionalFunctionType.IFAX_KIT, OPTION_KIT_TYPE.Ifax);
            Mapping.Add(OptionalFunctionDM.OptionalFunctionType.IC_CARD_AUTHENTICATION_KIT, OPTION_KIT_TYPE.IcCardAuthentication);
            Mapping.Add(OptionalFunctionDM.OptionalFunctionType.THINPRINT_KIT, OPTION_KIT_TYPE.ThinPrint);
            Mapping.Add(OptionalFunctionDM.OptionalFunctionType.PRINTER_EMULATION_KIT, OPTION_KIT_TYPE.PrinterEmulation);
            Mapping.Add(OptionalFunctionDM.OptionalFunctionType.SECURITY_KIT_F, OPTION_KIT_TYPE.SecurityF);
            Mapping.Add(OptionalFunctionDM.OptionalFunctionType.SEARCHABLE_PDF_KIT, OPTION_KIT_TYPE.SearchablePdf);
            Mapping.Add(OptionalFunctionDM.OptionalFunctionType.FIPS140_2_IPSEC_KIT, OPTION_KIT_TYPE.Fips1402Ipsec);
        }
    }
}
