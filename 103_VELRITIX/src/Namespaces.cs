// Namespaces that files of this part name in using lines only; nothing is declared in them.
namespace VELRITIX.AccessDevice.DeviceController.DeviceCommunicationInterface { }
namespace VELRITIX.AccessDevice.DeviceController.SoapXmlWrappers { }
