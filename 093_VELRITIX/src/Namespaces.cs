// Namespaces that files of this part name in using lines only; nothing is declared in them.
namespace VELRITIX.Worker.DeviceSettings.Constants { }
namespace VELRITIX.Worker.DeviceSettings.Exceptions { }
namespace VELRITIX.Worker.DeviceSettings.Services.COPSettings { }
namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors.Interface { }
namespace VELRITIX.AccessDevice.DeviceController.Utils { }
namespace VELRITIX.AccessDevice.DeviceController.Models { }
