/*
 * Reads the device model name over Snmp by trying four keys in a fixed order:
 * kcprtGeneralModelName, hrDeviceDescr, lexModelName, then rBasedModelName. sendMessage stores
 * each reply in the cxDataArray slot for its key. The first key whose request reports no context
 * error decides the result, through toRequestResult and the virtual getModelName.
 * OP_UNEXPECTED_RESPONSE is returned only when all four requests report errors.
 */
using System;
using System.Collections;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// モデル名のオペレーター<br />
	/// </summary>
	public class ModelNameOp : OperatorImpl
	{
		/// <summary>
		/// Positions in keyArray and cxDataArray, and the order in which GetProperty tries the
		/// keys.
		/// </summary>
		private const int INDEX_KC_NAME		= 0;
		private const int INDEX_HR_DESCR	= 1;
		private const int INDEX_LEX_NAME	= 2;
		private const int INDEX_R_NAME		= 3;

		private string[] keyArray;
		private ContextData[] cxDataArray;

		/// <summary>
		/// ModelNameOpのコンストラクタ
		/// </summary>
		public ModelNameOp()
		{
			this.propID = (int)DeviceProperty.Model;

			this.keyArray = new string[4] { "kcprtGeneralModelName", "hrDeviceDescr", "lexModelName", "rBasedModelName"};
			
		}

		/// <summary>
		/// 取得可能なアダプタ名を取得する<br />
		/// </summary>
		/// <returns>取得可能アダプタ名リスト</returns>
		public override string[] GetAdaptorType()
		{
			return new string[] { "Snmp" };
		}

		/// <summary>
		/// モデル名の属性を取得する<br />
		/// </summary>
		/// <param name="idparam">指示情報</param>
		/// <returns>成功時モデル名、失敗時ErrorResult</returns>
		public override RequestResult GetProperty(object idparam)
		{
			if ( this.IsValid() == false )
			{
				// An invalid state returns null, not an ErrorResult.
				return null;
			}

			ErrorResult err;
			// Recreated on each call, so slots for keys not tried this time stay null.
			this.cxDataArray = new ContextData[this.keyArray.Length];

			// まず、「kcprtGeneralModelName」を取得し、結果を確認。
			err = this.sendMessage(ModelNameOp.INDEX_KC_NAME, (Hashtable)idparam, this.target);
			if (err == null)
			{
				// A reply with no context error ends the search even if its string is null. In
				// that case toRequestResult returns OP_UNEXPECTED_RESPONSE instead of moving on to
				// the next key.
				return this.toRequestResult(ModelNameOp.INDEX_KC_NAME);
			}

			// 結果が読み取れなかった場合はSNMPのhrDeviceDescrを取得。
			err = this.sendMessage(ModelNameOp.INDEX_HR_DESCR, (Hashtable)idparam, this.target);
			if (err == null)
			{
				return this.toRequestResult(ModelNameOp.INDEX_HR_DESCR);
			}

			// hrDeviceDescrも読み取れなかったら、lexModelNameを取得。
			err = this.sendMessage(ModelNameOp.INDEX_LEX_NAME, (Hashtable)idparam, this.target);
			if (err == null)
			{
				return this.toRequestResult(ModelNameOp.INDEX_LEX_NAME);
			}

			// lexModelNameも読み取れなかったら、rBasedModelNameを取得。なかったら諦める。
			err = this.sendMessage(ModelNameOp.INDEX_R_NAME, (Hashtable)idparam, this.target);
			if (err == null)
			{
				return this.toRequestResult(ModelNameOp.INDEX_R_NAME);
			}

			return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);

		}
		
		/// <summary>
		/// リクエスト結果のコンバートを行う
		/// </summary>
		/// <param name="index">検索順</param>
		/// <returns>Requestに適した引数</returns>
		private	RequestResult toRequestResult(int index)
		{
			RequestResult req;

			ArrayList index1 = this.cxDataArray[index].SubList;
			string modelName = this.getModelName(index);

			if (modelName != null)
			{
				req = new RequestResult(modelName);
				req.Index = index1;
			} 
			else 
			{
				req = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return req;

		}

		#region 仮想関数

		/// <summary>
		/// モデル名の取得
		/// </summary>
		/// <param name="index">取得インデックス</param>
		/// <returns></returns>
		public virtual string getModelName( int index )
		{
			// Virtual so a subclass can pick or reshape the string. The base returns the reply's
			// first string, using INDEX_KC_NAME (0) as a position, not as a key choice.
			return this.cxDataArray[index].getStringAt(ModelNameOp.INDEX_KC_NAME );
		}

		/// <summary>
		/// SNMPの送受信
		/// </summary>
		/// <param name="index">キーのインデックス</param>
		/// <param name="idparam">コンテキスト（Request / Respose）</param>
		/// <param name="dt">ターゲット</param>
		/// <returns></returns>
		private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
		{
			AdaptorMessage message = AdaptorMessage.create(this.adaptor);
			message.Key = this.keyArray[index];
			message.setType			(AdaptorMessage.TypeRequest);
			message.setParameter	(idparam);

			// Writes only this key's slot, so toRequestResult must be called with the same index.
			this.cxDataArray[index] = this.context.sendMessage(this.adaptor, dt, message);

			ErrorObject err = this.context.getError();

			if (err.Error)
			{
				return new ErrorResult(err);
			}

			return null;
		} 
		#endregion
	}
}
