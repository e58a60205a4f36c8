/*
 * Maps the domain enabled and not-enabled status to the SOAP usable and unusable kit status and
 * back, through a two-entry table.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Soap.Mapper
{
    internal sealed class OptionKitStatusTypeMapper : MapperBase<StatusType, OPTION_KIT_STATUS_TYPE>
    {
        public OptionKitStatusTypeMapper()
        {
            // Built in the constructor, so MapperHelper's single shared instance is ready on first
            // use.
            InitMapping();
        }

        protected override void InitMapping()
        {
            Mapping.Clear();

            Mapping.Add(StatusType.NotEnabled, OPTION_KIT_STATUS_TYPE.KIT_IS_UNUSABLE);
            Mapping.Add(StatusType.Enabled, OPTION_KIT_STATUS_TYPE.KIT_IS_USABLE);
        }
    }
}
