// Namespaces that files of this part name in using lines only; nothing is declared in them.
namespace VELRITIX.Service.Device.Abstract { }
namespace VELRITIX.Service.Device.DeviceManagement.Abstract { }
namespace VELRITIX.Service.Device.Common.ActionResults { }
namespace VELRITIX.Service.Device.Extensions { }
namespace OBROVIK.Utility.LicensedFeatureSupport.API { }
namespace OBROVIK.Utility.LicensedFeatureSupport.Abstract { }
namespace OBROVIK.Utility.LicensedFeatureSupport.AspNetCore.Mvc { }
namespace VELRITIX.AccessDevice.RemoteServicesSettingsController.Interfaces { }
namespace VELRITIX.AccessDevice.DeviceController.Device { }
namespace VELRITIX.AccessDevice.DeviceController.RemoteServices { }
namespace VELRITIX.AccessDevice.DeviceController.Secure { }
namespace VELRITIX.AccessDevice.DeviceController.Status { }
namespace VELRITIX.AccessDevice.DeviceController.Tones { }
namespace VELRITIX.AccessDevice.DeviceController.ModelProxies { }
