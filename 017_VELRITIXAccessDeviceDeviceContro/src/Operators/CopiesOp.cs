/*
 * Reads and writes the copy count over SNMP under the key kcprtCopyCount. init first runs the base
 * initialisation. It then asks a UiSupportedParameterOp, set up for property 2104456, for a
 * two-element vector that replaces the default limits of 1 and 999. SetProperty accepts an int or
 * a numeric string, checks it against those limits, sends it with the device index, and returns
 * the integer in the reply. GetProperty sends the key without indexes and returns the reply's
 * first integer.
 */
using System;
using System.Collections;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// 印刷部数のオペレータクラス
    /// </summary>
    public class CopiesOp : OperatorImpl
    {
        /// <summary>
        /// キー
        /// </summary>
        private String key;

        /// <summary>
        /// コンテキストデータ
        /// </summary>
        private ContextData cxData;

        /// <summary>
        /// Index
        /// </summary>
        private int hrDeviceIndex = 1;

        /// <summary>
        /// 部数のSupportedParameterオペレータクラスを格納する
        /// </summary>
        private UiSupportedParameterOp parametOp = new UiSupportedParameterOp();

        /// <summary>
        /// 印刷部数のプロパティ設定値の最小値
        /// </summary>
        private int MIN_VALUE = 1;

        /// <summary>
        /// 印刷部数のプロパティ設定値の最大値
        /// </summary>
        private int MAX_VALUE = 999;

        #region コンストラクタ

        /// <summary>
        /// 初期化処理を実行するコンストラクタ
        /// </summary>
        public CopiesOp()
        {

            propID = 5025;
            // The same key is used for the get and the set message.
            key = "kcprtCopyCount";
        }
        #endregion 

        /// <summary>
        /// アダプタタイプを取得する
        /// </summary>
        public override String[] GetAdaptorType()
        {
            return new String[] { Adaptor.ADAPTOR_TYPE_SNMP };
        }

        /// <summary>
        /// 初期化を実施する
        /// </summary>
        /// <param name="modelName">モデル名</param>
        /// <param name="propID">プロパティID</param>
        /// <returns>処理結果のコード</returns>
        public override int init(String modelName, int propID)
        {
            //共通の初期化処理は親クラスの処理に任せる
            int intRet = base.init(modelName, propID);
            // A base failure code is returned as-is, and the limits are then left at their
            // defaults.
            if (intRet != 0)
            {
                return intRet;
            }

            //部数のSupportedParameterオペレータクラスから、設定値の最小値、最大値を取得する
            parametOp.init(modelName, 2104456);
            // The supported-parameter operator is initialised and given its property ID before its
            // GetProperty is called.
            parametOp.SetPropertyID(2104456);

            RequestResult result = parametOp.GetProperty(null);
            // The reply must be a vector of exactly two elements, min then max. Any other shape
            // fails init with OP_UNEXPECTED_RESPONSE, and the limits keep their defaults.
            if (result.isError() || result.Type != RequestResult.TYPE_VECTOR || result.VectorValue.Count != 2)
            {
                return Operator_Fields.OP_UNEXPECTED_RESPONSE;
            }

            // Convert.ToInt32 accepts numeric elements or numeric strings. An element it cannot
            // convert throws here instead of returning a code.
            MIN_VALUE = Convert.ToInt32(result.VectorValue[0]);
            MAX_VALUE = Convert.ToInt32(result.VectorValue[1]);

            // intRet is 0 here, so success is reported only after both limits are loaded.
            return intRet;
        }

        /// <summary>
        /// 印刷部数のプロパティ値を取得する
        /// </summary>
        /// <remarks>下記のエラーが発生した場合は、<br />
        /// SnmpError -> SnmpErrorResult<br />
        /// 戻り値については、返答結果に依存します。<br /></remarks>
        /// <param name="idparam">デバイスドライバに対応したパラメーター。</param>
        /// <returns>RequestResult データ結果</returns>
        public override RequestResult GetProperty(Object idparam)
        {
            // When the operator is not valid, null is returned instead of an ErrorResult.
            if (!IsValid())
            {
                return null;
            }

            // The get message adds no index, while SetProperty adds hrDeviceIndex.
            AdaptorMessage m = AdaptorMessage.create(adaptor);

            // プロパティに紐づくキーを設定します
            m.Key = key;

            // プロパティの種別を設定します
            m.setType(AdaptorMessage.TYPE_GET);

            // パラメーターを設定します
            m.setParameter((Hashtable)idparam);

            // SNMP通信を実施します
            cxData = context.sendMessage(adaptor, target, m);

            // エラーデータを取得します
            ErrorObject errObj = context.getError();

            // 処理結果としてのRequestResultを作成します。
            RequestResult reqRet;

            // errObjに値がセットされているかチェックします
            if (errObj.Error)
            {
                // エラーの場合はErrorResultを作成します(コードからエラーメッセージは生成される)
                reqRet = new ErrorResult(errObj);
            }
            else
            {
                // Only the first integer of the reply is returned.
                reqRet = new RequestResult(cxData.getIntegerAt(0));
            }

            return reqRet; // 戻り値
        }

        /// <summary>
        /// 印刷部数のプロパティ値を設定する
        /// </summary>
        /// <remarks>下記のエラーが発生した場合は、<br />
        /// SnmpError -> SnmpErrorResult<br />
        /// InvalidParameterError or ReadOnlyError -> ErrorResult <br />
        /// 戻り値については、返答結果に依存します。</remarks>
        /// <param name="idparam">DOMのメディア属性 HashTable</param>
        /// <param name="value">設定値 Int</param>
        /// <returns>RequestResult データ結果</returns>
        public override RequestResult SetProperty(Object idparam, Object value)
        {
            if (!IsValid())
            {
                return null;
            }

            RequestResult reqRetErr;

            // Writability is checked before the value.
            if (!isWritable)
            {
                reqRetErr = new ErrorResult(Operator_Fields.OP_READ_ONLY);
                return reqRetErr;
            }

            // Only int or string pass. Null and any other type are OP_INVALID_PARAMETER.
            if (!(value is int) && !(value is string))
            {
                reqRetErr = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                return reqRetErr;
            }

            int intValue;
            if (value is string)
            {
                // A string that is not numeric, or is out of the int range, is turned into
                // OP_INVALID_PARAMETER.
                if (!int.TryParse((string)value, out intValue))
                {
                    reqRetErr = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                    return reqRetErr;
                }
            }
            else
            {
                intValue = (int)value;
            }

            // Both limits are inclusive. With the defaults, 1 and 999 pass, while 0 and 1000 are
            // OP_INVALID_PARAMETER.
            if (intValue < MIN_VALUE || MAX_VALUE < intValue)
            {
                reqRetErr = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                return reqRetErr;
            }

            // The message is built only after validation, so a refused value sends nothing to the
            // device.
            AdaptorMessage m = AdaptorMessage.create(adaptor);

            // プロパティに紐づくキーを設定します
            m.Key = key;

            // プロパティの種別を設定します
            m.setType(AdaptorMessage.TYPE_SET);

            //INDEXを設定
            m.addIndex(hrDeviceIndex);

            // パラメーターを設定します
            m.setParameter((Hashtable)idparam);

            // 設定するデータを設定します
            m.Value = intValue;

            // SNMP通信を実施します
            cxData = context.sendMessage(adaptor, target, m);

            // エラーデータを取得します
            ErrorObject errObj = context.getError();

            RequestResult reqRet;

            // errObjに値がセットされているかチェックします
            if (errObj.Error)
            {
                reqRet = new ErrorResult(errObj);
            }
            else
            {
                // The result is the device's reply after the set, not the value that was sent.
                reqRet = new RequestResult(cxData.getIntegerAt(0));
            }

            return reqRet;
        }
    }
}
