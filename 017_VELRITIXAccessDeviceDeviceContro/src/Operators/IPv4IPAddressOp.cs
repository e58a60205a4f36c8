/*
 * Reads and writes a device's IPv4 address over SNMP through one of three keys chosen by
 * logicType. For reads, logicType 1 tries the ipAdEntAddr key and falls back to sehAdEntAddr only
 * if that request reports an error, while any other logicType reads kmIpAddress. Writes are sent
 * only when logicType is 5, always to kmIpAddress, and the reply is then returned as the result.
 * Each reply is kept in cxDataArray at its key's position for ToRequestResult.
 */
using System;
using System.Collections;
using System.Net;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.Services.Language;
using OBROVIK.UtilityPackage.Log;
using OBROVIK.UtilityPackage.Log.Domain.Enum;
using OBROVIK.UtilityPackage.Ioc;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class IPv4IPAddressOp : OperatorImpl {
	private const int INDEX_MIBII = 0;

	private const int INDEX_SEH = 1;

	private const int INDEX_IP = 2;

	private string[] keyArray;

	/// <summary>
	/// Replies indexed like keyArray. The array is recreated on each read and write, so a slot is
	/// null unless its key was sent during that call.
	/// </summary>
	private ContextData[] cxDataArray;

	public IPv4IPAddressOp() {
		propID = 5070;
		keyArray = new string[3] { "ipAdEntAddr", "sehAdEntAddr", "kmIpAddress" };
	}

	public override string[] GetAdaptorType() {
		return new string[1] { "Snmp" };
	}

	public override RequestResult GetProperty(object idparam) {
		if (!IsValid()) {
			return null;
		}
		cxDataArray = new ContextData[keyArray.Length];
		switch (logicType) {
			case 1: {
				if (SendMessage(0, (Hashtable)idparam, target, null) == null) {
					return ToRequestResult(0);
				}
				if (SendMessage(1, (Hashtable)idparam, target, null) == null) {
					return ToRequestResult(1);
				}
				break;
			}
			default: {
				if (SendMessage(2, (Hashtable)idparam, target, null) == null) {
					return ToRequestResult(2);
				}
				break;
			}
		}
		// Reached when every tried request failed; the caller gets null, not the adaptor error.
		return null;
	}

	/// <summary>
	/// Wraps the reply's first string with its sub-index list as Index; a null string becomes
	/// OP_UNEXPECTED_RESPONSE.
	/// </summary>
	private RequestResult ToRequestResult(int index) {
		RequestResult requestResult;
		ArrayList subList = cxDataArray[index].SubList;
		string iPAddress = GetIPAddress(index);
		if (iPAddress != null) {
			requestResult = new RequestResult(iPAddress);
			requestResult.Index = subList;
		}
		else {
			requestResult = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
		}
		return requestResult;
	}

	public virtual string GetIPAddress(int index) {
		return cxDataArray[index].getStringAt(0);
	}

	public override RequestResult SetProperty(object idparam, object value) {
		if (!IsValid()) {
			return null;
		}
		if (!isWritable) {
			return new ErrorResult(Operator_Fields.OP_READ_ONLY);
		}
		if (value is string) {
			// Called only to check the string; a malformed address makes Parse throw before any
			// message is sent.
			IPAddress.Parse((string)value);
		}
		else {
			return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
		}
		cxDataArray = new ContextData[keyArray.Length];
		RequestResult requestResult = null;
		if (logicType == 5) {
			requestResult = SendMessage(2, (Hashtable)idparam, target, value);
			if (requestResult != null) {
				return requestResult;
			}
			return ToRequestResult(2);
		}
		requestResult = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
		return requestResult;
	}

	private RequestResult SendMessage(int index, Hashtable idparam, Core.Adaptors.Target dt, object value) {
		AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
		adaptorMessage.Key = keyArray[index];
		if (value == null) {
			adaptorMessage.setType(AdaptorMessage.GET);
			adaptorMessage.setParameter(idparam);
		}
		else {
			adaptorMessage.setType(AdaptorMessage.SET);
			// With logicType 5 the SET targets instance 1, otherwise instance 0. The value is sent
			// as an IPAddress object, not as the caller's string.
			if (logicType == 5) {
				adaptorMessage.addIndex(1);
			}
			else {
				adaptorMessage.addIndex(0);
			}
			adaptorMessage.setParameter(idparam);
			adaptorMessage.Value = IPAddress.Parse(value.ToString());
		}
		cxDataArray[index] = context.sendMessage(adaptor, dt, adaptorMessage);
		ErrorObject error = context.getError();
		if (error.Error) {
			return new ErrorResult(error);
		}
		return null;
	}
}
