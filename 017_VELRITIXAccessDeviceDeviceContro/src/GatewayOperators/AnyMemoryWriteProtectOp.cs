using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Operators;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// Write protection of the first memory device of the given type at one of the given
    /// locations: the device's kcprtMemoryDeviceStatus (1, read only, is write protected).
    /// Null when no such device is present, like the gateway size operators.
    /// </summary>
    public abstract class AnyMemoryWriteProtectOp : AnyMemoryOp
    {
        private const string KEY_STATUS = "kcprtMemoryDeviceStatus";

        protected AnyMemoryWriteProtectOp(int propID, int[] memoryLocation, int memoryType)
            : base(propID, memoryLocation, memoryType) { }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }
            RequestResult err = FindDevice((Hashtable)idparam, out int mLocation);
            if (err != null)
            {
                return err;
            }
            if (mLocation == -1)
            {
                return new RequestResult(null);
            }
            err = SendMessage(KEY_STATUS, (Hashtable)idparam, new int[] { hrDeviceIndex, mLocation }, out ContextData status);
            if (err != null)
            {
                return err;
            }
            return new RequestResult(status.getIntegerAt(0));
        }
    }
}
