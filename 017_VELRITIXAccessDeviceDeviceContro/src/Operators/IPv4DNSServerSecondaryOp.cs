/*
 * Reads and writes the secondary DNS server address over the Snmp adaptor, using key
 * kmDnsSecondary at index 1. Both GetProperty and SetProperty call SendMessage, which builds a
 * request or set message, stores the reply in cxDataArray and turns a context error into an
 * ErrorResult. ToRequestResult reads the stored reply, so it depends on a SendMessage call having
 * just succeeded. Input must be a string holding an IP address, and an empty string is written as
 * 0.0.0.0.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;
using System.Net;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// DNSサーバセカンダリアドレス属性の取得 / 設定
	/// </summary>
	public class IPv4DNSServerSecondaryOp : OperatorImpl
	{ 
		private const int INDEX_DNSSECONDARY	= 1;

		private string key;
		/// <summary>
		/// Last reply from SendMessage; ToRequestResult takes its first string as the address.
		/// </summary>
		private ContextData cxDataArray;

		/// <summary>
		/// IPv4DNSServerSecondaryOpのコンストラクタ
		/// </summary>
		public IPv4DNSServerSecondaryOp()
		{
			this.propID = (int)DeviceProperty.IPv4DnsServerSecondary;
			this.key = "kmDnsSecondary";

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
				// An invalid operator state gives null, not an ErrorResult.
				return null;
			}

			ErrorResult err =  this.SendMessage( INDEX_DNSSECONDARY, idparam as Hashtable, this.target, null);
			if (err == null)
			{
				return this.ToRequestResult(INDEX_DNSSECONDARY);
			}
			return err;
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

			//値の処理を行った後にSNMPの送受信処理
			ErrorResult err =  this.SendMessage( INDEX_DNSSECONDARY, idparam as Hashtable, this.target, addr);
			if (err == null)
			{
				return this.ToRequestResult(INDEX_DNSSECONDARY);
			}
			return err;
			
		}


		/// <summary>
		/// クエリー結果の変換<br />
		/// 取得リザルトと補足情報から問い合わせ結果リザルトに変換する
		/// </summary>
		public RequestResult ToRequestResult(int index)
		{
			string dnsSecondary = (string)cxDataArray.getStringAt( 0 );
			if ( dnsSecondary == null )
			{
				return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return new RequestResult( (dnsSecondary.StartsWith("0") ? String.Empty : dnsSecondary) ){ Index = cxDataArray.SubList  };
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

			// A null value builds a read request. Otherwise the value is parsed again into an
			// IPAddress and sent as a set.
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
