// Namespaces that files name in using lines, and of which no file uses anything.
namespace OBROVIK.Utility.Ioc.Abstract { }
namespace OBROVIK.Utility.Ioc.Attribute.Decorator.Service { }
namespace OBROVIK.Utility.Ioc.Extension.ServiceCollectionDI { }
namespace OBROVIK.Utility.Ioc.Dependency { }
namespace OBROVIK.Utility.Ioc.ContainerWrapper { }
namespace OBROVIK.Utility.Resources.Util { }
namespace OBROVIK.Utility.Resources.Enums { }
namespace OBROVIK.Utility.Resources.Language { }
namespace OBROVIK.Utility.Services.Language { }
namespace OBROVIK.UtilityPackage.Ioc { }
namespace OBROVIK.UtilityPackage.Log { }
namespace OBROVIK.UtilityPackage.Log.Domain.Enum { }
