// Namespaces that files of this part name in using lines only; nothing is declared in them.
namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Extensions { }
namespace VELRITIX.Service.DeviceSettingsCore.Exceptions { }
namespace VELRITIX.Service.DeviceSettingsCore.Interfaces { }
namespace VELRITIX.AccessDevice.FunctionalityController.OptionalFunctionsController { }
