using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.UserController.ValueObjects;

namespace VELRITIX.AccessDevice.UserController.BRAVALIAUserController
{
    public partial class BRAVALIAUserController
    {
        /// <summary>
        /// Creates the controller as UserController.GetController asks for it, like
        /// SNMPUserController.Create: through GetHandler, which checks the admin login first.
        /// </summary>
        internal static BRAVALIAUserController Create(UserValue adminValue, AdaptorParams adaptorParams,
            string modelName, bool isSimpleLoginController, string deviceId)
        {
            return GetHandler(adminValue, adaptorParams, modelName, isSimpleLoginController, deviceId);
        }
    }
}
