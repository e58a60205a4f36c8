/*
 * Declares the send operation that the worker controller relies on, alongside the inherited
 * extension members; the controller treats a return of 1 as success and anything else as failure.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.TcpSendDataController;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.TcpSendData;
using System.Threading.Tasks;

namespace VELRITIX.Worker.TcpSendData.Service.Abstract
{
    public interface ITcpSendDataWorkerService : IWorkerServiceExtension
    {
        Task<int> SendData(CommunicationInfo info, UserValue user, Target target);
    }
}
