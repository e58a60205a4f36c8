/*
 * Contract for building a device image from its properties and current alerts, opening the
 * finished image as a stream, and turning alerts into message entries with coordinates.
 */
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using System.Collections.Generic;
using System.IO;

namespace VELRITIX.Service.Device.Generate3DImage.Abstract
{
    public interface IGenerateNewDeviceImage
    {
        void CreateBaseCanvass(DeviceProperties device, string deviceId);
        FileStream GenerateDeviceImage();
        List<ActiveDeviceAlert> GetActiveDeviceAlerts(DeviceProperties device, IEnumerable<CurrentDeviceAlert> alertList);
    }
}
