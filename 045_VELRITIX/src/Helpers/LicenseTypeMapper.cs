/*
 * Converts the domain license type to the SOAP activation mode and back, covering only Trial and
 * Permanent.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper;
using OptionalFunctionDM = VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace Helpers
{
    internal sealed class LicenseTypeMapper : MapperBase<OptionalFunctionDM.LicenseType, ACTIVATE_MODE_TYPE>
    {
        public LicenseTypeMapper()
        {
            InitMapping();
        }

        protected override void InitMapping()
        {
            // LicenseType.NONE has no entry and would throw here, which is why
            // OptionalFunctionMapper checks for it before calling.
            Mapping.Clear();
            Mapping.Add(OptionalFunctionDM.LicenseType.Trial, ACTIVATE_MODE_TYPE.Trial);
            Mapping.Add(OptionalFunctionDM.LicenseType.Permanent, ACTIVATE_MODE_TYPE.Permanent);
        }
    }
}
