/*
 * Reads the IPv6 link-local address from kmnetTcpipIpv6LinkLocalAddress at instance 1.1 and
 * returns it as text; no write path is defined here. GetProperty sends one GET through
 * SendMessage, which keeps the reply in cxData. ToRequestResult formats the reply only if the
 * adaptor reports no error.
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

public class IPv6AddressLinkLocalOp : OperatorImpl {
	private const int kmNetworkIndex = 1;

	private const int INDEX_LINKADDRESS = 1;

	private string key;

	private ContextData cxData;

	public IPv6AddressLinkLocalOp() {
		propID = 10028;
		key = "kmnetTcpipIpv6LinkLocalAddress";
	}

	public override RequestResult GetProperty(object idparam) {
		if (!IsValid()) {
			return null;
		}
		return SendMessage(1, idparam as Hashtable, target, null) ?? ToRequestResult();
	}

	public override string[] GetAdaptorType() {
		return new string[1] { "Snmp" };
	}

	/// <summary>
	/// A null first string gives OP_UNEXPECTED_RESPONSE. Signed reply bytes are cast to unsigned,
	/// so -1 becomes 255, before IPAddress formats them, and "::" is reported as an empty string.
	/// The result carries no Index.
	/// </summary>
	public RequestResult ToRequestResult() {
		if (cxData.getStringAt(0) == null) {
			return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
		}
		List<byte> address = new List<byte>(cxData.getBytesAt(0).Select((Func<sbyte, byte>)((sbyte x) => (byte)x)));
		string addressText = new IPAddress(address.ToArray()).ToString();
		return new RequestResult((!addressText.Equals("::")) ? addressText : string.Empty);
	}

	private new RequestResult SendMessage(int index, Hashtable idparam, Core.Adaptors.Target dt, object value) {
		AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
		adaptorMessage.Key = key;
		// The instance is 1 followed by the index, always 1 from GetProperty.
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
