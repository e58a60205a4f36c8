using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Whether a memory device of the given type sits at one of the given locations of
    /// kcprtMemoryDeviceTable: "Yes" or "No" (as the local device agent reports the hard disk).
    /// Read only. Derived operators read further columns of the device it finds.
    /// </summary>
    public class AnyMemoryOp : OperatorImpl
    {
        private const string KEY_DEVICELOCATION = "kcprtMemoryDeviceLocation";
        private const string KEY_DEVICETYPE = "kcprtMemoryDeviceType";

        protected readonly int hrDeviceIndex = 1;
        private readonly int[] memoryLocations;
        private readonly int memoryType;

        public AnyMemoryOp(int propID, int[] memoryLocations, int memoryType)
        {
            this.propID = propID;
            this.memoryLocations = memoryLocations;
            this.memoryType = memoryType;
        }

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }
            RequestResult err = FindDevice((Hashtable)idparam, out int location);
            return err ?? new RequestResult(location == -1 ? "No" : "Yes");
        }

        public override RequestResult SetProperty(object idparam, object valueToSet)
        {
            return new ErrorResult(Operator_Fields.OP_READ_ONLY);
        }

        /// <summary>
        /// The table index of the first device whose location is one of the locations and whose
        /// type is the type, or -1 when there is none; the error of a failed read.
        /// </summary>
        protected RequestResult FindDevice(Hashtable idparam, out int location)
        {
            location = -1;
            RequestResult err = SendMessage(KEY_DEVICELOCATION, idparam, null, out ContextData locations);
            if (err != null)
            {
                return err;
            }
            err = SendMessage(KEY_DEVICETYPE, idparam, null, out ContextData types);
            if (err != null)
            {
                return err;
            }
            for (int i = 0; i < locations.Count && location == -1; i++)
            {
                if (types.getIntegerAt(i) == memoryType && System.Array.IndexOf(memoryLocations, locations.getIntegerAt(i)) >= 0)
                {
                    location = (int)locations.getSubAt(i);
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the key (below the indexes, when given) into data; the error of a failed read.
        /// </summary>
        protected RequestResult SendMessage(string key, Hashtable idparam, int[] indexes, out ContextData data)
        {
            AdaptorMessage message = AdaptorMessage.create(this.adaptor);
            message.Key = key;
            message.setParameter(idparam);
            if (indexes != null)
            {
                foreach (int i in indexes)
                {
                    message.addIndex(i);
                }
            }
            message.setType(AdaptorMessage.GET);

            data = context.sendMessage(adaptor, target, message);
            ErrorObject err = context.getError();
            return err.Error ? new ErrorResult(err) : null;
        }
    }
}
