/*
 * UserControllerException subtype that adds nothing of its own and only passes its
 * OperationStatusInfo to the base constructor.
 */
#region

using OBROVIK.Utility.DomainModel.TaskManager.Enum;

#endregion

namespace VELRITIX.AccessDevice.UserController.Exceptions
{
    internal class UsupportedDeviceModelException : UserControllerException
    {
        public UsupportedDeviceModelException(OperationStatusInfo error) : base(error)
        {
        }
    }
}
