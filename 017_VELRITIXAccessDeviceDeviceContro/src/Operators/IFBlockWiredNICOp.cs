/*
 * Reads and sets the lock state of the interface whose type value is 1 over the Snmp adaptor,
 * using the kmGrowthModel lock-type and lock-state keys. It follows the same sequence as
 * IFBlockFAXOp and differs only in property 5193 and the searched type value. GetInterfaceType
 * GETs the type key and takes the first matching row's sub-index, and SendMessage then GETs or
 * SETs the state key at that index. Replies live in cxDataArray by key position, and CheckIFState
 * maps the state reply to "On", "Off" or "Unknown". Each adaptor error ends the sequence as an
 * ErrorResult.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class IFBlockWiredNICOp : OperatorImpl
    {
        /// <summary>
        /// The constructor copies this value into propID.
        /// </summary>
        private static readonly int propertyId = 5193;
        /// <summary>
        /// The row value GetInterfaceType must find in the lock-type reply.
        /// </summary>
        private static readonly int interfaceType = 1;
        private const int kmGrowthModelIndex = 1;
        private const int LOCK_TYPE_INDEX = 0;
        private const int LOCK_STATE_INDEX = 1;
        private string[] keys;
        /// <summary>
        /// Created once in the constructor and reused across calls: slot 0 holds the latest type
        /// reply and slot 1 the latest state reply.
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

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IFBlockWiredNICOp()
        {
            // SendMessage addresses these keys by position: 0 for the type query and 1 for the
            // state.
            this.keys = new string[] { "kmGrowthModelLogicalInterfaceLockType", "kmGrowthModelLogicalInterfaceLockState" };
            this.cxDataArray = new ContextData[this.keys.Length];

            this.propID = IFBlockWiredNICOp.propertyId;
        }

        /// <summary>
        /// サポートする通信方式を取得する
        /// </summary>
        /// <returns>Snmp</returns>
        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        /// <summary>
        /// 機器からIFブロックの設定を取得する
        /// </summary>
        /// <returns>取得結果</returns>
        public override RequestResult GetProperty(object idparam)
        {
            int index;
            // Unlike SetProperty, this path does no IsValid or isWritable check before the two
            // device queries.
            RequestResult result = this.GetInterfaceType(idparam, out index);
            if (result != null)
            {
                return result;
            }

            // GetState
            result = this.SendMessage(1, (idparam as System.Collections.Hashtable), new int[] { index }, null);
            if (result != null)
            {
                return result;
            }

            return new RequestResult(this.CheckIFState());
        }

        /// <summary>
        /// GETs key 0 with no index and returns the sub-index of the first reply row whose value is
        /// 1. For example, rows with values 3 and 1 and sub-indexes 4 and 5 give index 5. If
        /// nothing matches, it returns OP_NOT_SUPPORTED; null means index was found.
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
                if (this.cxDataArray[0].getIntAt(i) == IFBlockWiredNICOp.interfaceType)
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

        private string CheckIFState()
        {
            // Only the first integer of the state reply counts: 0 gives "Off", 1 gives "On", and
            // any other number gives "Unknown".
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
            // An invalid operator is reported as OP_READ_ONLY, the same error as a read-only one.
            if (!this.IsValid())
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }

            if (!this.isWritable)
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }

            int state = -1;
            // Enum.TryParse is case-sensitive and also accepts numeric text. Unparsable text, or
            // the name "Unknown", leaves state at -1.
            if (valueToSet is string)
            {
                IFValue innerValue = IFValue.Unknown;
                if (Enum.TryParse<IFValue>(valueToSet as string, out innerValue))
                {
                    state = (int)innerValue;
                }
            }
            // An int is taken as is, so any value but -1 is written. Every other type keeps -1 and
            // gets OP_INVALID_PARAMETER.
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
            // The type is looked up again before writing, so the SET goes to the index the device
            // reports at that moment.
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

            // Reports the state found in the SET reply rather than echoing the requested value.
            return new RequestResult(this.CheckIFState());
        }

        /// <summary>
        /// A null value builds a GET; otherwise it builds a SET carrying that value. Each index in
        /// indexes is added in order. The reply replaces cxDataArray[index], and a context error is
        /// returned as an ErrorResult, with null meaning success.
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
                // For a SET, the snmp-reset entry in the caller's Hashtable is forced to true,
                // whether or not it already existed.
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
