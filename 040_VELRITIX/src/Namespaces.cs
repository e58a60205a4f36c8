// Namespaces that files of this part name in using lines only.
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Global { }
namespace VELRITIX.AccessDevice.DeviceController.HttpServer { }
namespace VELRITIX.AccessDevice.DeviceController.Core.ConfigurationOperations { }
namespace VELRITIX.AccessDevice.DeviceController.Core.Snmp { }
namespace VELRITIX.AccessDevice.DeviceController.Core.ConfigurationOperations.Ndp { }
