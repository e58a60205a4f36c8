/*
 * Reads and writes a manually set IPv6 address under kmnetTcpipIpv6ManualAddress at instance 0.
 * Both paths go through SendMessage, which stores the reply in cxData. On success ToRequestResult
 * formats the reply's bytes as address text, so a write answers with what the device returned.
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

public class IPv6AddressOp : OperatorImpl {
	private const int kmNetworkIndex = 0;

	private string key;

	private ContextData cxData;

	public IPv6AddressOp() {
		propID = 10029;
		key = "kmnetTcpipIpv6ManualAddress";
	}

	public override string[] GetAdaptorType() {
		return new string[1] { "Snmp" };
	}

	public override RequestResult GetProperty(object idparam) {
		if (!IsValid()) {
			return null;
		}
		return SendMessage(idparam as Hashtable, target, null) ?? ToRequestResult();
	}

	public override RequestResult SetProperty(object idparam, object value) {
		IPAddress iPAddress = null;
		if (!IsValid()) {
			return null;
		}
		if (!isWritable) {
			return new ErrorResult(Operator_Fields.OP_READ_ONLY);
		}
		if (!(value is string)) {
			return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
		}
		// An empty string is written as the all-zero address "::0", which ToRequestResult later
		// shows as an empty string, so an empty value round-trips. Any other text must parse, or
		// the call gives OP_INVALID_PARAMETER.
		if (!value.ToString().Equals(string.Empty)) {
			if (!IPAddress.TryParse(value as string, out iPAddress)) {
				return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
			}
		}
		else if (!IPAddress.TryParse("::0", out iPAddress)) {
			return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
		}
		return SendMessage(idparam as Hashtable, target, iPAddress) ?? ToRequestResult();
	}

	/// <summary>
	/// A null first string gives OP_UNEXPECTED_RESPONSE. Otherwise the signed reply bytes are
	/// converted to unsigned, so -2 becomes 254, and formatted with IPAddress; "::" is reported as
	/// empty text.
	/// </summary>
	public RequestResult ToRequestResult() {
		if (cxData.getStringAt(0) == null) {
			return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
		}
		List<byte> address = new List<byte>(cxData.getBytesAt(0).Select((Func<sbyte, byte>)((sbyte x) => (byte)x)));
		string addressText = new IPAddress(address.ToArray()).ToString();
		return new RequestResult((!addressText.Equals("::")) ? addressText : string.Empty);
	}

	private RequestResult SendMessage(Hashtable idparam, Core.Adaptors.Target dt, object value) {
		AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
		adaptorMessage.Key = key;
		// Instance 0 is added and the parameters are set before the type, the same for GET and
		// SET.
		adaptorMessage.addIndex(0);
		adaptorMessage.setParameter(idparam);
		if (value == null) {
			adaptorMessage.setType(AdaptorMessage.GET);
		}
		else {
			adaptorMessage.setType(AdaptorMessage.SET);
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
