/*
 * Reports whether a duplex unit is present as Yes or No, by reading the media path type at device
 * index 1 and path index 2 over SNMP. Success gives Yes. A NoSuchName error, compared against
 * SNMP_NO_SUCH_NAME, gives No. Any other error becomes an ErrorResult. The content of the reply is
 * never examined.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Operators;
using OBROVIK.Utility.FeatureSupport;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// 両面印刷ユニット設定のオペレータクラス
    /// </summary>
    public class DuplexerOp : OperatorImpl
    {
        /// <summary>
        /// No
        /// </summary>
        private const string NO_DUPLEXER = "No";

        /// <summary>
        /// Yes
        /// </summary>
        private const string YES_DUPLEXER = "Yes";

        /// <summary>
        /// 配列添え字(両面印刷)
        /// </summary>
        private const int INDEX_DUPLEXER = 0;

        /// <summary>
        /// キー値配列
        /// </summary>
        private string[] keyArray;

        /// <summary>
        /// Index
        /// </summary>
        private int hrDeviceIndex = 1;

        /// <summary>
        /// Index
        /// </summary>
        private int prtMediaPathIndex = 2;

        #region コンストラクタ

        /// <summary>
        /// 初期化処理を実行するコンストラクタ
        /// </summary>
        public DuplexerOp()
        {

            propID = 5009;

            // The single key is always used; sendMessage does not use its index argument to pick
            // it.
            keyArray = new string[]
            {
                "prtMediaPathType"      // 0
            };
        }
        #endregion 

        /// <summary>
        /// アダプタタイプを取得する
        /// </summary>
        /// <remarks>アダプタタイプを取得する</remarks>
        /// <returns>
        /// Snmp</returns>
        public override String[] GetAdaptorType()
        {
            return new String[] { Adaptor.ADAPTOR_TYPE_SNMP };
        }

        /// <summary>
        /// 両面印刷ユニットのプロパティ値を取得する
        /// </summary>
        /// <remarks>下記のエラーが発生した場合は、<br />
        /// SnmpError -> SnmpErrorResult <br /></remarks>
        /// <param name="idparam">DOMのメディア属性 HashTable</param>
        /// <returns>戻り値については、返答結果に依存します。
        /// 「Yes」 RequestResult型 文字列
        /// 「No」 RequestResult型 文字列</returns>
        public override RequestResult GetProperty(Object idparam)
        {
            // When the operator is not valid, null is returned instead of a Yes or No.
            if (!IsValid())
            {
                return null;
            }

            return sendMessage(INDEX_DUPLEXER, (Hashtable)idparam, target);

        }

        /// <summary>
        /// メッセージ送信内部処理
        /// </summary>
        /// <param name="index">配列添え字</param>
        /// <param name="idparam"></param>
        /// <param name="dt">対象ターゲット情報[無い場合はnull]</param>
        /// <returns></returns>
        private RequestResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage m = AdaptorMessage.create(adaptor);
            // プロパティに紐づくキーを設定します
            m.Key = keyArray[0];

            // プロパティの種別を設定します
            m.setType(AdaptorMessage.TYPE_GET);

            //INDEXを設定
            m.addIndex(hrDeviceIndex);
            // Path index 2 is fixed. Whether that row exists is the only fact the result reflects.
            m.addIndex(prtMediaPathIndex);

            // パラメーターを設定します
            m.setParameter(idparam);
            // The reply is discarded; only the error state read next decides the answer.
            context.sendMessage(adaptor, dt, m);

            // エラーデータを取得します
            ErrorObject errObj = context.getError();

            // 処理結果としてのRequestResultを作成します。
            RequestResult reqRet;

            // errObjに値がセットされているかチェックします
            if (errObj.Error)
            {
                // A NoSuchName error means the indexed path is missing, and it is reported as a
                // normal No result, not as an error.
                if (errObj.Code == SNMP_NO_SUCH_NAME)
                {
                    //NoSuchNameエラーの場合はNoを格納し、正常終了する
                    reqRet = new RequestResult(NO_DUPLEXER);
                }
                else
                {
                    // エラーの場合はErrorResultを作成します(コードからエラーメッセージは生成される)
                    reqRet = new ErrorResult(errObj);
                }
            }
            else
            {
                // Any error-free reply means Yes, whatever path type it holds.
                reqRet = new RequestResult(YES_DUPLEXER);
            }

            return reqRet;
        }

    }
}
