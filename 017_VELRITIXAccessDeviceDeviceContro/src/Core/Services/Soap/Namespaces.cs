// Namespaces that files name only in using lines; nothing is used from them.
namespace VELRITIX.Common.DomainModel
{
}

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.CertificateManagement
{
}

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.UsageServiceManagement.AuthenticationSettings
{
}

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.MaintenanceManagement
{
}

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.Direct.FirmwareUpgrade
{
}

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.Common
{
}

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.Common.Exceptions
{
}

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.Utility
{
}
