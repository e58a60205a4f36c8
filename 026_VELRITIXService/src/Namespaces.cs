// Namespaces that files of this part name in using lines only; nothing is declared in them.
namespace VELRITIX.Validator { }
namespace VELRITIX.Validator.Models { }
namespace VELRITIX.AccessDevice.Worker.Services.Abstract { }
namespace VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling.Commands { }
