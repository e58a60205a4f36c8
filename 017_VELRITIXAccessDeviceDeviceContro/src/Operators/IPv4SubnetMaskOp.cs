/*
 * Reads and writes a device's IPv4 subnet mask over SNMP, choosing among three keys by logicType.
 * Reads with logicType 1 try ipAdEntNetMask and fall back to sehAdEntNetMask only when the first
 * request reports an error; other logicTypes read kmIpMask. Writes happen only with logicType 5,
 * go to kmIpMask, and return the reply read back through ToRequestResult. SendMessage records each
 * reply in cxDataArray at its key's position before checking the adaptor error.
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

public class IPv4SubnetMaskOp : OperatorImpl {
	private const int INDEX_MIBII = 0;

	private const int INDEX_SEH = 1;

	private const int INDEX_MASK = 2;

	private string[] keyArray;

	/// <summary>
	/// Replies indexed like keyArray; a fresh array is made per call, so a slot holds data only
	/// from the current call.
	/// </summary>
	private ContextData[] cxDataArray;

	public IPv4SubnetMaskOp() {
		propID = 5071;
		keyArray = new string[3] { "ipAdEntNetMask", "sehAdEntNetMask", "kmIpMask" };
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
		// Reached when every tried request failed; the caller gets null instead of the adaptor's
		// error.
		return null;
	}

	/// <summary>
	/// Takes the reply's first string as the mask and attaches the reply's sub-index list as Index;
	/// a null string gives OP_UNEXPECTED_RESPONSE.
	/// </summary>
	private RequestResult ToRequestResult(int index) {
		RequestResult requestResult;
		ArrayList subList = cxDataArray[index].SubList;
		string subnetMask = GetSubnetMask(index);
		if (subnetMask != null) {
			requestResult = new RequestResult(subnetMask);
			requestResult.Index = subList;
		}
		else {
			requestResult = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
		}
		return requestResult;
	}

	public virtual string GetSubnetMask(int index) {
		return cxDataArray[index].getStringAt(0);
	}

	/// <summary>
	/// Returns null on success and an ErrorResult otherwise, which both GetProperty and SetProperty
	/// test against null.
	/// </summary>
	private new ErrorResult SendMessage(int idx, Hashtable idparam, Core.Adaptors.Target dt, object value) {
		AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
		adaptorMessage.Key = keyArray[idx];
		if (value == null) {
			adaptorMessage.setType(AdaptorMessage.GET);
			adaptorMessage.setParameter(idparam);
		}
		else {
			adaptorMessage.setType(AdaptorMessage.SET);
			// SETs address instance 1 under logicType 5 and instance 0 otherwise; the string is
			// parsed again so the value goes out as an IPAddress object.
			if (logicType == 5) {
				adaptorMessage.addIndex(1);
			}
			else {
				adaptorMessage.addIndex(0);
			}
			adaptorMessage.setParameter(idparam);
			adaptorMessage.Value = IPAddress.Parse(value.ToString());
		}
		cxDataArray[idx] = context.sendMessage(adaptor, dt, adaptorMessage);
		ErrorObject error = context.getError();
		if (error.Error) {
			return new ErrorResult(error);
		}
		return null;
	}

	public override RequestResult SetProperty(object idparam, object value) {
		if (!IsValid()) {
			return null;
		}
		if (!isWritable) {
			return new ErrorResult(Operator_Fields.OP_READ_ONLY);
		}
		if (value is string) {
			// Parse serves only as validation here; a malformed mask string throws before any
			// request goes out.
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
}
