/*
 * Maps the DNS server mode integer stored under kmDnsSetting to one of two display strings, and
 * maps those strings back. GetProperty lets TemplateIntOp read the integer, then turns 0 into the
 * DHCP string and 1 into the fixed-server string. SetProperty turns the strings back into 0 or 1
 * before the base class writes the value.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// DNSサーバモード属性を取得、もしくはセットする
	/// </summary>
	public class IPv4DNSServerModeOp : TemplateIntOp
	{
		private const	string	use_dns_server_from_dhcp	= "Use DNS Server from DHCP";
		private const	string	use_following_dns_server	= "Use following DNS Server";
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IPv4DNSServerModeOp()
			: base((int)DeviceProperty.IPv4DnsServerMode, "kmDnsSetting", 1)
		{
		}

		/// <summary>
		/// 属性の取得
		/// </summary>
		/// <param name="idparam">指示情報</param>
		/// <returns>成功時モード文字列、失敗時ErrorResult</returns>
		public override RequestResult GetProperty(object idparam)
		{
			RequestResult req = base.GetProperty(idparam);
			if (req.isError())
			{
				return req;
			}

			RequestResult returnValue = null;
			switch (req.IntegerValue)
			{
				case 0:
				{
					returnValue = new RequestResult(use_dns_server_from_dhcp);
					break;
				}
				case 1:
				{
					returnValue = new RequestResult(use_following_dns_server);
					break;
				}
				default:
				{
					// Any other device value becomes an unexpected-response error instead of a
					// string.
					return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
				}
			}
			// Copies the index list from the base result, so the caller can see which entry was
			// read.
			returnValue.Index = req.Index;
			return returnValue;
		}

		/// <summary>
		/// 属性の設定
		/// </summary>
		/// <param name="idparam">指示情報</param>
		/// <param name="value">設定値</param>
		/// <returns>成功時なし、失敗時ErrorResult</returns>
		public override RequestResult SetProperty(object idparam, object value)
		{
			// Stays -1 when value matches neither string, and that -1 is passed on to the base
			// unchanged.
			int setValue = -1;
			if (value == null)
			{
				return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
			}

			if ( value.Equals(use_dns_server_from_dhcp) )
			{
				setValue = 0;
			}

			if ( value.Equals(use_following_dns_server) )
			{
				setValue = 1;
			}

			return base.SetProperty(idparam, setValue);
		}
	}
}
