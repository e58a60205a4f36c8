// Namespaces that files of this part name in using lines only; nothing is declared in them.
namespace VELRITIX.Manager.Restart.Service.Abstract { }
namespace VELRITIX.Manager.DependencyManager.Service.Abstract { }
namespace OBROVIK.Utility.Service { }
namespace OBROVIK.Utility.NotifyLogger { }
namespace OBROVIK.Utility.Logger.Abstract { }
namespace OBROVIK.Service.SynchronizeMaintenance.Service.Abstract { }
