/*
 * Reads five IPv6 stateless address prefix values over SNMP, one GET for each instance 1.1 through
 * 1.5 of a single key. GetProperty runs the five requests in order through SendMessage, which puts
 * each reply in cxData at index minus one, and stops at the first adaptor error. ToRequestResult
 * runs only after all five requests succeed and turns the replies into an int array in instance
 * order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.UtilityPackage.Log;
using OBROVIK.UtilityPackage.Log.Domain.Enum;
using OBROVIK.UtilityPackage.Ioc;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class IPv6AddrStatelessPrefixesOp : OperatorImpl {
	private const int kmNetworkIndex = 1;

	private const int INDEX_STATELESSADDRESSPREFIX_COUNT = 5;

	private const int INDEX_STATELESSADDRESSPREFIX_FIRST = 1;

	private const int INDEX_STATELESSADDRESSPREFIX_SECOND = 2;

	private const int INDEX_STATELESSADDRESSPREFIX_THIRD = 3;

	private const int INDEX_STATELESSADDRESSPREFIX_FOURTH = 4;

	private const int INDEX_STATELESSADDRESSPREFIX_FIFTH = 5;

	private string key;

	/// <summary>
	/// Five reply slots, where slot k holds the reply for instance 1.(k+1); the array is recreated
	/// on each read.
	/// </summary>
	private ContextData[] cxData;

	public IPv6AddrStatelessPrefixesOp() {
		propID = 10035;
		key = "kmnetTcpipIpv6StatelessAddressPrefix";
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
	/// Takes the integer at position 0 of each reply. Instance 1.3, for example, lands in cxData[2]
	/// and so becomes element 2 of the returned array. Every slot must be filled, which GetProperty
	/// ensures by calling this only after five successful requests.
	/// </summary>
	public RequestResult ToRequestResult() {
		List<int> list = new List<int>();
		foreach (ContextData contextData in cxData) {
			list.Add(contextData.getIntegerAt(0));
		}
		return new RequestResult(list.ToArray());
	}

	private new RequestResult SendMessage(int index, Hashtable idparam, Core.Adaptors.Target dt, object value) {
		AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
		adaptorMessage.Key = key;
		// Reads and writes both add the 1.index instance, so each of the five calls sends its own request.
		if (value == null) {
			adaptorMessage.addIndex(1);
			adaptorMessage.addIndex(index);
			adaptorMessage.setType(AdaptorMessage.GET);
			adaptorMessage.setParameter(idparam);
		}
		else {
			adaptorMessage.addIndex(1);
			adaptorMessage.addIndex(index);
			adaptorMessage.setType(AdaptorMessage.SET);
			adaptorMessage.setParameter(idparam);
			adaptorMessage.Value = value;
		}
		// The index minus one maps instances 1 to 5 onto slots 0 to 4; the reply is stored before
		// the error check.
		cxData[index - 1] = context.sendMessage(adaptor, dt, adaptorMessage);
		ErrorObject error = context.getError();
		if (error.Error) {
			return new ErrorResult(error);
		}
		return null;
	}
}
