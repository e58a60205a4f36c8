using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.DeviceSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.DeviceSettings.Services.MessageBoard.Abstract
{
    /// <summary>
    ///interface for Message board worder service
    /// </summary>
    public interface IMessageBoardWorkerService
    {
        /// <summary>
        /// Gets the message board settings.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="status">output status info</param>
        MessageBoardSettings GetMessageBoardSettings(IDeviceController controller, out OperationStatusInfo? status);

        /// <summary>
        /// Modifies the message board settings.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="settings">The settings.</param>
        OperationStatusInfo ModifyMessageBoardSettings(IDeviceController controller, MessageBoardParams settings);
    }
}
