/*
 * Reads five IPv6 stateless addresses over SNMP, one GET for each instance 1.1 to 1.5 of
 * kmnetTcpipIpv6StatelessAddress. GetProperty issues the five requests in order through
 * SendMessage, which keeps each reply in cxData at index minus one, and returns the first adaptor
 * error it meets. When all five succeed, ToRequestResult formats every reply as address text and
 * returns the texts as a list in instance order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.UtilityPackage.Log;
using OBROVIK.UtilityPackage.Ioc;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class IPv6AddressStatelessOp : OperatorImpl {
	private const int kmNetworkIndex = 1;

	private const int INDEX_STATELESSADDRESS_COUNT = 5;

	private const int INDEX_STATELESSADDRESS_FIRST = 1;

	private const int INDEX_STATELESSADDRESS_SECOND = 2;

	private const int INDEX_STATELESSADDRESS_THIRD = 3;

	private const int INDEX_STATELESSADDRESS_FOURTH = 4;

	private const int INDEX_STATELESSADDRESS_FIFTH = 5;

	private string key;

	/// <summary>
	/// Reply slots for instances 1.1 to 1.5 at positions 0 to 4, made new on each read.
	/// </summary>
	private ContextData[] cxData;

	public IPv6AddressStatelessOp() {
		propID = 10031;
		key = "kmnetTcpipIpv6StatelessAddress";
	}

	public override string[] GetAdaptorType() {
		return new string[1] { "Snmp" };
	}

	public override RequestResult GetProperty(object idparam) {
		if (!IsValid()) {
			return null;
		}
		RequestResult requestResult = null;
		cxData = new ContextData[5];
		if ((requestResult = SendMessage(1, idparam as Hashtable, target, null)) != null) {
			return requestResult;
		}
		if ((requestResult = SendMessage(2, idparam as Hashtable, target, null)) != null) {
			return requestResult;
		}
		if ((requestResult = SendMessage(3, idparam as Hashtable, target, null)) != null) {
			return requestResult;
		}
		if ((requestResult = SendMessage(4, idparam as Hashtable, target, null)) != null) {
			return requestResult;
		}
		if ((requestResult = SendMessage(5, idparam as Hashtable, target, null)) != null) {
			return requestResult;
		}
		return ToRequestResult();
	}

	/// <summary>
	/// Each reply's signed bytes are cast to unsigned, so -96 becomes 160, and formatted by
	/// IPAddress; an all-zero "::" entry becomes an empty string. The list therefore has one entry
	/// per slot, five in all, and its positions stay aligned with the instances.
	/// </summary>
	public RequestResult ToRequestResult() {
		List<string> list = new List<string>();
		foreach (ContextData contextData in cxData) {
			List<byte> address = new List<byte>(contextData.getBytesAt(0).Select((Func<sbyte, byte>)((sbyte x) => (byte)x)));
			string addressText = new IPAddress(address.ToArray()).ToString();
			list.Add((!addressText.Equals("::")) ? addressText : string.Empty);
		}
		return new RequestResult(list);
	}

	/// <summary>
	/// Reads and writes both address instance 1.index. The reply is stored in slot index minus one
	/// before the error check.
	/// </summary>
	private new RequestResult SendMessage(int index, Hashtable idparam, Core.Adaptors.Target dt, object value) {
		AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
		adaptorMessage.Key = key;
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
		cxData[index - 1] = context.sendMessage(adaptor, dt, adaptorMessage);
		ErrorObject error = context.getError();
		if (error.Error) {
			return new ErrorResult(error);
		}
		return null;
	}
}
