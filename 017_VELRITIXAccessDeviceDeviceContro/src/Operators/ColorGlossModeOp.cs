/*
 * Reads and writes a color gloss mode over SNMP under the key kcprtMarkerGlossMode, translating
 * between the device integer and the names in ColorGlossModeSwitch. GetProperty and SetProperty
 * each build an AdaptorMessage, send it through context, keep the reply in cxData, and pass the
 * error state read from context to ToRequestResult. ToRequestResult reads cxData through
 * GetGlossMode, so it must run only after a send has stored a reply. A set message carries the two
 * indexes hrDeviceIndex and prtMarkerIndex, while a get message carries none.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections;

using VELRITIX.AccessDevice.DeviceController.Operators;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// カラー光沢モードプロパティオペレータクラス
    /// </summary>
    public class ColorGlossModeOp : OperatorImpl
    {
        /// <summary>
        /// カラー光沢モードプロパティスイッチ定数
        /// </summary>
        public enum ColorGlossModeSwitch
        {
            /// <summary>
            /// SetGlossMode parses input against these members, and GetGlossMode names a reply by
            /// them. Low is 0 and High is 1 on the wire.
            /// </summary>
            Low = 0,
            High = 1
        }

        private string key;
        /// <summary>
        /// Holds the reply of the latest send and is overwritten by every get or set.
        /// ToRequestResult reads it indirectly through GetGlossMode.
        /// </summary>
        private ContextData cxData;
        /// <summary>
        /// hrDeviceIndex and prtMarkerIndex are only used by SetProperty, which adds them in this
        /// order.
        /// </summary>
        private int hrDeviceIndex = 1;
        private int prtMarkerIndex = 1;

        #region コンストラクタ

        /// <summary>
        /// 初期化処理を実行するコンストラクタ
        /// </summary>
        public ColorGlossModeOp()
        {

            propID = 5024;
            key = "kcprtMarkerGlossMode";
        }
        #endregion 

        /// <summary>
        /// アダプタタイプを取得する
        /// </summary>
        /// <remarks>アダプタタイプを取得する</remarks>
        /// <returns>
        /// Snmp</returns>
        public override string[] GetAdaptorType()
        {
            return new string[] { Adaptor.ADAPTOR_TYPE_SNMP };
        }

        /// <summary>
        /// カラー光沢モードのプロパティ値を取得する
        /// </summary>
        /// <remarks>下記のエラーが発生した場合は、<br />
        /// SnmpError -> SnmpErrorResult<br /></remarks>
        /// <param name="idparam">DOMのメディア属性 HashTable</param>
        /// <returns>
        /// 戻り値については、返答結果に依存します。
        /// </returns>
        public override RequestResult GetProperty(Object idparam)
        {
            // When the operator is not valid, null is returned instead of an ErrorResult, so
            // callers must handle a null result.
            if (!IsValid())
            {
                return null;
            }
            // The get message carries only the key, the type and the caller's parameters; no index
            // is added.
            AdaptorMessage m = AdaptorMessage.create(adaptor);
            m.Key = key;
            m.setType(AdaptorMessage.TYPE_GET);
            // The cast lets null through, but any non-null argument that is not a Hashtable throws
            // InvalidCastException here.
            m.setParameter((Hashtable)idparam);
            cxData = context.sendMessage(adaptor, target, m);

            // sendMessage does not report errors itself; they are read from context afterwards, so
            // this call must directly follow the send it belongs to.
            ErrorObject errObj = context.getError();

            return ToRequestResult(errObj);
        }

        /// <summary>
        /// ContextDataをRequestResultに変換する
        /// </summary>
        /// <param name="errObj">ErrorObject</param>
        /// <returns>ContextDataをRequestResultに変換した結果</returns>
        private RequestResult ToRequestResult(ErrorObject errObj)
        {
            RequestResult reqRet;

            // On error, cxData is never read, so a failed reply cannot be misread as a mode.
            if (errObj.Error)
            {
                reqRet = new ErrorResult(errObj);
            }
            else
            {
                // A reply integer that GetEnumString cannot name gives null, which becomes
                // OP_UNEXPECTED_RESPONSE.
                string retVal = GetGlossMode();
                if (retVal != null)
                {
                    reqRet = new RequestResult(retVal);
                }
                else
                {
                    // 予期しない応答だった場合
                    reqRet = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                }
            }
            return reqRet;
        }

        /// <summary>
        /// カラー光沢モードのプロパティ値を設定する
        /// </summary>
        /// <remarks>下記のエラーが発生した場合は、<br />
        /// SnmpError -> SnmpErrorResult<br />
        /// InvalidParameterError or ReadOnlyError -> ErrorResult </remarks>
        /// <param name="idparam">DOMのメディア属性 HashTable</param>
        /// <param name="value">設定値</param>
        /// <returns>
        /// 戻り値については、返答結果に依存します。
        /// </returns>
        public override RequestResult SetProperty(Object idparam, Object value)
        {
            if (!IsValid())
            {
                return null;
            }
            // Writability is checked before the value, so a read-only property reports
            // OP_READ_ONLY even when the value is also bad.
            if (!isWritable)
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }

            // Only string or int values pass. Anything else, including null, is
            // OP_INVALID_PARAMETER.
            if (!(value is string) && !(value is int))
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            // A result of -1 is treated as input that does not match ColorGlossModeSwitch.
            int temp = SetGlossMode(value);
            if (temp == -1)
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            AdaptorMessage m = AdaptorMessage.create(adaptor);
            m.Key = key;
            m.setType(AdaptorMessage.TYPE_SET);
            m.addIndex(hrDeviceIndex);
            m.addIndex(prtMarkerIndex);
            m.setParameter((Hashtable)idparam);
            m.Value = temp;
            // The reply to the set is stored in cxData. The returned result is therefore the
            // device's answer mapped back to a mode name, not an echo of the input.
            cxData = context.sendMessage(adaptor, target, m);

            ErrorObject errObj = context.getError();

            return ToRequestResult(errObj);
        }

        #region PRIVATEメソッド

        /// <summary>
        /// カラー光沢モード取得
        /// </summary>
        /// <remarks>カラー光沢モードを取得する</remarks>
        /// <returns>
        /// カラー光沢モードのHigh/LowをStringで返す</returns>
        private String GetGlossMode()
        {
            // Only the first integer of the reply is used.
            int retValue = cxData.getIntegerAt(0);
            return GetEnumString(typeof(ColorGlossModeSwitch), retValue);
        }


        /// <summary>
        /// Converts a string or int input into the ColorGlossModeSwitch integer through
        /// ParseEnumValue. SetProperty treats a result of -1 as invalid.
        /// </summary>
        private static int SetGlossMode(Object value)
        {
            return ParseEnumValue(typeof(ColorGlossModeSwitch), value);
        }
        #endregion
    }
}
