/*
 * Reads and sets the lock state of the interface whose type value is 3, over the Snmp adaptor,
 * using the kmGrowthModel lock-type and lock-state keys. GetProperty and SetProperty both start
 * with GetInterfaceType, which GETs the type key and takes the sub-index of the first matching
 * row. They then GET or SET the state key at that index through SendMessage. SendMessage stores
 * each reply in cxDataArray by key position, and CheckIFState turns the state reply into "On",
 * "Off" or "Unknown". Any adaptor error is returned as an ErrorResult and ends the sequence.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class IFBlockFAXOp : OperatorImpl
    {
        /// <summary>
        /// The constructor assigns this value to propID.
        /// </summary>
        private static readonly int propertyId = 5195;
        /// <summary>
        /// The row value that GetInterfaceType looks for in the lock-type reply.
        /// </summary>
        private static readonly int interfaceType = 3;
        private const int kmGrowthModelIndex = 1;
        private const int LOCK_TYPE_INDEX = 0;
        private const int LOCK_STATE_INDEX = 1;
        private string[] keys;
        /// <summary>
        /// Holds the last reply per key: slot 0 for the type query and slot 1 for the state read or
        /// write. CheckIFState reads slot 1.
        /// </summary>
        private ContextData[] cxDataArray;

        /// <summary>
        /// The IFValue
        /// </summary>
        public enum IFValue
        {
            /// <summary>
            /// ON
            /// </summary>
            On = 1,
            /// <summary>
            /// OFF
            /// </summary>
            Off = 0,
            /// <summary>
            /// Unknown
            /// </summary>
            Unknown = -1,
        }

        public IFBlockFAXOp()
        {
            // Key order matters, because SendMessage is called with 0 for the type lookup and 1
            // for the state.
            this.keys = new string[] { "kmGrowthModelLogicalInterfaceLockType", "kmGrowthModelLogicalInterfaceLockState" };
            this.cxDataArray = new ContextData[this.keys.Length];

            this.propID = IFBlockFAXOp.propertyId;
        }

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        public override RequestResult GetProperty(object idparam)
        {
            int index;
            // Takes two round trips: the type lookup, then a GET of the state at the index it
            // found.
            RequestResult result = this.GetInterfaceType(idparam, out index);
            if (result != null)
            {
                return result;
            }

            // GetState
            result = this.SendMessage(1, (System.Collections.Hashtable)idparam, new int[] { index }, null);
            if (result != null)
            {
                return result;
            }

            return new RequestResult(this.CheckIFState());
        }

        /// <summary>
        /// GETs key 0 with no index and scans the reply rows for the first value equal to 3, taking
        /// that row's sub-index. For example, rows with values 1 and 3 and sub-indexes 1 and 2 give
        /// index 2. If no row matches, the result is OP_NOT_SUPPORTED; a null return means success
        /// and index is set.
        /// </summary>
        private RequestResult GetInterfaceType(object idparam, out int index)
        {
            index = -1;

            // GetType
            var result = this.SendMessage(0, idparam as System.Collections.Hashtable, null, null);
            if (result != null)
            {
                return result;
            }
            for (int i = 0; i < this.cxDataArray[0].Count; i++)
            {
                if (this.cxDataArray[0].getIntAt(i) == IFBlockFAXOp.interfaceType)
                {
                    index = (int)this.cxDataArray[0].getSubAt(i);
                    break;
                }
            }
            if (index == -1)
            {
                return new ErrorResult(new ErrorObject(Operator_Fields.OP_NOT_SUPPORTED));
            }
            return null;
        }

        /// <summary>
        /// Uses only the first integer of the state reply: 0 gives "Off", 1 gives "On", and
        /// anything else, such as 2, gives "Unknown".
        /// </summary>
        private string CheckIFState()
        {
            int ifState = this.cxDataArray[1].getIntAt(0);
            string value = null;
            switch (ifState)
            {
                case (int)IFValue.Off:
                    value = IFValue.Off.ToString();
                    break;
                case (int)IFValue.On:
                    value = IFValue.On.ToString();
                    break;
                default:
                    value = IFValue.Unknown.ToString();
                    break;
            }

            return value;
        }

        /// <summary>
        /// Sets the property
        /// </summary>
        /// <returns>The result</returns>
        public override RequestResult SetProperty(object idparam, object valueToSet)
        {
            // An invalid operator is reported here as OP_READ_ONLY.
            if (!this.IsValid())
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }

            if (!this.isWritable)
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }

            int state = -1;
            // Enum.TryParse is case-sensitive here and also accepts numeric text. Text that fails
            // to parse, such as "on", leaves state at -1, and "Unknown" itself parses to -1.
            if (valueToSet is string)
            {
                IFValue innerValue = IFValue.Unknown;
                if (Enum.TryParse<IFValue>(valueToSet as string, out innerValue))
                {
                    state = (int)innerValue;
                }
            }
            // An int is used unchanged, so any value except -1 goes to the device. Other types
            // leave -1 and are rejected.
            if (valueToSet is int)
            {
                state = (int)valueToSet;
            }
            if (state == -1)
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            //GetType
            int index = 0;
            // The type is looked up again before each write, so the state is set at the index the
            // device reports now.
            RequestResult result = this.GetInterfaceType(idparam, out index);
            if (result != null)
            {
                return result;
            }

            //SetState
            result = this.SendMessage(1, idparam as System.Collections.Hashtable, new int[] { index }, state);
            if (result != null)
            {
                return result;
            }

            // The returned string reflects the state in the SET reply, not the requested value.
            return new RequestResult(this.CheckIFState());
        }

        /// <summary>
        /// Builds one message for keys[index] and adds each given SNMP index; a null value means
        /// GET, anything else means SET with that payload. The reply goes into cxDataArray[index]
        /// before the error check. The method returns an ErrorResult on a context error and null
        /// otherwise.
        /// </summary>
        private RequestResult SendMessage(int index, System.Collections.Hashtable idparam, int[] indexes, object value)
        {
            AdaptorMessage cxSnmpMessage = AdaptorMessage.create(this.adaptor);
            cxSnmpMessage.Key = this.keys[index];
            cxSnmpMessage.setParameter(idparam);
            if (indexes != null && indexes.Length != 0)
            {
                foreach (int i in indexes)
                {
                    cxSnmpMessage.addIndex(i);
                }
            }
            if (value == null)
            {
                cxSnmpMessage.setType(AdaptorMessage.GET);
            }
            else
            {
                cxSnmpMessage.setType(AdaptorMessage.SET);
                // For a SET, the snmp-reset entry is added to or overwritten in the caller's
                // Hashtable, so the caller sees it afterwards. A null idparam throws at this
                // point.
                if (idparam.ContainsKey("snmp-reset"))
                {
                    idparam["snmp-reset"] = true;
                }
                else
                {
                    idparam.Add("snmp-reset", true);
                }
                cxSnmpMessage.Value = value;
            }

            cxDataArray[index] = context.sendMessage(adaptor, this.target, cxSnmpMessage);

            ErrorObject cxError = context.getError();
            if (cxError.Error)
            {
                return new ErrorResult(cxError);
            }

            return null;
        }
    }
}
