/*
 * Reads the IPv4 default gateway over Snmp from one of three keys chosen by logicType, and writes
 * it through kmIpGateway. With Light logic, GetProperty tries ipRouteNextHop and then falls back
 * to sehRouteNextHop; with any other logic it reads kmIpGateway. SendMessage stores each reply in
 * the cxDataArray slot that matches its key, and ToRequestResult and GetDefaultGateway read that
 * slot, so the array is recreated before each get or set. A write is sent only when logicType is
 * Canon.
 */
using System;
using System.Net;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// ゲートウェイアドレスの属性取得 / 設定
	/// </summary>
	public class IPv4DefaultGatewayOp : OperatorImpl
	{
		/// <summary>
		/// Positions in keyArray and cxDataArray; 0 and 1 are also used as the index of a set
		/// message.
		/// </summary>
		private const int INDEX_MIBII		= 0;
		private const int INDEX_SEH			= 1;
		private const int INDEX_GATEWAY		= 2;

		private string[] keyArray;
		private ContextData[] cxDataArray;

		/// <summary>
		/// IPv4DefaultGatewayOpのコンストラクタ
		/// </summary>
		public IPv4DefaultGatewayOp()
		{
			this.propID = (int)DeviceProperty.IPv4DefaultGateway;

			this.keyArray = new string[3] { "ipRouteNextHop", "sehRouteNextHop", "kmIpGateway" };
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
		/// ゲートウェイアドレスの取得<br />
		/// </summary>
		/// <param name="idparam">指示情報</param>
		/// <returns></returns>
		public override RequestResult GetProperty(object idparam)
		{
			if ( this.IsValid() == false )
			{
				return null;
			}

			ErrorResult err = null;
			// A fresh array on each call, so no slot keeps a reply from an earlier request.
			this.cxDataArray = new ContextData[this.keyArray.Length];

			if (this.logicType == (int)eLogicType.Light)
			{
				//ipRouteNextHopからとる
				err = this.SendMessage(INDEX_MIBII, (Hashtable)idparam, this.target, null);
				if (err == null)
				{
					return this.ToRequestResult(INDEX_MIBII);
				}

				//sehRouteNextHopからとる。
				err = this.SendMessage(INDEX_SEH, (Hashtable)idparam, this.target, null);
				if (err == null)
				{
					return this.ToRequestResult(INDEX_SEH);
				}
			}
			else
			{
				//kmIpGatewayからとる。
				err = this.SendMessage(INDEX_GATEWAY, (Hashtable)idparam, this.target, null);
				if (err == null)
				{
					return this.ToRequestResult(INDEX_GATEWAY);
				}
			}

			// When every key tried fails, the caller gets null rather than the last ErrorResult.
			return null;
		}

		//リクエストデータの変換情報
		private	RequestResult ToRequestResult(int index)
		{
			RequestResult req;

			ArrayList index1 = this.cxDataArray[index].SubList;
	
			string gateway = this.GetDefaultGateway(index);

			if (gateway != null)
			{
				req = new RequestResult(gateway);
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
		/// ゲートウェイアドレスの取得
		/// </summary>
		/// <param name="index">取得するインデックス</param>
		/// <returns>戻り値ゲートウェイ表示文字列を返却</returns>
		public virtual string GetDefaultGateway( int index )
		{

			// Virtual so a subclass can reshape the reply. The base returns the first string of
			// the chosen slot, using INDEX_MIBII (0) as a position.
			return this.cxDataArray[index].getStringAt( INDEX_MIBII );
		}

		/// <summary>
		/// SNMP送受信メッセージのラッパー<br />
		/// </summary>
		/// <param name="idx">キーのインデックス</param>
		/// <param name="idparam">コンテキスト（Request / Response）</param>
		/// <returns>なにもなければnull、失敗したらErrorResult</returns>
		private ErrorResult SendMessage(int idx, Hashtable idparam, Target dt, object value)
		{
			AdaptorMessage message = AdaptorMessage.create(this.adaptor);
			message.Key = this.keyArray[idx];
			
			if ( value == null ) //何も設定されていなかったら
			{
				message.setType			(AdaptorMessage.TypeRequest);
				message.setParameter	(idparam);
			}
			else
			{
				message.setType(AdaptorMessage.TypeSet);
				// Canon logic adds index 1 to a set message; every other logic adds index 0.
				if(this.logicType == (int)eLogicType.Canon)
				{
					message.addIndex(INDEX_SEH);
				}
				else
				{
					message.addIndex(INDEX_MIBII);
				}
	
				message.setParameter(idparam);
				message.Value = IPAddress.Parse(value.ToString());
			}

			this.cxDataArray[idx] = this.context.sendMessage(this.adaptor, dt, message);

			ErrorObject err = this.context.getError();

			if (err.Error)
			{
				return new ErrorResult(err);
			}

			return null;
		}
		#endregion

		/// <summary>
		/// ゲートウェイアドレスの設定
		/// </summary>
		/// <param name="idparam">指示情報</param>
		/// <param name="value">設定値</param>
		/// <returns>成功時設定結果、失敗したらErrorResult</returns>
		public override RequestResult SetProperty(object idparam, object value)
		{
			RequestResult req = null;

			if ( this.IsValid() == false )
			{
				return null;
			}
			
			if ( false == this.isWritable)
			{
				return new ErrorResult( Operator_Fields.OP_READ_ONLY );
			}
			
			if ( value is string )
			{
				// Parse throws FormatException for a string that is not an address. Its result is
				// discarded, so the original string reaches SendMessage, which parses it again.
				IPAddress.Parse( (string)value );
			}
			else
			{
				return new ErrorResult( Operator_Fields.OP_INVALID_PARAMETER );
			}

			this.cxDataArray = new ContextData[this.keyArray.Length];

			// Only Canon logic sends the write; other logic types get OP_UNEXPECTED_RESPONSE
			// without contacting the device.
			if (this.logicType == (int)eLogicType.Canon)
			{
				req = this.SendMessage(INDEX_GATEWAY, (Hashtable)idparam, this.target, value);
				if (req != null)
				{
					return req;
				}
				// Builds the result from the set reply stored in slot 2.
				return this.ToRequestResult(INDEX_GATEWAY);
			}

			req = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			return req;
		}
	}
}
