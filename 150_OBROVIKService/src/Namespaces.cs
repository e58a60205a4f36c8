// Namespaces that files name in using lines only.
namespace OBROVIK.Service.Auth { }
namespace OBROVIK.Service.Auth.Abstract { }
namespace OBROVIK.Service.Auth.Middleware { }
namespace OBROVIK.Service.Auth.Controllers { }
