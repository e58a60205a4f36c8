/*
 * Reads and writes the status of a DRAM-type memory device located at HardDisk or SSD, exposed as
 * property 5085. GetProperty and SetProperty both start by fetching the location and type columns
 * of the memory device table. CheckMemory then walks those columns row by row to find the first
 * matching device and its sub-index. The status is then read or set at the index pair 1 and that
 * sub-index. cxDataArray is shared by these steps and recreated before the first message of each
 * call, so the columns and the status come from the same call.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class RAMDiskModeOp : OperatorImpl
    {
        private readonly string[] keys;
        private ContextData[] cxDataArray;
        private const int INDEX_DEVICELOCATION = 0;
        private const int INDEX_DEVICETYPE = 1;
        private const int INDEX_STATUS = 2;

        /// <summary>
        /// Matching criteria for CheckNeededDevice: a row matches only when its type is DRAM and
        /// its location is one of these two.
        /// </summary>
        private readonly int MEMORY_TYPE = (int)Memory.MemoryType.DRAM;
        private readonly int[] MEMORY_LOCATION = new int[] { (int)Memory.MemoryLocation.HardDisk, (int)Memory.MemoryLocation.SSD };
        /// <summary>
        /// First index component of the status request; the second is the sub-index found by
        /// CheckMemory.
        /// </summary>
        private readonly int hrDeviceIndex = 1;

        /// <summary>
        /// Only these two values pass SetProperty's check; any other number is rejected as an
        /// invalid parameter.
        /// </summary>
        private enum RamMemoryAccess
        {
            ReadWrite = 0,
            NotAccessible = 2
        }

        public RAMDiskModeOp()
        {
            this.propID = 5085;
            keys = new string[] {
                "kcprtMemoryDeviceLocation",
                "kcprtMemoryDeviceType",
                "kcprtMemoryDeviceStatus"
            };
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
            cxDataArray = new ContextData[keys.Length];

            RequestResult err = SendMessage(INDEX_DEVICELOCATION, (Hashtable)idparam, target, null);
            if (err != null)
            {
                return err;
            }

            err = SendMessage(INDEX_DEVICETYPE, (Hashtable)idparam, target, null);
            if (err != null)
            {
                return err;
            }

            // -1 means no matching device. A read reports this as the plain value -1, not as an
            // error.
            int mLocation = CheckMemory();
            if (mLocation == -1)
            {
                return new RequestResult(-1);
            }

            err = SendMessage(INDEX_STATUS, (Hashtable)idparam, target, new int[] { hrDeviceIndex, mLocation });
            if (err != null)
            {
                return err;
            }

            // Example: if CheckMemory found sub-index 3, the status is requested at indexes 1 and
            // 3, and the first integer of the reply is returned.
            return new RequestResult(cxDataArray[INDEX_STATUS].getIntegerAt(0));
        }

        public override RequestResult SetProperty(object idparam, object valueToSet)
        {
            if (!IsValid())
            {
                return null;
            }

            // Write access is checked before the value is parsed, so a read-only operator answers
            // OP_READ_ONLY even for values that would later be rejected.
            if (!isWritable)
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }

            // -2 is replaced by the int and string branches; any other input type returns before
            // the value is used.
            int toset = -2;
            if (valueToSet is int)
            {
                toset = (int)valueToSet;
            }
            else if (valueToSet is string)
            {
                // A numeric string such as "2" is converted to 2 and then checked like an int.
                toset = Convert.ToInt32(valueToSet);
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            // Only 0 (ReadWrite) and 2 (NotAccessible) go on; for example, 1 falls to default and
            // returns OP_INVALID_PARAMETER without any message being sent.
            switch (toset)
            {
                case (int)RamMemoryAccess.ReadWrite:
                case (int)RamMemoryAccess.NotAccessible:
                    cxDataArray = new ContextData[keys.Length];
                    RequestResult err = SendMessage(INDEX_DEVICELOCATION, (Hashtable)idparam, target, null);
                    if (err != null)
                    {
                        return err;
                    }

                    err = SendMessage(INDEX_DEVICETYPE, (Hashtable)idparam, target, null);
                    if (err != null)
                    {
                        return err;
                    }

                    int mLocation = CheckMemory();
                    if (mLocation == -1)
                    {
                        // Unlike the read path, a missing device on a write is reported as an
                        // error.
                        return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
                    }

                    // Passing toset as the value makes the helper send a SET instead of a GET; the
                    // first integer of the reply is returned as the status.
                    err = SendMessage(INDEX_STATUS, (Hashtable)idparam, target, new int[] { hrDeviceIndex, mLocation }, toset);
                    if (err != null)
                    {
                        return err;
                    }

                    return new RequestResult(cxDataArray[INDEX_STATUS].getIntegerAt(0));
                default:
                    return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

        }

        /// <summary>
        /// Walks the location and type columns in step by row position, which assumes both replies
        /// list the rows in the same order. Returns the sub-index of the first matching row, or -1
        /// when no row matches or the location column is empty.
        /// </summary>
        private int CheckMemory()
        {
            int memoryLocation = -1;
            int count = cxDataArray[INDEX_DEVICELOCATION].Count;
            for (int i = 0; i < count; i++)
            {
                int location = cxDataArray[INDEX_DEVICELOCATION].getIntegerAt(i);
                int type = cxDataArray[INDEX_DEVICETYPE].getIntegerAt(i);
                if (CheckNeededDevice(location, type))
                {
                    // The status request needs the row's sub-index, not its location value.
                    memoryLocation = (int)cxDataArray[INDEX_DEVICELOCATION].getSubAt(i);
                    break;
                }
            }
            return memoryLocation;
        }

        private bool CheckNeededDevice(int deviceLocation, int deviceType)
        {
            bool neededDevice = false;
            foreach (int location in MEMORY_LOCATION)
            {
                if (location == deviceLocation && MEMORY_TYPE == deviceType)
                {
                    neededDevice = true;
                    break;
                }
            }
            return neededDevice;
        }

        /// <summary>
        /// GET form of the helper: a null value selects GET in the full overload.
        /// </summary>
        private RequestResult SendMessage(int index, Hashtable idparam, Target dt, int[] indexes)
        {
            return SendMessage(index, idparam, dt, indexes, null);
        }
        
        /// <summary>
        /// Builds one message for keys[index], appends each given index in order, and stores the
        /// reply in cxDataArray[index]. It returns an error result only when the context reports an
        /// error.
        /// </summary>
        private RequestResult SendMessage(int index, Hashtable idparam, Target dt, int[] indexes, object valueToSet)
        {
            AdaptorMessage message = AdaptorMessage.create(this.adaptor);
            message.Key = keys[index];
            message.setParameter(idparam);

            if ((indexes != null) && (indexes.Length > 0))
            {
                foreach (int i in indexes)
                {
                    message.addIndex(i);
                }
            }

            // A null value means a read; any other value is written.
            if (valueToSet == null)
            {
                message.setType(AdaptorMessage.GET);
            }
            else
            {
                message.setType(AdaptorMessage.SET);
                // The caller's idparam table is changed in place, so it still holds snmp-reset =
                // true after the call, whether or not the key existed before.
                if (idparam.ContainsKey("snmp-reset"))
                {
                    idparam["snmp-reset"] = true;
                }
                else
                {
                    idparam.Add("snmp-reset", true);
                }
                message.Value = valueToSet;
            }
            
            cxDataArray[index] = context.sendMessage(adaptor, dt, message);
            ErrorObject err = context.getError();
            if (err.Error)
            {
                return new ErrorResult(err);
            }
            return null;
        }
    }
}
