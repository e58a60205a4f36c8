/*
 * Reads the IPv6 stateful address from kmnetTcpipIpv6LinkStatefulAddress at instance 1.1 and
 * returns it as text. SendMessage stores the reply in cxData. GetProperty calls ToRequestResult to
 * convert the reply's raw bytes only when the adaptor reports no error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.Services.Language;
using OBROVIK.UtilityPackage.Log;
using OBROVIK.UtilityPackage.Log.Domain.Enum;
using OBROVIK.UtilityPackage.Ioc;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class IPv6AddressDHCPOp : OperatorImpl {
	private const int kmNetworkIndex = 1;

	private const int snmpIndex = 1;

	private string key;

	private ContextData cxData;

	public IPv6AddressDHCPOp() {
		propID = 10032;
		key = "kmnetTcpipIpv6LinkStatefulAddress";
	}

	public override string[] GetAdaptorType() {
		return new string[1] { "Snmp" };
	}

	public override RequestResult GetProperty(object idparam) {
		if (!IsValid()) {
			return null;
		}
		return SendMessage(1, idparam as Hashtable, target, null) ?? ToRequestResult();
	}

	/// <summary>
	/// A null first string means no usable reply. The signed bytes are reinterpreted as unsigned,
	/// so -128 becomes 128, and IPAddress formats them; the all-zero address "::" is reported as an
	/// empty string. The reply's sub-index list is attached as Index.
	/// </summary>
	public RequestResult ToRequestResult() {
		if (cxData.getStringAt(0) == null) {
			return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
		}
		List<byte> address = new List<byte>(cxData.getBytesAt(0).Select((Func<sbyte, byte>)((sbyte x) => (byte)x)));
		string addressText = new IPAddress(address.ToArray()).ToString();
		return new RequestResult((!addressText.Equals("::")) ? addressText : string.Empty) {
			Index = cxData.SubList
		};
	}

	private new RequestResult SendMessage(int index, Hashtable idparam, Core.Adaptors.Target dt, object value) {
		AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
		adaptorMessage.Key = key;
		// Instance 1 followed by the given index, here always 1, is used for GET and SET alike.
		adaptorMessage.addIndex(1);
		adaptorMessage.addIndex(index);
		if (value == null) {
			adaptorMessage.setType(AdaptorMessage.GET);
			adaptorMessage.setParameter(idparam);
		}
		else {
			adaptorMessage.setType(AdaptorMessage.SET);
			adaptorMessage.setParameter(idparam);
			adaptorMessage.Value = value;
		}
		cxData = context.sendMessage(adaptor, dt, adaptorMessage);
		ErrorObject error = context.getError();
		if (error.Error) {
			return new ErrorResult(error);
		}
		return null;
	}
}
