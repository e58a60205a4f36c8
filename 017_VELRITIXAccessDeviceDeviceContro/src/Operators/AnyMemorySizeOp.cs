using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads one size column (total or used) of kcprtMemoryDeviceTable for the first memory device
    /// whose location is one of the given locations and whose type is the given type.
    /// </summary>
    public class AnyMemorySizeOp : AnyMemoryOp
    {
        private readonly string sizeKey;

        public AnyMemorySizeOp(int propID, string sizeKey, int[] memoryLocations, int memoryType)
            : base(propID, memoryLocations, memoryType)
        {
            this.sizeKey = sizeKey;
        }

        /// <summary>
        /// The size of the matching device, or GetNoDeviceResponse() when no such device is present.
        /// </summary>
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
                return new RequestResult(GetNoDeviceResponse());
            }

            err = SendMessage(sizeKey, (Hashtable)idparam, new int[] { hrDeviceIndex, mLocation }, out ContextData size);
            if (err != null)
            {
                return err;
            }
            return new RequestResult(size.getIntegerAt(0));
        }

        /// <summary>
        /// The value reported when no matching device is present: -1.
        /// </summary>
        protected virtual object GetNoDeviceResponse()
        {
            return -1;
        }
    }
}
