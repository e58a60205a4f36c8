// Namespaces that files of the build only name in using lines; nothing is declared in them.
namespace VELRITIX.DataAccess.Data.Filters { }

namespace VELRITIX.DataAccess.Data.Enums { }
