/*
 * Reads and writes a table of IPv4 filter rows over SNMP, where each row joins an address, a
 * subnet mask and a protocol bitmask held in three separate columns. GetProperty fetches each
 * whole column in turn into cxData, keyed by column name, and ToRequestResult then merges the
 * columns by position into one IPv4Filter per row. SetProperty goes the other way and sends three
 * SETs per filter at a 1-based row number. Both paths go through SendMessage, which stores each
 * reply in cxData and stops the sequence at the first adaptor error.
 */
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Types;
using OBROVIK.UtilityPackage.Log;
using OBROVIK.UtilityPackage.Log.Domain.Enum;
using OBROVIK.UtilityPackage.Ioc;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class IPv4FiltersOp : OperatorImpl {
	private const int ADDRESS_INDEX = 0;
	private const int SUBNET_INDEX = 1;
	private const int PROTOCOL_INDEX = 2;
	private const int kmNetworkIndex = 1;

	/// <summary>
	/// Column names in the fixed order address, subnet mask, protocols; SetValuesToFilterList
	/// relies on this order through its index argument.
	/// </summary>
	private string[] keyArray;

	/// <summary>
	/// Replies of the current request keyed by column name. It is rebuilt before each read and
	/// before each written row, because SendMessage uses Dictionary.Add, which throws on a key
	/// already present.
	/// </summary>
	private Dictionary<string, ContextData> cxData;

	/// <summary>
	/// Rows of the last read, filled column by column and returned as the read result.
	/// </summary>
	private IPv4Filter[] filters;

	public IPv4FiltersOp() {
		propID = 10041;
		keyArray = new string[3] { "kmnetTcpipIPfilterIpAddress", "kmnetTcpipIPfilterSubnetMask", "kmnetTcpipIPfilterProtocols" };
	}

	public override string[] GetAdaptorType() {
		return new string[1] { "Snmp" };
	}

	public override RequestResult GetProperty(object idparam) {
		cxData = new Dictionary<string, ContextData>();
		RequestResult requestResult = null;
		// These GETs carry no row index, so each reply holds the full column; a failure on any
		// column ends the read with that error.
		if ((requestResult = SendMessage(0, keyArray[0], idparam as Hashtable, target, null)) != null) {
			return requestResult;
		}
		if ((requestResult = SendMessage(0, keyArray[1], idparam as Hashtable, target, null)) != null) {
			return requestResult;
		}
		if ((requestResult = SendMessage(0, keyArray[2], idparam as Hashtable, target, null)) != null) {
			return requestResult;
		}
		return ToRequestResult();
	}

	/// <summary>
	/// Checks that every column replied and that each has the same row count as the first. For
	/// example, address and mask columns of 3 rows with a protocols column of 2 rows give
	/// OP_UNEXPECTED_RESPONSE instead of filters.
	/// </summary>
	private RequestResult ToRequestResult() {
		for (int i = 0; i < keyArray.Length; i++) {
			string key = keyArray[i];
			if (!cxData.ContainsKey(key)) {
				return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			ContextData contextData = cxData[key];
			// The filters array is made anew on each read, sized by the first column only.
			if (i == 0) {
				filters = new IPv4Filter[contextData.Count];
			}
			if (contextData.Count != filters.Length) {
				return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			SetValuesToFilterList(i, contextData);
		}
		return new RequestResult(filters);
	}

	/// <summary>
	/// Copies one column into the rows. The address column comes first and creates each row; later
	/// columns only fill fields of rows already made.
	/// </summary>
	private void SetValuesToFilterList(int index, ContextData contextData) {
		int count = contextData.Count;
		for (int i = 0; i < count; i++) {
			if (filters[i] == null) {
				filters[i] = new IPv4Filter();
			}
			IPv4Filter iPv4Filter = filters[i];
			switch (index) {
				case 0: {
					string stringAt = contextData.getStringAt(i);
					iPv4Filter.IPAddress = stringAt;
					break;
				}
				case 1: {
					string stringAt = contextData.getStringAt(i);
					iPv4Filter.SubnetMask = stringAt;
					break;
				}
				case 2: {
					// Each of the eight low bit flags becomes a non-null bool; if only Bit0 and
					// Bit3 are set, LPD and HTTP are true and the other six are false.
					long integerAt = contextData.getIntegerAt(i);
					iPv4Filter.LPD = new bool?(BitFieldHelper.IsBitSet(integerAt, BitField.Bit0));
					iPv4Filter.FTP = new bool?(BitFieldHelper.IsBitSet(integerAt, BitField.Bit1));
					iPv4Filter.IPP = new bool?(BitFieldHelper.IsBitSet(integerAt, BitField.Bit2));
					iPv4Filter.HTTP = new bool?(BitFieldHelper.IsBitSet(integerAt, BitField.Bit3));
					iPv4Filter.RAW_PORT = new bool?(BitFieldHelper.IsBitSet(integerAt, BitField.Bit4));
					iPv4Filter.SNMP = new bool?(BitFieldHelper.IsBitSet(integerAt, BitField.Bit5));
					iPv4Filter.IPPS = new bool?(BitFieldHelper.IsBitSet(integerAt, BitField.Bit6));
					iPv4Filter.HTTPS = new bool?(BitFieldHelper.IsBitSet(integerAt, BitField.Bit7));
					break;
				}
			}
		}
	}

	/// <summary>
	/// Any ICollection is accepted, but each element must be an IPv4Filter. A non-matching element
	/// stops the loop with OP_INVALID_PARAMETER after the earlier rows' SETs have already been
	/// sent.
	/// </summary>
	public override RequestResult SetProperty(object idparam, object value) {
		RequestResult requestResult = null;
		if (!(value is ICollection)) {
			return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
		}
		// Written rows start at 1 and follow the collection's enumeration order.
		int row = 1;
		foreach (object item in value as ICollection) {
			cxData = new Dictionary<string, ContextData>();
			IPv4Filter iPv4Filter = item as IPv4Filter;
			if (iPv4Filter == null) {
				return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
			}
			// A null IPAddress or SubnetMask reaches SendMessage as null and is therefore sent as
			// a GET without a row index.
			if ((requestResult = SendMessage(row, keyArray[0], idparam as Hashtable, target, iPv4Filter.IPAddress)) != null) {
				return requestResult;
			}
			if ((requestResult = SendMessage(row, keyArray[1], idparam as Hashtable, target, iPv4Filter.SubnetMask)) != null) {
				return requestResult;
			}
			// Builds the protocols bitmask; a null flag counts as false through GetValueOrDefault,
			// so its bit stays clear.
			long field = 0L;
			if (iPv4Filter.LPD.GetValueOrDefault()) {
				BitFieldHelper.SetBitFlag(ref field, BitField.Bit0);
			}
			if (iPv4Filter.FTP.GetValueOrDefault()) {
				BitFieldHelper.SetBitFlag(ref field, BitField.Bit1);
			}
			if (iPv4Filter.IPP.GetValueOrDefault()) {
				BitFieldHelper.SetBitFlag(ref field, BitField.Bit2);
			}
			if (iPv4Filter.HTTP.GetValueOrDefault()) {
				BitFieldHelper.SetBitFlag(ref field, BitField.Bit3);
			}
			if (iPv4Filter.RAW_PORT.GetValueOrDefault()) {
				BitFieldHelper.SetBitFlag(ref field, BitField.Bit4);
			}
			if (iPv4Filter.SNMP.GetValueOrDefault()) {
				BitFieldHelper.SetBitFlag(ref field, BitField.Bit5);
			}
			if (iPv4Filter.IPPS.GetValueOrDefault()) {
				BitFieldHelper.SetBitFlag(ref field, BitField.Bit6);
			}
			if (iPv4Filter.HTTPS.GetValueOrDefault()) {
				BitFieldHelper.SetBitFlag(ref field, BitField.Bit7);
			}
			if ((requestResult = SendMessage(row, keyArray[2], idparam as Hashtable, target, (int)field)) != null) {
				return requestResult;
			}
			row++;
		}
		// On success the caller's collection is returned as given, not read back from the device.
		return new RequestResult(value);
	}

	/// <summary>
	/// A null value selects a GET with no index; any other value selects a SET at the given row.
	/// The reply is stored under the key before the error check, so it is present even when an
	/// error result is returned.
	/// </summary>
	private RequestResult SendMessage(int index, string key, Hashtable idparam, Core.Adaptors.Target dt, object value) {
		AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
		adaptorMessage.Key = key;
		if (value == null) {
			adaptorMessage.setType(AdaptorMessage.GET);
			adaptorMessage.setParameter(idparam);
		}
		else {
			adaptorMessage.setType(AdaptorMessage.SET);
			adaptorMessage.setParameter(idparam);
			adaptorMessage.addIndex(index);
			adaptorMessage.Value = value;
		}
		cxData.Add(key, context.sendMessage(adaptor, dt, adaptorMessage));
		ErrorObject error = context.getError();
		if (error.Error) {
			return new ErrorResult(error);
		}
		return null;
	}
}
