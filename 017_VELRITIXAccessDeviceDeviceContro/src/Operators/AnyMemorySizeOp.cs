using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads one size column (total or used) of kcprtMemoryDeviceTable for the first memory device
    /// whose location is one of the given locations and whose type is the given type.
    /// </summary>
    public class AnyMemorySizeOp : OperatorImpl
    {
        private const int INDEX_DEVICELOCATION = 0;
        private const int INDEX_DEVICETYPE = 1;
        private const int INDEX_SIZE = 2;

        private readonly int hrDeviceIndex = 1;
        private readonly string[] keys;
        private readonly int[] memoryLocations;
        private readonly int memoryType;
        private ContextData[] cxDataArray;

        public AnyMemorySizeOp(int propID, string sizeKey, int[] memoryLocations, int memoryType)
        {
            this.propID = propID;
            this.memoryLocations = memoryLocations;
            this.memoryType = memoryType;
            keys = new string[] {
                "kcprtMemoryDeviceLocation",
                "kcprtMemoryDeviceType",
                sizeKey
            };
        }

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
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
            cxDataArray = new ContextData[keys.Length];

            RequestResult err = SendMessage(INDEX_DEVICELOCATION, (Hashtable)idparam, null);
            if (err != null)
            {
                return err;
            }
            err = SendMessage(INDEX_DEVICETYPE, (Hashtable)idparam, null);
            if (err != null)
            {
                return err;
            }

            int mLocation = -1;
            int count = cxDataArray[INDEX_DEVICELOCATION].Count;
            for (int i = 0; i < count && mLocation == -1; i++)
            {
                int location = cxDataArray[INDEX_DEVICELOCATION].getIntegerAt(i);
                int type = cxDataArray[INDEX_DEVICETYPE].getIntegerAt(i);
                if (type == memoryType && System.Array.IndexOf(memoryLocations, location) >= 0)
                {
                    mLocation = (int)cxDataArray[INDEX_DEVICELOCATION].getSubAt(i);
                }
            }
            if (mLocation == -1)
            {
                return new RequestResult(GetNoDeviceResponse());
            }

            err = SendMessage(INDEX_SIZE, (Hashtable)idparam, new int[] { hrDeviceIndex, mLocation });
            if (err != null)
            {
                return err;
            }
            return new RequestResult(cxDataArray[INDEX_SIZE].getIntegerAt(0));
        }

        /// <summary>
        /// The value reported when no matching device is present: -1.
        /// </summary>
        protected virtual object GetNoDeviceResponse()
        {
            return -1;
        }

        public override RequestResult SetProperty(object idparam, object valueToSet)
        {
            return new ErrorResult(Operator_Fields.OP_READ_ONLY);
        }

        private RequestResult SendMessage(int index, Hashtable idparam, int[] indexes)
        {
            AdaptorMessage message = AdaptorMessage.create(this.adaptor);
            message.Key = keys[index];
            message.setParameter(idparam);
            if (indexes != null)
            {
                foreach (int i in indexes)
                {
                    message.addIndex(i);
                }
            }
            message.setType(1);

            cxDataArray[index] = context.sendMessage(adaptor, target, message);
            ErrorObject err = context.getError();
            if (err.Error)
            {
                return new ErrorResult(err);
            }
            return null;
        }
    }
}
