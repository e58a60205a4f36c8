/*
 * Converts one option kit's state between the domain OptionalFunction and the SOAP information
 * entry. Status, license mode and expiry date are delegated to the shared mappers in MapperHelper.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper
{
    /// <summary>
    /// OPTION_FUNCTION information
    /// </summary>
    internal sealed class OptionKitInformationEntryMapper : MapperBase<OptionalFunction, OPTION_KIT_INFORMATION_ENTRY>
    {
        protected override void InitMapping()
        {
        }

        public override OPTION_KIT_INFORMATION_ENTRY ToSoapData(OptionalFunction data)
        {
            var soap = new OPTION_KIT_INFORMATION_ENTRY();

            soap.status = MapperHelper.OptionKitStatusTypeMapper.ToSoapData(data.Status);

            // NotSet has no SOAP value, so it is sent by clearing activate_modeSpecified instead
            // of mapping it.
            if (data.LicenseType != LicenseType.NotSet)
            {
                soap.activate_mode = MapperHelper.ActivateModeTypeMapper.ToSoapData(data.LicenseType);
                soap.activate_modeSpecified = true;
            }
            else
            {
                soap.activate_modeSpecified = false;
            }

            soap.expiration_date_of_trial = (data.ExpirationDate.HasValue == false) ? null : MapperHelper.DateTimeEntryMapper.ToSoapData(data.ExpirationDate);

            // A missing count goes out as 0 and is always marked specified, so a null count read
            // back through ToDataObject comes back as 0.
            soap.remaining_trial_counters = data.RemainingCounts ?? 0;
            soap.remaining_trial_countersSpecified = true;

            return soap;
        }

        public override OptionalFunction ToDataObject(OPTION_KIT_INFORMATION_ENTRY soap)
        {
            var domain = new OptionalFunction();
            domain.Type = OptionalFunctionType.None; // DeviceControler側から取得できないので、指定できない、元の情報もない。
            domain.Status = MapperHelper.OptionKitStatusTypeMapper.ToDataObject(soap.status);
            // An unspecified mode reads back as NotSet, mirroring ToSoapData.
            domain.LicenseType = (soap.activate_modeSpecified == true) ? MapperHelper.ActivateModeTypeMapper.ToDataObject(soap.activate_mode) : LicenseType.NotSet;
            // A null trial date stays null instead of reaching DateTimeEntryMapper.ToDataObject,
            // which reads its fields directly.
            domain.ExpirationDate = (soap.expiration_date_of_trial == null) ? (System.DateTime?)null : MapperHelper.DateTimeEntryMapper.ToDataObject(soap.expiration_date_of_trial);
            // The counter is copied whether or not its Specified flag is set.
            domain.RemainingCounts = soap.remaining_trial_counters;
            return domain;
        }
    }
}
