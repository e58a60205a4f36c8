/*
 * Provides a base operator that reads and writes one interface's lock state over the Snmp adaptor.
 * Subclasses supply the property ID and interface type, and may replace the key names. Each call
 * first GETs Keys[0] with no index, finds the first reply row whose value equals the interface
 * type and takes its sub-index. It then GETs or SETs Keys[1] at that index. Replies are kept in
 * cxDataArray, which is recreated on every call, and the state reply becomes "On", "Off" or
 * "Unknown". A missing type gives OP_NOT_SUPPORTED, and adaptor errors become ErrorResults.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// IF 通信制御
    /// </summary>
    public class IFBlockOp : OperatorImpl
    {
        #region --- Constants

        /// <summary>
        /// IF Type
        /// </summary>
        public enum IFTypes
        {
            /// <summary>
            /// USB Device
            /// </summary>
            USBDevice = 1,
            /// <summary>
            /// KUIO1
            /// </summary>
            KUIO1 = 2,
            /// <summary>
            /// KUIO2
            /// </summary>
            KUIO2 = 3,
            /// <summary>
            /// Parllel I/F
            /// </summary>
            Parallel = 4,
            /// <summary>
            /// USB Host
            /// </summary>
            USBHost = 10,
            /// <summary>
            /// USB Host2
            /// </summary>
            USBHost2 = 11,
            /// <summary>
            /// Undef
            /// </summary>
            Unknown = -1,
        };

        /// <summary>
        /// ON/OFF name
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
            /// Undef.
            /// </summary>
            Unknown = -1,
        };

        /// <summary>
        /// Index of the type of interface
        /// </summary>
        private const int INDEX_IF_TYPE = 0;
        /// <summary>
        /// Index of the interface state
        /// </summary>
        private const int INDEX_IF_STATE = 1;
        #endregion

        #region --- Fields

        /// <summary>
        /// Holds two key names in fixed order, the type key then the state key. Subclasses may
        /// replace the array after the base constructor runs, but it needs at least two entries
        /// because SendMessage uses Keys[1].
        /// </summary>
        protected string[] Keys;

        /// <summary>
        /// Send&amp;Receive応答バッファ
        /// </summary>
        private ContextData[] cxDataArray;

        /// <summary>
        /// The row value searched for in the type reply, fixed per instance from the constructor
        /// argument.
        /// </summary>
        private readonly int INTERFACE_TYPE;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IFBlockOp(int propID, int interfaceType)
        {
            this.propID = propID;
            this.INTERFACE_TYPE = interfaceType;

            // These are the default key pair; IFBlockUsbStorageOp replaces it with its own pair.
            this.Keys = new String[] { "kmInterfaceLockType", "kmInterfaceLockState" };
        }

        /// <summary>
        /// 指定機種でサポートする通信方式を取得する
        /// </summary>
        /// <returns>通信方式を示す文字列</returns>
        public override String[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        /// <summary>
        /// IF 制御値の取得
        /// </summary>
        public override RequestResult GetProperty(object idparam)
        {
            // When IsValid fails, the method returns null rather than an error result.
            if (!IsValid())
            {
                return null;
            }

            // The buffers are recreated on every call, so CheckIFState never reads a reply left
            // over from an earlier call.
            cxDataArray = new ContextData[Keys.Length];

            //  --- TYPE
            RequestResult reqres = this.SendMessage(0, (idparam as System.Collections.Hashtable), base.target, null, null);
            if (reqres != null)
            {
                return reqres;
            }

            int index = -1;
            // Only the first matching row is used. For example, rows with values 1, 2 and 10 and
            // sub-indexes 1, 2 and 3 give index 2 for interface type 2.
            for (int i = 0; i < cxDataArray[0].Count; i++)
            {
                if (cxDataArray[0].getIntAt(i) == this.INTERFACE_TYPE)
                {
                    index = (int)cxDataArray[0].getSubAt(i);
                    break;
                }
            }

            // When no row carries the interface type, the property is reported as
            // OP_NOT_SUPPORTED.
            if (index == -1)
            {
                return new ErrorResult(new ErrorObject(Operator_Fields.OP_NOT_SUPPORTED));
            }

            // --- GET
            reqres = this.SendMessage(1, idparam as System.Collections.Hashtable, base.target, new int[] { index }, null
);
            if (reqres != null)
            {
                return reqres;
            }

            return new RequestResult(this.CheckIFState());
        }

        private String CheckIFState()
        {
            // Reads only the first integer of the state reply; any value other than 0 or 1 maps to
            // Unknown.
            int ifState = cxDataArray[1].getIntAt(0);
            if (ifState == (int)IFValue.Off) // 無効
            {
                return IFValue.Off.ToString();
            }
            else if (ifState == (int)IFValue.On)
            {
                return IFValue.On.ToString();
            }
            else
            {
                return IFValue.Unknown.ToString();
            }
        }

        /// <summary>
        /// IF 制御値の更新
        /// </summary>
        public override RequestResult SetProperty(object idparam, object valueToSet)
        {
            if (!this.IsValid())
            {
                // An invalid operator returns null here, just as GetProperty does.
                return null;
            }

            if (!isWritable)
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }

            int state = -1;
            if (valueToSet is String)
            {
                // Enum.Parse is case-sensitive here and accepts numeric text as well. A parse
                // failure is swallowed and leaves state at -1, and "Unknown" parses to -1, so both
                // are rejected below.
                try
                {
                    state = (int)(IFValue)Enum.Parse(typeof(IFValue), valueToSet.ToString());
                }
                catch
                {
                    /*do nothing*/
                }
            }
            else if (valueToSet is int)
            {
                // An int passes through unchanged, so any value except -1 is sent to the device.
                state = (int)valueToSet;
            }
            else
            {
                // Types other than string or int are rejected before any device traffic.
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            if (state == -1)
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            // The buffers are recreated and the type lookup repeated before each write, so the
            // state is set at the current index.
            cxDataArray = new ContextData[Keys.Length];

            //  --- TYPE
            RequestResult reqres = this.SendMessage(0, (idparam as System.Collections.Hashtable), target, null, null);
            if (reqres != null)
            {
                return reqres;
            }

            int index = -1;
            for (int i = 0; i < cxDataArray[0].Count; i++)
            {
                if (cxDataArray[0].getIntAt(i) == this.INTERFACE_TYPE)
                {
                    index = (int)cxDataArray[0].getSubAt(i);
                    break;
                }
            }

            if (index == -1)
            {
                return new ErrorResult(new ErrorObject(Operator_Fields.OP_NOT_SUPPORTED));
            }

            // --- SET STATE
            reqres = this.SendMessage(1, (idparam as System.Collections.Hashtable), target, new int[] { index }, state);
            if (reqres != null)
            {
                return reqres;
            }

            // The returned string comes from the SET reply, not from the requested value.
            return new RequestResult(this.CheckIFState());
        }

        /// <summary>
        /// SNMP フレームを生成し、送信する。
        /// </summary>
        /// <param name="index">キーのインデックス</param>
        /// <param name="idparam">プロパティID 情報</param>
        /// <param name="indexes">SNMP インデックスリスト</param>
        /// <param name="value">SetRequest データ</param>
        private RequestResult SendMessage(int index, System.Collections.Hashtable idparam, Core.Adaptors.Target dt, int[] indexes, object value)
        {
            // dt is the target chosen by the caller. A null value selects GET; anything else
            // selects SET with that payload. The reply is stored in cxDataArray[index] before the
            // error check, and an ErrorResult is returned on a context error, null otherwise.
            AdaptorMessage cxSnmpMessage = AdaptorMessage.create(adaptor);
            cxSnmpMessage.Key = Keys[index];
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
                // Hashtable, so a null idparam throws here.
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

            cxDataArray[index] = context.sendMessage(adaptor, dt, cxSnmpMessage);

            ErrorObject cxError = context.getError();
            if (cxError.Error)
            {
                return new ErrorResult(cxError);
            }

            return null;
        }
    }
}
