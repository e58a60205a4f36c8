/*
 * Declares BoxMultiSet in the global namespace, outside the MSTE namespace that the other types
 * use. It has no fields or methods, and its only constructor takes no arguments and does nothing.
 */
using log4net;
using Fenvevo.Core.Adaptors;
using Fenvevo.Device.Applications.CommonBoxApplication;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.CommonMultiSet;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;
using Fenvevo.Device.Applications.MultiSetDevAppWizard;
using Fenvevo.Device.Applications.CommonMultiSet.ExceptionEventArgs;
using Fenvevo.Device.Controllers.DeviceController;
using Fenvevo.Device.Controllers.DeviceAddressBookController;
using Fenvevo.Device.Controllers.DocumentBoxController;
using Fenvevo.Device.Controllers.UserController;
using Fenvevo.Device.Services.MultiSetService;
using Fenvevo.Device.MultiSetService;
using Fenvevo.Device.MultiSetService.ServiceGroup;
using Fenvevo.Device.CommonMultiSet;
using Fenvevo.Device.CommonDeviceProperties;
using Fenvevo.Device.CommonDeviceProperties.EventArgs;
using Fenvevo.Device.MultiSetService.ServiceGroup.Setting;
using Fenvevo.Device.MultiSetService.ServiceGroup.PresetDialog;

/// <summary>
/// Instances carry no state beyond object identity.
/// </summary>
class BoxMultiSet
{
    public BoxMultiSet()
    {
        
    }
}
