/*
 * Reads and writes the SNMP v1/v2 write community name as a string through the "Snmp" adaptor.
 * GetProperty and SetProperty each first check IsValid, then build a new cxDataArray and call
 * sendMessage. sendMessage sends a GET or SET message under the key kmsvV1writeCommunity at
 * network index 1 and stores the reply. If the context reports an error, that error is returned at
 * once. Otherwise toRequestResult builds the result from the stored reply, cutting the string at
 * its first NUL character.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// 書込みCommunity名
	/// </summary>
	public class SNMPv1v2WriteCommunityOp : OperatorImpl
	{
		/// <summary>
		/// ネットワーク添字
		/// </summary>
		private const int kmNetworkIndex = 1;
		/// <summary>
		/// 書込みCommunity名
		/// </summary>
		private const int INDEX_WRITECOMMUNITY = 0;
		
		/// <summary>
		/// キー配列
		/// </summary>
		private string[] keyArray;
		
		/// <summary>
		/// Context配列
		/// </summary>
		private ContextData[] cxDataArray;
		
		/// <summary>
		/// コンストラクター。
		/// </summary>
		public SNMPv1v2WriteCommunityOp()
		{
			propID = 0x279E;
			keyArray = new string[] { "kmsvV1writeCommunity" };
		}
		
		/// <summary>
		/// アダプター名取得。
		/// </summary>
		/// <returns>アダプター名</returns>
		public override string[] GetAdaptorType()
		{
			return new string[] { "Snmp" };
		}
		
		/// <summary>
		/// 読取。
		/// </summary>
		/// <param name="idparam">プロパティパラメーター</param>
		/// <returns>結果</returns>
		public override RequestResult GetProperty(object idparam)
		{
			if (!IsValid()) {
				return null;
			}
			// A new array on each call means toRequestResult only ever reads the reply to this
			// request.
			this.cxDataArray = new ContextData[this.keyArray.Length];
			RequestResult ret = null;
			ret = this.sendMessage(INDEX_WRITECOMMUNITY, (System.Collections.Hashtable)idparam, target, null);
			if (ret != null) {
				return ret;
			}
			return this.toRequestResult();
		}
		
		/// <summary>
		/// 書込み。
		/// </summary>
		/// <param name="idparam">プロパティパラメーター</param>
		/// <param name="value">書込み対象データ</param>
		/// <returns>結果</returns>
		public override RequestResult SetProperty(object idparam, object value)
		{
			if (!IsValid()) {
				return null;
			}
			this.cxDataArray = new ContextData[this.keyArray.Length];
			// A write is refused for read-only instances and for any value that is not a string,
			// before a message is sent.
			if (!this.isWritable) {
				return new ErrorResult(Operator_Fields.OP_READ_ONLY);
			}
			if (!(value is String)) {
				return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
			}
			RequestResult ret2 = this.sendMessage(INDEX_WRITECOMMUNITY, (System.Collections.Hashtable)idparam, target, value);
			if (ret2 != null) {
				return ret2;
			}
			return this.toRequestResult();
		}
		
		/// <summary>
		/// 読み書き予定の値を前もってチェックする。
		/// </summary>
		/// <param name="index">プロパティパラメーターで配列になっている場合に何番目を対象とするか</param>
		/// <param name="idparam">プロパティパラメーター</param>
		/// <param name="dt">通信対象</param>
		/// <param name="value">書込み対象データ</param>
		/// <returns>結果</returns>
		private ErrorResult sendMessage(int index, System.Collections.Hashtable idparam, Target dt, object value)
		{
			// A null value selects GET, so SetProperty must reject null before this point; its
			// String type check does so, because null is not a String.
			AdaptorMessage msg = AdaptorMessage.create(adaptor);
			msg.Key = this.keyArray[index];
			msg.addIndex(kmNetworkIndex);
			if (value == null) {
				msg.setType(AdaptorMessage.GET);
				msg.setParameter(idparam);
			} else {
				msg.setType(AdaptorMessage.SET);
				msg.setParameter(idparam);
				msg.Value = value;
			}
			// The reply is stored in the key's slot so that toRequestResult can read it after this
			// method returns null for success.
			this.cxDataArray[index] = context.sendMessage(adaptor, dt, msg);
			ErrorObject ret = context.getError();
			if (ret.Error) {
				return new ErrorResult(ret);
			}
			return null;
		}
		
		/// <summary>
		/// RequestResult型に変換。
		/// </summary>
		/// <returns>結果</returns>
		private RequestResult toRequestResult()
		{
			// The reply's SubList is passed on as the result's Index.
			System.Collections.ArrayList index = this.cxDataArray[INDEX_WRITECOMMUNITY].SubList;
			String ret = this.WriteCommunity;
			if (ret != null) {
				RequestResult ret2 = new RequestResult(ret);
				ret2.Index = index;
				return ret2;
			} else {
				return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
		}
		
		/// <summary>
		/// 書込みCommunity名取得。
		/// </summary>
		private String WriteCommunity
		{
			get
			{
				String ret = this.cxDataArray[INDEX_WRITECOMMUNITY].getStringAt(0);
				// The string is cut at its first NUL; for example, "abc\0\0" becomes "abc".
				int i = ret.IndexOf('\0');
				if (i != -1) {
					ret = ret.Substring(0, i);
				}
				return ret;
			}
		}
	}
}
