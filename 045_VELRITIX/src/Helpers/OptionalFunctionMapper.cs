/*
 * Converts a whole kit record between the domain OptionalFunction and the SOAP
 * OPTION_KIT_INFORMATION_ENTRY. It hands status, license type and expiry date to the shared
 * mappers from MapperLocator. Optional SOAP fields are paired with Specified flags, which this
 * code sets to mark whether each value counts as present.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper;
using OptionalFunctionDM = VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace Helpers
{
    internal sealed class OptionalFunctionMapper : MapperBase<OptionalFunctionDM.OptionalFunction, OPTION_KIT_INFORMATION_ENTRY>
    {
        #region implementation of MapperBase<OptionalFunctionDM.OptionalFunction,OPTION_KIT_INFORMATION_ENTRY>

        protected override void InitMapping()
        {
        }

        public override OPTION_KIT_INFORMATION_ENTRY ToSoapData(OptionalFunctionDM.OptionalFunction data)
        {
            OPTION_KIT_INFORMATION_ENTRY optionKitInformationEntry = new OPTION_KIT_INFORMATION_ENTRY();

            // A null data argument throws here, and a status other than Enable or Disable throws
            // from KitStatusMapper.
            optionKitInformationEntry.status = MapperLocator.GetKitStatusMapper().ToSoapData(data.Status);

            // NONE has no SOAP counterpart, so the field is flagged as absent instead of being
            // looked up.
            if (data.LicenseType != OptionalFunctionDM.LicenseType.NONE)
            {
                optionKitInformationEntry.activate_mode
                    = MapperLocator.GetLicenseTypeMapper().ToSoapData(data.LicenseType);
                optionKitInformationEntry.activate_modeSpecified = true;
            }
            else
            {
                optionKitInformationEntry.activate_modeSpecified = false;
            }

            optionKitInformationEntry.expiration_date_of_trial =
                data.ExpirationDate.HasValue
                ? MapperLocator.GetDateTimeMapper().ToSoapData(data.ExpirationDate)
                : null;

            // A missing count becomes 0 and is still flagged as specified, so converting back
            // yields 0, not null.
            optionKitInformationEntry.remaining_trial_counters = data.RemainingCounts.GetValueOrDefault();

            optionKitInformationEntry.remaining_trial_countersSpecified = true;

            return optionKitInformationEntry;
        }

        public override OptionalFunctionDM.OptionalFunction ToDataObject(OPTION_KIT_INFORMATION_ENTRY soap)
        {
            // Type is fixed at SECURITY_KIT for every entry; nothing in the SOAP entry is read to
            // set it.
            OptionalFunctionDM.OptionalFunction optionKitType = new OptionalFunctionDM.OptionalFunction
            {
                // デバイスが返さないので
                Type = OptionalFunctionDM.OptionalFunctionType.SECURITY_KIT,

                Status = MapperLocator.GetKitStatusMapper().ToDataObject(soap.status),

                LicenseType = soap.activate_modeSpecified
                                        ? MapperLocator.GetLicenseTypeMapper().ToDataObject(soap.activate_mode)
                                        : OptionalFunctionDM.LicenseType.NONE,

                ExpirationDate = soap.expiration_date_of_trial != null
                                        ? MapperLocator.GetDateTimeMapper().ToDataObject(soap.expiration_date_of_trial)
                                        : null,

                RemainingCounts = soap.remaining_trial_counters,
            };

            return optionKitType;
        }

        #endregion
    }
}
