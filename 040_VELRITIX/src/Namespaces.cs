// Namespaces that files of this part name in using lines only.
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Global { }
