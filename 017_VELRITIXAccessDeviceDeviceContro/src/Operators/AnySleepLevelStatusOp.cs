/*
 * Reads and writes one on/off sleep-level setting over the Snmp adaptor. Both operations fetch a
 * column of setting types. The row whose type equals the statusType given to the constructor is
 * the one read or written, and the type and state lists are expected to line up position by
 * position. GetProperty also fetches the state column and turns that row's state into "On" or
 * "Off". SetProperty maps "On"/"Off" back to 1/0 and writes it to that row. Each call reallocates
 * cxDataArray, so every call starts from empty reply slots.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class AnySleepLevelStatusOp : OperatorImpl
	{
		/// <summary>
		/// Checked first in SetProperty; a subclass that sets it to false makes every write fail
		/// with OP_NOT_SUPPORTED before any validation or message.
		/// </summary>
		protected bool AllowSet
		{
			get
			{
				return isAllowSet;
			}
			set
			{
				isAllowSet = value;
			}
		}
		
		public enum MemoryPresent
		{
			Yes = 1,
			No = 0
		}
		private const string OFF_STATUS = "Off";
		private const string ON_STATUS = "On";
		public enum StatusType
		{
			Network = 0,
			USBcable = 1,
			RAMdisk = 2,
			Cardreader = 3,
			OptinNIC = 4,
			FAX = 5,
			ParallelInterface = 6,
            Application = 9,
            JobSeparator = 10
		}
		private const int VALUE_OFF = 0;
		private const int VALUE_ON = 1;
		
		private const int UNEXPECTED_RESPONSE_CODE = Operator_Fields.OP_UNEXPECTED_RESPONSE;
		
		private readonly string[] keys;
		/// <summary>
		/// Replies of the current call: slot 0 holds the type column and slot 1 the state column,
		/// per the INDEX_ constants below.
		/// </summary>
		private ContextData[] cxDataArray;
		
		private bool isAllowSet = true;
		private const int INDEX_DEEPSLEEPSETTINGTYPE = 0;
		private const int INDEX_DEEPSLEEPSETTINGSTATE = 1;

		/// <summary>
		/// Setting type number searched for in the type column; fixed for the instance by the
		/// constructor.
		/// </summary>
		private readonly int STATUS_TYPE;
		
		public AnySleepLevelStatusOp(int propID, int statusType): base()
		{
			this.propID = propID;
			STATUS_TYPE = statusType;
			keys = new string[] { "kmDeepSleepSettingType", "kmDeepSleepSettingState" };
		}
		
		public override string[] GetAdaptorType()
		{
			return new string[] { "Snmp" };
		}
		
		/// <summary>
		/// Sends a GET for the type column, then one for the state column, and stops at the first
		/// failure. An unexpected-response error on either read becomes an empty-string result
		/// instead of an error; other errors pass through unchanged.
		/// </summary>
		public override RequestResult GetProperty(object idparam)
		{
			if(!IsValid())
			{
				return null;
			}
			
			cxDataArray = new ContextData[keys.Length];
			RequestResult errResult = SendMessage(INDEX_DEEPSLEEPSETTINGTYPE, (Hashtable) idparam, target, null);
			if(errResult != null)
			{
                if((errResult is ErrorResult) && ((ErrorResult)errResult).getError() == UNEXPECTED_RESPONSE_CODE)
                {
                	return new RequestResult("");
                }
				return errResult;
			}
			
			errResult = SendMessage(INDEX_DEEPSLEEPSETTINGSTATE, (Hashtable) idparam, target, null);
			if(errResult != null)
			{
                if((errResult is ErrorResult) && ((ErrorResult)errResult).getError() == UNEXPECTED_RESPONSE_CODE)
                {
                	return new RequestResult("");
                }
				return errResult;
			}
			
			return toRequestResult(false);
		}
		
		/// <summary>
		/// Checks run in this order: AllowSet, IsValid, isWritable, string type, then the On/Off
		/// mapping. A read-only instance with AllowSet false therefore reports OP_NOT_SUPPORTED,
		/// not OP_READ_ONLY.
		/// </summary>
		public override RequestResult SetProperty(object idparam, object value)
		{
			if(!AllowSet)
			{
				return new ErrorResult((int)Operator_Fields.OP_NOT_SUPPORTED);
			}
			
			if(!IsValid())
			{
				return null;
			}
			
			if(!isWritable)
			{
				return new ErrorResult((int) Operator_Fields.OP_READ_ONLY);
			}
			
			if(!(value is System.String))
			{
				return new ErrorResult((int) Operator_Fields.OP_INVALID_PARAMETER);
			}
			
			// The match is case-sensitive, so "on" or "ON" maps to null and is rejected as
			// OP_INVALID_PARAMETER.
			value = setStatus(value);
			if (value == null)
			{
				return new ErrorResult((int) Operator_Fields.OP_INVALID_PARAMETER);
			}
			
			cxDataArray = new ContextData[keys.Length];
			// Only the type column is read here, to find the row to write; unlike GetProperty, an
			// unexpected response comes back as an error.
			RequestResult errResult = SendMessage(INDEX_DEEPSLEEPSETTINGTYPE, (Hashtable) idparam, target, null);
			if(errResult != null)
			{
				return errResult;
			}

			// Check the DeepSleepSettingType
			int i_size = cxDataArray[INDEX_DEEPSLEEPSETTINGTYPE].Count;
			int i;
			for (i = 0; i < i_size; i++)
			{
				if (cxDataArray[INDEX_DEEPSLEEPSETTINGTYPE].getIntegerAt(i) == STATUS_TYPE)
				{
					// The list position is 0-based and the index sent is one higher. Types [0, 1,
					// 2] with STATUS_TYPE 2 give i = 2 and a SET on index 3.
					errResult = sendMessage(INDEX_DEEPSLEEPSETTINGSTATE, (Hashtable) idparam, target, value, i + 1);
					if(errResult == null)
					{
						break;
					}
					return errResult;
				}
			}
			// i equals i_size only when no row matched, since a successful write breaks out early
			// and a failed one returns.
			if (i == i_size)
			{
				return new ErrorResult((int)Operator_Fields.OP_NOT_SUPPORTED);
			}
			// A successful write yields an empty-string result, not the new value.
			return toRequestResult(true);
		}

		private string getStatus(int iValue)
		{
			if (VALUE_ON.Equals(iValue))
				return ON_STATUS;
			if (VALUE_OFF.Equals(iValue))
				return OFF_STATUS;
			return null;			
		}
		
		private object setStatus(object value)
		{
			if (ON_STATUS.Equals(value))
				return VALUE_ON;
			if (OFF_STATUS.Equals(value))
				return VALUE_OFF;
			return null;			
		}
		
		/// <summary>
		/// For a read, takes the first matching row and reads the state at the same position. A
		/// state other than 0 or 1 gives a null status. It is virtual, so a subclass can build the
		/// result differently.
		/// </summary>
		protected virtual RequestResult toRequestResult(bool isSetOperation)
		{
			// default value is empty
			string status = "";
			
			if (!isSetOperation)
			{
				int i_size = cxDataArray[INDEX_DEEPSLEEPSETTINGTYPE].Count;
				int i;
				for (i = 0; i < i_size; i++)
				{
					if (cxDataArray[INDEX_DEEPSLEEPSETTINGTYPE].getIntegerAt(i) == STATUS_TYPE)
					{
						int iValue = cxDataArray[INDEX_DEEPSLEEPSETTINGSTATE].getIntegerAt(i);
						status = getStatus(iValue);
                        break;
					}
				}
				if (i == i_size)
				{
					return new ErrorResult((int)Operator_Fields.OP_NOT_SUPPORTED);
				}
			}
			return new RequestResult(status);
		}
		
		/// <summary>
		/// GET for a whole column. Both callers pass null indexes, so no row index is added and the
		/// full list lands in cxDataArray[index].
		/// </summary>
		private RequestResult SendMessage(int index, Hashtable idparam, Target dt, int[] indexes)
		{
			AdaptorMessage snmpmsg = AdaptorMessage.create(this.adaptor);
			snmpmsg.Key = keys[index];
			
			snmpmsg.setType(AdaptorMessage.OPN_TYPE_GET);
			snmpmsg.setParameter(idparam);
			if (indexes!= null && indexes.Length!=0)
			{
				for (int i=0;i<indexes.Length;i++)
				{
					snmpmsg.addIndex(indexes[i]);
				}
			}
			cxDataArray[index] = context.sendMessage(this.adaptor, dt, snmpmsg);
			ErrorObject err = context.getError();
			if(err.Error)
			{
				return new ErrorResult(err);
			}
			
			return null;
		}
		
		/// <summary>
		/// With a value this becomes a SET of the single row hrDeviceIndex; with null it is a plain
		/// GET without an index. Either way the reply replaces cxDataArray[index].
		/// </summary>
		private RequestResult sendMessage(int index, Hashtable idparam, Target dt, System.Object value, int hrDeviceIndex)
		{
			AdaptorMessage snmpmsg = AdaptorMessage.create(this.adaptor);
			snmpmsg.Key = keys[index];
			if(value == null)
			{
				snmpmsg.setType(AdaptorMessage.OPN_TYPE_GET);
				snmpmsg.setParameter(idparam);
			}
			else
			{
				snmpmsg.setType(AdaptorMessage.OPN_TYPE_SET);
				snmpmsg.addIndex(hrDeviceIndex);
				snmpmsg.setParameter(idparam);
				snmpmsg.Value = value;
			}
			cxDataArray[index] = context.sendMessage(this.adaptor, dt, snmpmsg);
			
			ErrorObject err = context.getError();
			if(err.Error)
			{
				return new ErrorResult(err);
			}
			
			return null;
		}
	}
}
