/*
 * Pairs the domain kit status with the SOAP status, Enable with Enable and Disable with Disable,
 * in both directions.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper;
using OptionalFunctionDM = VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace Helpers
{
    internal sealed class KitStatusMapper : MapperBase<OptionalFunctionDM.StatusType, OPTION_KIT_STATUS_TYPE>
    {
        public KitStatusMapper()
        {
            InitMapping();
        }

        protected override void InitMapping()
        {
            // Any status outside these two throws: KeyNotFoundException going out,
            // ArgumentException coming back.
            Mapping.Clear();
            Mapping.Add(OptionalFunctionDM.StatusType.Enable, OPTION_KIT_STATUS_TYPE.Enable);
            Mapping.Add(OptionalFunctionDM.StatusType.Disable, OPTION_KIT_STATUS_TYPE.Disable);
        }
    }
}
