/*
 * Maps the domain license type to the SOAP activate mode and back through a two-entry table held
 * by MapperBase.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper
{
    internal sealed class ActivateModeTypeMapper : MapperBase<LicenseType, ACTIVATE_MODE_TYPE>
    {
        public ActivateModeTypeMapper()
        {
            // The table is filled in the constructor, so it is ready before any conversion; NotSet
            // has no entry.
            InitMapping();
        }

        protected override void InitMapping()
        {
            Mapping.Clear();

            Mapping.Add(LicenseType.Relaese, ACTIVATE_MODE_TYPE.ACTIVATE_MODE_TYPE_RELEASE);
            Mapping.Add(LicenseType.Trial, ACTIVATE_MODE_TYPE.ACTIVATE_MODE_TYPE_TRIAL);
        }
    }
}
