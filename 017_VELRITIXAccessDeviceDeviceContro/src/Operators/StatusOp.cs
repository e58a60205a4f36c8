/*
 * Works out a single printer status string from several Snmp reads. GetProperty first fetches the
 * required values: the detected error state, the printer status and the device status. It then
 * fetches the optional ones, alert codes (only for devices accepted by brandNameOp's brand check)
 * and the scanner error state, leaving either null when its read fails. The Status getter folds
 * these into three numbers, merging scanner faults into the error-state bits, and getStatusString
 * picks one string by a fixed priority. brandNameOp is an inner operator that receives the same
 * model, adaptor and target as this one.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Operators;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/*	-------------------------------------------------------------------------------------
	*	StatusOp
	*	-------------------------------------------------------------------------------------
	*/
	public class StatusOp:OperatorImpl
	{
		private BrandNameOp brandNameOp;
		private const string STATUS_PAPER_JAM = "Paper Jam";
		private const string STATUS_COVER_OPEN = "Cover Open";
		private const string STATUS_ADD_TONER = "Add Toner";
		private const string STATUS_ADD_PAPER = "Add Paper";
		private const string STATUS_OFFLINE = "Offline";
		private const string STATUS_NEEDS_ATTENTION = "Needs Attention";
		private const string STATUS_LOW_TONER = "Low Toner";
		private const string STATUS_LOW_PAPER = "Low Paper";
		private const string STATUS_UNKNOWN = "Unknown";
		private const string STATUS_READY = "Ready";
		private const string STATUS_PRINTING = "Printing";
		private const string STATUS_DOWN = "Down";
		private const string STATUS_CALL_FOR_SERVICE = "Call for service";
		
		private const int INDEX_DETECTED_STATE = 0;
		private const int INDEX_PRINTER_STATUS = 1;
		private const int INDEX_DEVICE_STATUS = 2;
		private const int INDEX_DETECTED_SCANNER_STATE = 3;
		private const int INDEX_ALERT_CODE = 4;
		// Call for service check code(50100, 40070)
		private const int SYS_SSM_ERR_CALL_SERVICE_CODE = 50100;						// Call for service required
		private const int SYS_SSM_ERR_CALL_SERVICE_CODE1 = 40070;						// Call for service required1

		private string[] keyArray;
		/// <summary>
		/// Replies of the current GetProperty, one slot per INDEX_ constant. Slots 3 and 4 are null
		/// when their read failed or, for alert codes, was never made.
		/// </summary>
		private ContextData[] cxDataArray;
		
		public override System.String[] GetAdaptorType()
		{
			return new System.String[]{"Snmp"};
		}
		
		private RequestResult Status
		{
			get
			{
				// -1 marks a missing value; getStatusString treats it like 0 and falls back to the
				// printer and device status.
				int detectedErrorState = - 1;
				sbyte printerStatus = - 1;
				int deviceStatus = - 1;
				sbyte[] detectedStateBytes = cxDataArray[INDEX_DETECTED_STATE].getBytesAt(0);
				
				// Up to four leading bytes become an int via BitConverter, so on a little-endian
				// machine the first byte lands in the low eight bits tested by getStatusString.
				// For example, bytes {0x04, 0x00} give 4, which means Paper Jam. A three-byte
				// reply is read as two bytes, and an empty reply leaves -1.
				if(detectedStateBytes.Length >= 4){
					detectedErrorState = BitConverter.ToInt32(new byte[]{(byte)detectedStateBytes[0], (byte)detectedStateBytes[1], (byte)detectedStateBytes[2], (byte)detectedStateBytes[3]}, 0);
				}else if(detectedStateBytes.Length >= 2){
					detectedErrorState = BitConverter.ToInt16(new byte[]{(byte)detectedStateBytes[0], (byte)detectedStateBytes[1]}, 0);
				}else if(detectedStateBytes.Length != 0){
					detectedErrorState = detectedStateBytes[0];
				}

				int i = cxDataArray[INDEX_PRINTER_STATUS].getIntegerAt(0);
				printerStatus = (sbyte)i;
				// logicType 1 takes the first device status as is. logicType 2 sets 5 if any of
				// the first four entries is 0, so [2, 0, 2] gives 5. Any other logicType leaves
				// -1.
				if(logicType == 1){
					deviceStatus = cxDataArray[INDEX_DEVICE_STATUS].getIntegerAt(0);
				}else if(logicType == 2){
					for(int j = 0; j < cxDataArray[INDEX_DEVICE_STATUS].Count && j < 4; j++)
					{
						if((cxDataArray[INDEX_DEVICE_STATUS].getIntegerAt(j) == 0))
						{
							deviceStatus = 5;
						}
					}
				}
				
				//Judge Scanner status
				if (cxDataArray[INDEX_DETECTED_SCANNER_STATE] != null)
				{
					// A scanner state of 3 adds nothing; otherwise the first matching test wins. A
					// state with bit value 8 set, or a state of 2, sets bit 8 (Cover Open). A
					// state with bit value 2 or 4 sets both 2 and 4, which reads as Paper Jam
					// because 4 is tested first. A -1 state is reset to 0 beforehand, because
					// OR-ing into -1 would leave -1.
					int outerState = cxDataArray[INDEX_DETECTED_SCANNER_STATE].getIntegerAt(0);
					if (outerState != 3)
					{
						if ((outerState > 0) && ((outerState & (0x1 << 3)) != 0))
						{
							if (detectedErrorState < 0) detectedErrorState = 0;
							detectedErrorState |= (0x1 << 3);
						}
						else if (outerState == 2)
						{
							if (detectedErrorState < 0) detectedErrorState = 0;
							detectedErrorState |= (0x1 << 3);
						}
						else if ((outerState > 0) && ((outerState & (0x3 << 1)) != 0))
						{
							if (detectedErrorState < 0) detectedErrorState = 0;
							detectedErrorState |= (0x3 << 1);
						}
					}
				}
				
				return new RequestResult(getStatusString(detectedErrorState, printerStatus, deviceStatus));
			}
			
		}
		
		public StatusOp():base()
		{
			brandNameOp = new BrandNameOp();
			this.propID = (int) CommandProperty.PROP_ID_STATUS;
			keyArray = new System.String[]{"hrPrinterDetectedErrorState", "hrPrinterStatus", "hrDeviceStatus", "kmscnDeviceErrorState", "kcprtAlertStateDisplayIndex"};
		}
		
		/// <summary>
		/// The inner brandNameOp is initialised under PROP_ID_BRAND_NAME before this operator's own
		/// init; its return value is discarded.
		/// </summary>
		public override int init(System.String modelName, int propID)
		{
			brandNameOp.init(modelName, (int)CommandProperty.PROP_ID_BRAND_NAME);
			return base.init(modelName, propID);
		}
		
		/// <summary>
		/// Set Adaptor
		/// </summary>
		/// <param name="adaptor">Adaptor Object</param>
		public override void SetAdaptor(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Adaptor adaptor)
		{
			// Forwarded so that the brand check in GetProperty talks to the same device through
			// the same adaptor; SetTarget does the same for the target.
			brandNameOp.SetAdaptor(adaptor);
			base.SetAdaptor(adaptor);
		}
		
		/// <summary>
		/// Set Target
		/// </summary>
		/// <param name="target">Target Object</param>
		public override void SetTarget(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Target target)
		{
			brandNameOp.SetTarget(target);
			base.SetTarget(target);
		}
		
		/// <summary>
		/// Each of the three required reads returns its error at once, leaving later slots null.
		/// </summary>
		public override RequestResult GetProperty(System.Object idparam)
		{
			if(!IsValid())
			{
				return null;
			}
			
			cxDataArray = new ContextData[keyArray.Length];
			RequestResult err_result = null;
			
			err_result = sendMessage(INDEX_DETECTED_STATE, (System.Collections.Hashtable) idparam, this.target);
			if(err_result != null)
			{
				return err_result;
			}
			
			err_result = sendMessage(INDEX_PRINTER_STATUS, (System.Collections.Hashtable) idparam, this.target);
			if(err_result != null)
			{
				return err_result;
			}
			
			err_result = sendMessage(INDEX_DEVICE_STATUS, (System.Collections.Hashtable) idparam, this.target);
			if(err_result != null)
			{
				return err_result;
			}
			
			// Alert codes are fetched only when brandNameOp reports a match for idparam. A failed
			// read clears the slot, so getStatusString sees no alert data.
			if(brandNameOp.isJalrovikDevice(idparam))
			{
			    err_result = sendMessage(INDEX_ALERT_CODE, (System.Collections.Hashtable) idparam, this.target);
			    if(err_result != null)
			    {
			        cxDataArray[4] = null;
			    }
			}
			
			// The scanner state is optional: a failure nulls slot 3, and the Status getter then
			// skips the scanner merge.
			err_result = sendMessage(INDEX_DETECTED_SCANNER_STATE, (System.Collections.Hashtable) idparam, this.target);
			if(err_result != null)
			{
			    cxDataArray[3] = null;
			}
			
			// Status reads cxDataArray, so it must run after all the sends above.
			return Status;
		}
		
		private RequestResult sendMessage(int index, System.Collections.Hashtable idparam, VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Target dt)
		{
			AdaptorMessage snmpmsg = AdaptorMessage.create(this.adaptor);
			snmpmsg.Key = keyArray[index];
			snmpmsg.setType(AdaptorMessage.OPN_TYPE_GET);
			snmpmsg.setParameter(idparam);
			cxDataArray[index] = context.sendMessage(this.adaptor, dt, snmpmsg);


			ErrorObject err = context.getError();
			if(err.Error)
			{
				return new ErrorResult(err);
			}
			
			return null;
		}
		
		/// <summary>
		/// Error bits are tested in a fixed priority, so a state of 36 (bits 4 and 32) gives Paper
		/// Jam, not Low Toner. Bit 1 only counts when alert data is present, and so does the last
		/// branch. A state of 1 with no alert data therefore matches nothing, and the method
		/// returns null.
		/// </summary>
		private string getStatusString(int detectedErrorState, sbyte printerStatus, int deviceStatus)
		{
			string errstr = null;
			if(detectedErrorState != -1 && detectedErrorState != 0)
			{
				if ( (detectedErrorState & 4) > 0 )	// Paper Jam
				{
					errstr = STATUS_PAPER_JAM;
				}
				else if ( (detectedErrorState & 8) > 0 ) // Cover Open
				{
					errstr = STATUS_COVER_OPEN;
				}
				else if ( (detectedErrorState & 16) > 0 ) // Add Toner
				{
					errstr = STATUS_ADD_TONER;
				}
				else if ( (detectedErrorState & 64) > 0 )	// Add Paper
				{
					errstr = STATUS_ADD_PAPER;
				}
				else if ( (detectedErrorState & 1) > 0 && cxDataArray[INDEX_ALERT_CODE] != null )	// Other
				{
					// Either call-for-service code anywhere in the alert list turns the generic
					// alert into Call for service.
					if(cxDataArray[INDEX_ALERT_CODE].IntegerList.Contains(SYS_SSM_ERR_CALL_SERVICE_CODE) 
					   || cxDataArray[INDEX_ALERT_CODE].IntegerList.Contains(SYS_SSM_ERR_CALL_SERVICE_CODE1))
					{
					    errstr = STATUS_CALL_FOR_SERVICE;
					}else{
						errstr = STATUS_NEEDS_ATTENTION;
					}
				}
				else if ( (detectedErrorState & 32) > 0 )	// Low Toner
				{
					errstr = STATUS_LOW_TONER;
				}
				else if ( (detectedErrorState & 128) > 0 )	// Low Paper
				{
					errstr = STATUS_LOW_PAPER;
				}
				else if ( (detectedErrorState & 2) > 0 )	// Offline
				{
					errstr = STATUS_OFFLINE;
				}
				else if (cxDataArray[INDEX_ALERT_CODE] != null)	// Needs Attention
				{
					if(cxDataArray[INDEX_ALERT_CODE].IntegerList.Contains(SYS_SSM_ERR_CALL_SERVICE_CODE) 
					   || cxDataArray[INDEX_ALERT_CODE].IntegerList.Contains(SYS_SSM_ERR_CALL_SERVICE_CODE1))
					{
					    errstr = STATUS_CALL_FOR_SERVICE;
					}else{
						errstr = STATUS_NEEDS_ATTENTION;
					}
				}
			}
			else
			{
				// With no error bits set, a device status of 5 takes precedence over the printer
				// status. Printer status 4 gives Printing, and anything else, including -1, gives
				// Ready.
				if (deviceStatus == 5)	// Down(=Print Unknown)
				{
					if(cxDataArray[INDEX_ALERT_CODE] != null)
					{
						if(cxDataArray[INDEX_ALERT_CODE].IntegerList.Contains(SYS_SSM_ERR_CALL_SERVICE_CODE) 
						   || cxDataArray[INDEX_ALERT_CODE].IntegerList.Contains(SYS_SSM_ERR_CALL_SERVICE_CODE1))
						{
						    errstr = STATUS_CALL_FOR_SERVICE;
						}else{
							errstr = STATUS_NEEDS_ATTENTION;
						}
					}else{
						errstr = STATUS_NEEDS_ATTENTION;
					}
				}
				else if (printerStatus == 4)	// Printing
				{
					errstr = STATUS_PRINTING;
				}
				else // Ready or Unknown
				{
					errstr = STATUS_READY;
				}
			}
			
			return errstr;
		}
	}
}
