/*
 * Declares a single operation that logs an ApplicationEvent object.
 */
using OBROVIK.Utility.DomainModel.Event;

namespace VELRITIX.Service.Device.Services.Abstract
{
    public interface IDistinguishableLogging
    {
        void Log(ApplicationEvent applicationEvent);
    }
}
