// Namespaces that files of this part name in using lines only; nothing is declared in them.
namespace VELRITIX.Service.Device.Abstract { }
namespace VELRITIX.Service.Device.DeviceManagement.Abstract { }
namespace VELRITIX.Service.Device.Common.ActionResults { }
namespace VELRITIX.Service.Device.Extensions { }
