/*
 * Reads once, at construction, whether various hardware units and connections are present on a
 * device. The parameterized constructor gets a controller and queries nine boolean properties in a
 * fixed order, blocking on each. It stores every answer in a nullable property and then drops the
 * controller. The parameterless constructor leaves every property null.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Worker.Base.Service;
using System;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors
{
    public class DeviceUnitsExtractor
    {
        public bool? IsFaxBoardAttached { get; set; }
        public bool? IsNetworkCablePlugged { get; set; }
        public bool? IsUSBCableConnected { get; set; }
        public bool? IsCardReaderAttached { get; set; }
        public bool? IsRAMDiskPresent { get; set; }
        public bool? IsNetworkConnectionLinkUp { get; set; }
        public bool? IsFaxBoardPlugged { get; set; }
        public bool? IsParallelInterfaceAttached { get; set; }
        public bool? IsHyPASAppActivated { get; set; }
        /// <summary>
        /// Set only for the duration of the parameterized constructor. The Get methods read it, so
        /// they work only while that constructor runs; at any other time it is null.
        /// </summary>
        private IDeviceController deviceController;

        /// <summary>
        /// No device is queried here, so every status stays null and the controller is never set.
        /// </summary>
        public DeviceUnitsExtractor() { }
        public DeviceUnitsExtractor(DeviceAdaptorParams adaptorParams)
        {
            // The controller must exist before the queries below, because each Get method
            // dereferences it.
            deviceController = DeviceController.GetController(adaptorParams);
            // GetAwaiter().GetResult() blocks the constructing thread until each query finishes,
            // so the nine queries run strictly one after another. An exception from any of them
            // propagates out of the constructor.
            IsFaxBoardAttached = GetInstalledFaxboardStatusAsync(adaptorParams).GetAwaiter().GetResult();
            IsNetworkCablePlugged = GetPluggedNetworkCableStatusAsync(adaptorParams).GetAwaiter().GetResult();
            IsUSBCableConnected = GetUSBCableStatusAsync(adaptorParams).GetAwaiter().GetResult();
            IsCardReaderAttached = GetAttachedCardReaderStatusAsync(adaptorParams).GetAwaiter().GetResult();
            IsRAMDiskPresent = GetRAMDiskStatusAsync(adaptorParams).GetAwaiter().GetResult();
            IsNetworkConnectionLinkUp = GetNetworkConnectionLinkUpStatusAsync(adaptorParams).GetAwaiter().GetResult();
            IsFaxBoardPlugged = GetFaxBoardPluggedStatusAsync(adaptorParams).GetAwaiter().GetResult();
            IsParallelInterfaceAttached = GetParallelInterfaceStatusAsync(adaptorParams).GetAwaiter().GetResult();
            IsHyPASAppActivated = GetActivatedHyPASAppStatusAsync(adaptorParams).GetAwaiter().GetResult();
            // Clearing the reference keeps the controller from outliving construction; only the
            // stored nullable results remain.
            deviceController = null;
        }

        private async Task<bool?> GetInstalledFaxboardStatusAsync(DeviceAdaptorParams adaptorParams)
        {
            // Every Get method has this shape: it passes one numbered property id and the text
            // "yes" to GetBoolPropertyAsync and returns the nullable answer unchanged.
            return await deviceController.GetBoolPropertyAsync(5095, "yes");
        }

        private async Task<bool?> GetPluggedNetworkCableStatusAsync(DeviceAdaptorParams adaptorParams)
        {
            return await deviceController.GetBoolPropertyAsync(5132, "yes");
        }

        /// <summary>
        /// Unlike its siblings this method is public, but it still reads deviceController, which is
        /// null outside the parameterized constructor.
        /// </summary>
        public async Task<bool?> GetUSBCableStatusAsync(DeviceAdaptorParams adaptorParams)
        {
            return await deviceController.GetBoolPropertyAsync(5133, "yes");
        }


        private async Task<bool?> GetAttachedCardReaderStatusAsync(DeviceAdaptorParams adaptorParams)
        {
            return await deviceController.GetBoolPropertyAsync(5134, "yes");
        }

        private async Task<bool?> GetRAMDiskStatusAsync(DeviceAdaptorParams adaptorParams)
        {
            return await deviceController.GetBoolPropertyAsync(5135, "yes");
        }

        private async Task<bool?> GetNetworkConnectionLinkUpStatusAsync(DeviceAdaptorParams adaptorParams)
        {
            return await deviceController.GetBoolPropertyAsync(5136, "yes");
        }

        private async Task<bool?> GetFaxBoardPluggedStatusAsync(DeviceAdaptorParams adaptorParams)
        {
            return await deviceController.GetBoolPropertyAsync(5138, "yes");
        }

        private async Task<bool?> GetParallelInterfaceStatusAsync(DeviceAdaptorParams adaptorParams)
        {
            return await deviceController.GetBoolPropertyAsync(5165, "yes");
        }

        private async Task<bool?> GetActivatedHyPASAppStatusAsync(DeviceAdaptorParams adaptorParams)
        {
            return await deviceController.GetBoolPropertyAsync(5174, "yes");
        }
    }
}
