// Namespaces that files of this part name in using lines only.
namespace VELRITIX.AccessDevice.DeviceController.Kmdl { }
namespace VELRITIX.AccessDevice.DeviceController.Core.Wsdl.Soap.DeviceSettingManagement { }
namespace VELRITIX.AccessDevice.DeviceController.API.Http.Model.DeviceSettingManagement.CertificationManagement { }
namespace VELRITIX.AccessDevice.DeviceController.API.Http.Model.DeviceSettingManagement.DeviceSettings { }
namespace VELRITIX.AccessDevice.DeviceController.API.Http.Model.DeviceInformationManagement.DeviceInformation { }
namespace VELRITIX.AccessDevice.DeviceController.Core.Manager { }
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Console.CertificateManagement { }
namespace VELRITIX.AccessDevice.DeviceController.Core.Constants.Soap { }
