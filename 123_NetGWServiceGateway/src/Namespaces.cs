// Namespaces that files name in `using` lines without using anything from them.
namespace NetGW.Service.Gateway.Mapper { }
namespace NetGW.Service.Gateway.Service.Mapper { }
namespace NetGW.Service.Gateway.Enums { }
namespace VELRITIX.Service.FirmwareUpgrade.Abstract { }
