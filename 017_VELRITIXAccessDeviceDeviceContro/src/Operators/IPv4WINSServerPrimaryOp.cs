/*
 * Reads and writes the primary WINS server address under the key kmWinsPrimary, always at instance
 * 1. GetProperty and SetProperty each send one message through SendMessage, which keeps the reply
 * in cxData. An adaptor error is returned as is; otherwise ToRequestResult turns the stored reply
 * into the result, so a write answers with the value the device returned.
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

public class IPv4WINSServerPrimaryOp : OperatorImpl {
	private const int INDEX_WINSPRIMARY = 1;

	private string key;

	private ContextData cxData;

	public IPv4WINSServerPrimaryOp() {
		propID = 10015;
		key = "kmWinsPrimary";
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
		// TryParse turns malformed text into OP_INVALID_PARAMETER instead of an exception, and the
		// parsed IPAddress is what gets sent.
		if (!IPAddress.TryParse(value as string, out iPAddress)) {
			return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
		}
		return SendMessage(1, idparam as Hashtable, target, iPAddress) ?? ToRequestResult();
	}

	/// <summary>
	/// Reads cxData, so it must follow a SendMessage call. A null first string gives
	/// OP_UNEXPECTED_RESPONSE; otherwise the reply's sub-index list goes into Index.
	/// </summary>
	public RequestResult ToRequestResult() {
		string stringAt = cxData.getStringAt(0);
		if (stringAt == null) {
			return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
		}
		return new RequestResult(stringAt) {
			Index = cxData.SubList
		};
	}

	private new RequestResult SendMessage(int index, Hashtable idparam, Core.Adaptors.Target dt, object value) {
		AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
		adaptorMessage.Key = key;
		// The instance index is added for GET and SET alike.
		adaptorMessage.addIndex(index);
		if (value == null) {
			adaptorMessage.setType(AdaptorMessage.GET);
			adaptorMessage.setParameter(idparam);
		}
		else {
			adaptorMessage.setType(AdaptorMessage.SET);
			adaptorMessage.setParameter(idparam);
			// The value is converted back to text and parsed again, so the SET carries an
			// IPAddress object.
			adaptorMessage.Value = IPAddress.Parse(value.ToString());
		}
		cxData = context.sendMessage(adaptor, dt, adaptorMessage);
		ErrorObject error = context.getError();
		if (error.Error) {
			return new ErrorResult(error);
		}
		return null;
	}
}
