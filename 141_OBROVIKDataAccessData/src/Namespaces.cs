// Namespaces that files of the build only name in using lines; nothing is declared in them.
namespace OBROVIK.DataAccess.Data.Discovery { }

namespace OBROVIK.DataAccess.Data.Access.DataAccess.Abstract { }
