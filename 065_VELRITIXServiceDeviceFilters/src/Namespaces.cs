// Namespaces that files of this part name in using lines only; nothing is declared in them.
namespace VELRITIX.Service.Device.Filters.Interface { }
namespace VELRITIX.Service.Device.Filters.Enums { }
