/*
 * Reads and writes the primary DNS server address over the Snmp adaptor, using key kmDnsPrimary at
 * index 1. GetProperty and SetProperty both go through SendMessage, which stores the reply in
 * cxDataArray and returns an ErrorResult when the context reports an error. ToRequestResult then
 * reads that stored reply, so it should only be called right after a SendMessage succeeds. A set
 * value must be a string holding an IP address, and an empty string is sent as 0.0.0.0.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;
using System.Net;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Operators;


namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// DNSサーバプライマリアドレス属性の取得 / 設定
	/// </summary>
	public class IPv4DNSServerPrimaryOp : OperatorImpl
	{
		private const int INDEX_DNSPRIMARY		= 1;

		/// <summary>
		/// Holds the latest reply from SendMessage; ToRequestResult reads its first string.
		/// </summary>
		private ContextData cxDataArray;
		private string key;

		/// <summary>
		/// IPv4DNSServerPrimaryOpのコンストラクタ
		/// </summary>
		public IPv4DNSServerPrimaryOp()
		{
			this.propID = (int)DeviceProperty.IPv4DnsServerPrimary;

			this.key = "kmDnsPrimary";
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
		/// 属性の取得<br />
		/// </summary>
		/// <param name="idparam">指示情報</param>
		/// <returns>成功時アドレス、失敗したらErrorResult</returns>
		public override RequestResult GetProperty(object idparam)
		{
			if ( this.IsValid() == false )
			{
				// When IsValid fails the caller gets null, not an ErrorResult.
				return null;
			}

			ErrorResult err =  this.SendMessage( INDEX_DNSPRIMARY, idparam as Hashtable, this.target, null);
			if (err == null)
			{
				return this.ToRequestResult();
			}
			return err;
		}

		/// <summary>
		/// 属性の設定<br />
		/// </summary>
		/// <param name="idparam">指示情報</param>
		/// <param name="value">設定値</param>
		/// <returns>成功時アドレス、失敗したらErrorResult</returns>
		public override RequestResult SetProperty(object idparam, object value)
		{
			IPAddress addr = null;

			if ( this.IsValid() == false )
			{
				return null;
			}
			
			if ( false == this.isWritable)
			{
				return new ErrorResult( Operator_Fields.OP_READ_ONLY );
			}

			if ( value is string == false )
			{
				return new ErrorResult( Operator_Fields.OP_INVALID_PARAMETER );
			}

			if (false == value.ToString().Equals(String.Empty))
			{
				//IPアドレス形式以外を入力されたら、エラー返却。
				if (false == IPAddress.TryParse( value as string, out addr ))
				{
					return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
				}
			}
			else
			{
				//空の場合はアドレスをゼロにする。
				if (false == IPAddress.TryParse( "0.0.0.0", out addr)) //判定通らなかったら
				{
					return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
				}
			}

			ErrorResult err =  this.SendMessage( INDEX_DNSPRIMARY, idparam as Hashtable, this.target, addr);
			if (err == null)
			{
				return this.ToRequestResult();
			}
			return err;
			

		}

		/// <summary>
		/// クエリー結果の変換
		/// </summary>
		/// <returns>Requestに適した要求に変換</returns>
		public RequestResult ToRequestResult()
		{
			string dnsPrimary = (string)cxDataArray.getStringAt( 0 );
			if ( dnsPrimary == null )
			{
				return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return new RequestResult( (dnsPrimary.StartsWith("0") ? String.Empty : dnsPrimary) ){ Index = cxDataArray.SubList  };
		}

		/// <summary>
		/// SNMP送受信メッセージのラッパー<br />
		/// </summary>
		/// <param name="index">インデックス</param>
		/// <param name="idparam">コンテキスト（Request / Response）</param>
		/// <returns>なにもなければnull、失敗したらErrorResult</returns>
		private ErrorResult SendMessage(int index, Hashtable idparam, Target dt, object value)
		{
			AdaptorMessage message = AdaptorMessage.create(this.adaptor);
			message.Key = this.key;
			message.addIndex(index);

			// A null value means a read. Any other value is parsed again with IPAddress.Parse and
			// sent as a set.
			if ( value == null )
			{
				message.setType(AdaptorMessage.TypeRequest);
				message.setParameter(idparam);
			}
			else
			{
				message.setType(AdaptorMessage.TypeSet);
				message.setParameter(idparam);
				message.Value = IPAddress.Parse(value.ToString());
			}

			this.cxDataArray = this.context.sendMessage(this.adaptor, dt, message);

			ErrorObject err = this.context.getError();

			if (err.Error)
			{
				return new ErrorResult(err);
			}

			return null;
		}
	}
}
