// Namespaces that files of this part name in using lines only; nothing is declared in them.
namespace VELRITIX.Manager.Restart.Service.Abstract { }
namespace VELRITIX.Manager.DependencyManager.Service.Abstract { }
