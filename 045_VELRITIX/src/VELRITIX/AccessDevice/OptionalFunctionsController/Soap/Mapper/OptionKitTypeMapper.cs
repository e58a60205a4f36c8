/*
 * Pairs each domain optional-function kind with the matching kit enum value of the device SOAP
 * control service, so the shared mapper base can translate between the two. The constructor fills
 * the table by calling InitMapping, and nine kit kinds are listed, each with exactly one device
 * value.
 */
namespace VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper
{
    using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
    using Device = DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;

    /// <summary>
    /// OptionKitTypeをMapping定義する
    /// </summary>
    internal sealed class OptionKitTypeMapper : MapperBase<OptionalFunctionType, Device.OPTION_KIT_TYPE>
    {
        public OptionKitTypeMapper()
        {
            // The table is filled here, so lookups made right after construction find all nine
            // pairs.
            InitMapping();
        }

        /// <summary>
        /// Mappingの構成を初期化する
        /// </summary>
        protected override void InitMapping()
        {
            // Clearing first lets InitMapping run again without adding the same keys a second
            // time.
            Mapping.Clear();

            Mapping.Add(OptionalFunctionType.SecurityKit, Device.OPTION_KIT_TYPE.SECURITY_KIT);
            Mapping.Add(OptionalFunctionType.DocumentGuardKit, Device.OPTION_KIT_TYPE.DOCUMENT_GUARD_KIT);
            Mapping.Add(OptionalFunctionType.FaxIFKit, Device.OPTION_KIT_TYPE.IFAX_KIT);
            Mapping.Add(OptionalFunctionType.ICCardAuthenticationKit, Device.OPTION_KIT_TYPE.IC_CARD_AUTHENTICATOIN_KIT);
            Mapping.Add(OptionalFunctionType.ThinprintKit, Device.OPTION_KIT_TYPE.THINPRINT_KIT);
            Mapping.Add(OptionalFunctionType.PrinterEmulationKit, Device.OPTION_KIT_TYPE.PRINTER_EMULATION_KIT);
            Mapping.Add(OptionalFunctionType.SecurityKitF, Device.OPTION_KIT_TYPE.SECURITY_KIT_F);
            Mapping.Add(OptionalFunctionType.SearchablePDFKit, Device.OPTION_KIT_TYPE.SEARCHABLE_PDF_KIT);
            Mapping.Add(OptionalFunctionType.FIPS140_2_IPSECKit, Device.OPTION_KIT_TYPE.FIPS140_2_IPSEC_KIT);
        }
    }
}
