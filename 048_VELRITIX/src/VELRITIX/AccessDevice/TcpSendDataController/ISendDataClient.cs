using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.TcpSendDataController
{
    /// <summary>
    /// A return of 1 (StatusEnum.Success) means success. The implementations use 0, 6 and 17 for
    /// failures.
    /// </summary>
    public interface ISendDataClient
    {
        /// <summary>
        /// Sends the data
        /// </summary>
        /// <returns>The status code</returns>
        int RunSendData();
    }
}
