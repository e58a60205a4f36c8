// Stand-in for the host program's API: the Fenvevo desktop program that loads part 111 as an
// add-in. That program is not rebuilt here; only the members part 111 calls are here.
//
// Namespaces of the host that part 111 imports but of which it calls nothing. They are declared
// so that its using directives resolve; they hold no types here.
namespace Fenvevo.Core.Serialization { }
namespace Fenvevo.Device.Applications.CommonBoxApplication { }
namespace Fenvevo.Device.Applications.CommonMultiSet.ExceptionEventArgs { }
namespace Fenvevo.Device.Applications.MultiSetDevAppWizard { }
namespace Fenvevo.Device.CommonDeviceProperties { }
namespace Fenvevo.Device.CommonDeviceProperties.EventArgs { }
namespace Fenvevo.Device.CommonMultiSet { }
namespace Fenvevo.Device.CommonMultiSet.MfdBoxFile.Serialization { }
namespace Fenvevo.Device.Controllers.DocumentBoxController { }
namespace Fenvevo.Device.Controllers.UserController { }
namespace Fenvevo.Device.MultiSetService { }
namespace Fenvevo.Device.MultiSetService.ServiceGroup { }
namespace Fenvevo.Device.MultiSetService.ServiceGroup.PresetDialog { }
namespace Fenvevo.Device.MultiSetService.ServiceGroup.Setting { }
