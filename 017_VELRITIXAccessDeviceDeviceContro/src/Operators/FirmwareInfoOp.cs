/*
 * Reads a firmware version for one firmware type from two SNMP tables, a type list and a version
 * list, that line up entry by entry. GetProperty runs SendMessage, which reads the type list and
 * then the version list into cxDataArray. Only if both reads succeed does it build the result
 * through ToRequestResult and GetFirmwareVersion. The type to look for is fixed at construction,
 * so each subclass only passes a FWTYPE constant and sets its property ID. cxDataArray is shared
 * by these steps and overwritten on every call.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// FirmwareInfoOp
	/// </summary>
	public class FirmwareInfoOp : OperatorImpl {
		/// <summary>
		/// Type codes compared with entries of the kmFirmwareInfoType list; the numbering has gaps,
		/// so a value is not a position in that list.
		/// </summary>
		public const int FWTYPE_MAIN = 1;
		public const int FWTYPE_ENGINE = 2;
		public const int FWTYPE_PANEL = 3;
		public const int FWTYPE_SCANNER = 4;
		public const int FWTYPE_HIGHVOLT = 5;
		public const int FWTYPE_MOTOR = 6;
		public const int FWTYPE_SLEEP = 7;
		public const int FWTYPE_FINISHER_1000 = 8;
		public const int FWTYPE_FINISHER_3000_MAIN = 9;
		public const int FWTYPE_FINISHER_3000_SUB = 10;
		public const int FWTYPE_MAILBOX = 11;
		public const int FWTYPE_FEEDER_500X2 = 12;
		public const int FWTYPE_FEEDER_3000 = 13;
		public const int FWTYPE_DUPLEX_DP1 = 14;
		public const int FWTYPE_DUPLEX_DP2 = 15;
		public const int FWTYPE_FAX_PORT1 = 16;
		public const int FWTYPE_FAX_PORT2 = 17;
		public const int FWTYPE_PANEL_OPTION_MSG = 18;
		public const int FWTYPE_PANEL_DICTIONARY = 19;
		public const int FWTYPE_FINISHER_3000_BOOKLET = 20;
		public const int FWTYPE_COLORTABLE = 21;
		public const int FWTYPE_PANEL_BROWSER = 22;
		public const int FWTYPE_KSF = 23;     
		public const int FWTYPE_COLORTABLE2 = 24;
		public const int FWTYPE_OPTION_CASSETTE2 = 25;
		public const int FWTYPE_OPTION_CASSETTE3 = 26;
		public const int FWTYPE_OPTION_CASSETTE4 = 27;
		public const int FWTYPE_ENGINE_IO = 28;
		public const int FWTYPE_ENGINE_LSU = 29;
		public const int FWTYPE_ENGINE_FUSER = 30;
		public const int FWTYPE_BRIDGE_UNIT = 31;
		public const int FWTYPE_COPY_COLORTABLE1 = 33;
		public const int FWTYPE_COPY_COLORTABLE2 = 34;
		public const int FWTYPE_FINISHER_4000_BOOKLET = 41;
		public const int FWTYPE_OCR = 46;
		public const int FWTYPE_SUB_PANEL = 47;
		public const int FWTYPE_DUPLEX_DP3 = 48;
		public const int FWTYPE_ECM = 49;
		public const int FWTYPE_FINISHER_300_INNER = 50;
		public const int FWTYPE_FEEDER_COMMON = 51;
		public const int FWTYPE_FINISHER_1000_3000_MAIN = 52;
		public const int FWTYPE_OPTIONAL_LANGUAGE_1 = 54;
		public const int FWTYPE_OPTIONAL_LANGUAGE_2 = 55;
		public const int FWTYPE_OPTIONAL_LANGUAGE_3 = 56;
		public const int FWTYPE_OPTIONAL_LANGUAGE_4 = 57;
		public const int FWTYPE_OPTIONAL_LANGUAGE_5 = 58;
		public const int FWTYPE_FINISHER_4000_SUB = 63;
		public const int FWTYPE_DUPLEX_DP5 = 67;
        public const int FWTYPE_INSERTER = 69;
        public const int FWTYPE_Z_FOLD_UNIT = 70;
        public const int FWTYPE_AI_SUPER_RESOLUTION = 71;
        public const int FWTYPE_AI_EMPHASIZE_HANDWRITING = 72;
        public const int FWTYPE_IMAGE_DEFECT_DETECTION = 73;
		public const int FWTYPE_CONFIDENTIAL_DOCUMENT_DETECTION = 74;
        public const int FWTYPE_SHIFT_REGISTRY = 75;
        public const int FWTYPE_SEND_COLORTABLE1 = 76;
        public const int FWTYPE_SEND_COLORTABLE2 = 77;

		/// <summary>
		/// Slot 0 holds the type list read and slot 1 the version list; both are replaced on each
		/// GetProperty call.
		/// </summary>
		protected ContextData[] cxDataArray;
		protected String[] keyArray = {
			"kmFirmwareInfoType",
			"kmFirmwareVersion"
		};
		protected readonly int FwType;

		public FirmwareInfoOp(int fwType) {
			// Sized from keyArray so there is one result slot per key.
			this.cxDataArray = new ContextData[this.keyArray.Length];            
			this.FwType = fwType;
		}

		/// <summary>
		/// Get Adaptor Type.
		/// </summary>
		/// <returns>Adaptor instance</returns>
		public override String[] GetAdaptorType() {
			return new String[] { "Snmp" };
		}

		/// <summary>
		/// processing acquisition of the property value.
		/// Sequence message.
		/// </summary>
		/// <param name="idparam"></param>
		/// <returns></returns>
		public override RequestResult GetProperty(Object idparam) {
			if (!IsValid()) {
				return null;
			}
			// SendMessage returns null only when both reads succeed, so the ?? builds a result
			// just then; otherwise its ErrorResult is returned unchanged.
			return SendMessage((Hashtable)idparam, this.target) ?? ToRequestResult();
		}

		private RequestResult ToRequestResult()
		{
			RequestResult res;
			// The type list's SubList is passed back as the result's Index.
			ArrayList list = cxDataArray[0].SubList;
            var fwVer = GetFirmwareVersion();
            // Null only when the lists differ in size or the matched entry is not a string; an
            // unmatched type gives an empty string, which still becomes a normal result.
            if (fwVer != null)
			{
				res = new RequestResult(fwVer);
				res.Index = list;
			}
			else
			{
				res = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return res;
		}

        protected virtual string GetFirmwareVersion()
        {
            // Types and versions are paired by position, so unequal counts make the pairing
            // meaningless and end in OP_UNEXPECTED_RESPONSE.
            if (cxDataArray[0].SubList.Count != cxDataArray[1].SubList.Count)
            {
                return null;
            }

            ArrayList fwTypes = cxDataArray[0].IntegerList;
            ArrayList fwVersions = cxDataArray[1].StringList;

            string f = string.Empty;
            // The first matching type wins; for example types [1, 2, 5] with versions [A, B, C]
            // and FwType 5 give C.
            for (int i = 0; i < fwTypes.Count; i++)
            {
                if (((int)fwTypes[i]).Equals(this.FwType))
                {
                    f = fwVersions[i] as string;
                    break;
                }
            }

            if (!string.IsNullOrEmpty(f))
            {
                // Everything from the first NUL character on is dropped, so "V1\0\0" becomes "V1".
                var n = f.IndexOf('\0');
                if (n != -1)
                {
                    f = f.Substring(0, n);
                }
            }

            return f;
        }

		/// <summary>
		/// Make a message, send to Adaptor to execute
		/// </summary>
		/// <param name="idparam"></param>
		/// <param name="dt"></param>
		/// <returns>Null when successfully. An instance of the ErrorResult when failed.</returns>
		private ErrorResult SendMessage(Hashtable idparam, Target dt) {
			AdaptorMessage message;

			// Send the message.
			message = AdaptorMessage.create(adaptor);
			message.Key = keyArray[0];
			message.setType(AdaptorMessage.READ);
			// If this read fails the version read is skipped, and cxDataArray[1] keeps whatever an
			// earlier call left there.
			cxDataArray[0] = this.context.sendMessage(adaptor, dt, message);
			ErrorObject eo = this.context.getError();
			if (eo.Error) {
				return new ErrorResult(eo);
			}

			// Send the message.
			message = AdaptorMessage.create(adaptor);
			message.Key = keyArray[1];
			message.setType(AdaptorMessage.READ);
			cxDataArray[1] = this.context.sendMessage(adaptor, dt, message);
			eo = this.context.getError();
			if (eo.Error) {
				return new ErrorResult(eo);
			}

			return null;
		}
	}
}
