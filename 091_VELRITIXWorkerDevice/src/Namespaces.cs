// Namespaces that files of this part name in using lines only; nothing is declared in them.
namespace VELRITIX.AccessDevice.DeviceController.DeviceSettingsControllers { }
namespace VELRITIX.AccessDevice.FunctionalityController.Controllers { }
namespace VELRITIX.AccessDevice.Core.Exceptions { }
namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.ProtocolHandlers.V2.ErrorStatus { }
