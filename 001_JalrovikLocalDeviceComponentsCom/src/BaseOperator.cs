/*
 * Base for per-property operators: GetCommand builds the device command string and GetValue parses
 * the reply for one property. CommandCodec.GetOperator creates each subclass by reflection and
 * calls SetLogicType and SetModelName before use, so subclasses can choose parsing by logic type.
 * The static helpers parse CRLF-separated key=value replies, hex text, encoded OID strings and
 * tab-separated tables.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
	public abstract class BaseOperator
	{
		protected int _logicType;

		protected string _modelName;

		public static int KERR_NO_ERROR = 0;
		public static int KERR_NOT_SUPPORTED = 0x100001;
		public static int KERR_PROPERTY_NOT_SUPPORTED = 0x100002;
		public static int KERR_LOADING_MODEL = 0x100004;
		public static int KERR_GENERIC_FAILURE = 0x200008;
		public static int KERR_INVALID_ARGUMENT = 0x300002;

		public static string MARKER_COMMAND = "@PJL";
		public static string MARKER_STATUS = "STATUS=";
		public static string MARKER_TYPE = "TYPE=";
		public static string MARKER_VALUE = "VALUE=";
		public static string MARKER_OID = "OID=";

		public static string COMMANDS_SEPARATOR = "\r\n[EOC]\r\n";

		public BaseOperator()
		{
			// -1 marks that no logic type has been set yet. GetOperator replaces it with a
			// non-zero value from the model's logic table.
			this._logicType = -1;
			ClearError();
		}

		protected int _lastErrorCode;

		protected string _lastErrorMessage;

		public void SetLogicType(int logicType)
		{
			this._logicType = logicType;
		}

		public void SetModelName(string modelName)
		{
			this._modelName = modelName;
		}

		protected void ClearError()
		{
			_lastErrorCode = KERR_NO_ERROR;
			_lastErrorMessage = "";
		}

		public abstract string GetCommand(string initResponse);

		public abstract string GetValue(string response, int index);

		protected string CleanUpResponse(string response)
		{
			if (response == null)
			{
				return null;
			}
			return response.Replace("\u000C", "");
		}

		protected void SplitResponse(string response, ref int status, ref int type, ref string value, ref string oid)
		{
			// Only status and type are reset, so a missing STATUS= or TYPE= line reads as -1.
			// value and oid keep whatever the caller passed in. int.Parse throws on a non-numeric
			// status or type.
			status = -1;
			type = -1;

			String[] responses = response.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

			foreach (string responseString in responses)
			{
				// Lines that start with @PJL are skipped in this method and in GetResponseMap.
				if (responseString.StartsWith(MARKER_COMMAND))
					continue;

				if (responseString.StartsWith(MARKER_STATUS))
				{
					status = int.Parse(responseString.Substring(MARKER_STATUS.Length));
				} else if (responseString.StartsWith(MARKER_TYPE))
				{
					type = int.Parse(responseString.Substring(MARKER_TYPE.Length));
				} else if (responseString.StartsWith(MARKER_VALUE))
				{
					value = responseString.Substring(MARKER_VALUE.Length);
				} else if (responseString.StartsWith(MARKER_OID))
				{
					oid = responseString.Substring(MARKER_OID.Length);
				}
			}
		}

		protected static char[] whiteSpaces = new char[] { ' ', '\u000C', '\n', '\r', '\t', '\u000B' };

		public static string ToFirstUpperRestLower(string value)
		{
			// "hELLO" becomes "Hello". An empty string throws on value[0].
			return Char.ToUpperInvariant(value[0]) + value.Substring(1).ToLowerInvariant();
		}

		protected static string ParseHexStringToNormal(string value)
		{
			StringBuilder normalString = new StringBuilder();

			// Each two-character hex pair becomes one char, so "4142" gives "AB". When the length
			// is odd, the last character is never read, because the loop stops at Length-2.
			for (int i = 0; i <= value.Length - 2; i = i + 2)
			{
				int x = int.Parse(value.Substring(i, 2), NumberStyles.AllowHexSpecifier);
				normalString.Append(Convert.ToChar(x));
			}

			return normalString.ToString();
		}

		protected static string ConvertHexPair(string hexNumber)
		{
			// "1F" returns "31".
			return int.Parse(hexNumber, NumberStyles.AllowHexSpecifier).ToString();
		}

		protected static int GetDigitValue(char digit)
		{
			if (digit >= '0' && digit <= '9')
			{
				return digit - '0';
			}
			else if (digit >= 'A' && digit <= 'F')
			{
				return digit - 'A' + 10;
			}
			else if (digit >= 'a' && digit <= 'f')
			{
				return digit - 'a' + 10;
			}
			else
			{
				// Any character outside 0-9, A-F and a-f counts as 0 instead of throwing.
				return 0;
			}
		}

		protected static string DecodeBerEncoding(string value)
		{
			string resultSNMPOID = "1.3.";
			// The first three characters and the final one are dropped before decoding. With
			// "abc8201," the hex left is "8201".
			string oidHexNumbers = value.Substring(3);

			// remove last comma
			oidHexNumbers = oidHexNumbers.Substring(0, oidHexNumbers.Length - 1);

			if (oidHexNumbers.Length % 2 == 1)
			{
				oidHexNumbers = "0" + oidHexNumbers;
			}

			Boolean multipy = false;
			int accumulator = 0;
			for (int i = 0; i < (oidHexNumbers.Length / 2); i++)
			{
				int lower = GetDigitValue(oidHexNumbers[2 * i + 1]);
				int upper = GetDigitValue(oidHexNumbers[2 * i + 0]);

				int val = lower + 16 * upper;

				// A byte with the high bit set keeps its low 7 bits and marks the next byte as its
				// continuation. For 0x82 then 0x01 this gives 2*0x80+1 = 257, so the result is
				// "1.3.257".
				if ((val & 0x80) != 0)
				{
					multipy = true;
					// The accumulator is replaced, not shifted. A component therefore combines at
					// most two bytes.
					accumulator = val & (~0x80);
				}
				else if (multipy)
				{
					resultSNMPOID += accumulator * 0x80 + val;
					resultSNMPOID += ".";
					accumulator = 0;
					multipy = false;
				}
				else
				{
					val = lower + 16 * upper;
					resultSNMPOID += val;
					resultSNMPOID += ".";
				}
			}

			// Removes the trailing dot. With no bytes it strips the dot from "1.3." and returns
			// "1.3".
			resultSNMPOID = resultSNMPOID.Substring(0, resultSNMPOID.Length - 1);
			return resultSNMPOID;
		}

		protected Dictionary<string, string> GetResponseMap(string source)
		{
			Dictionary<string, string> responseMap = new Dictionary<string, string>();
			String[] responses = source.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string s in responses)
			{
				if (s.StartsWith(MARKER_COMMAND))
					continue;

				// Only the text between the first and second '=' is kept: "A=B=C" maps A to "B".
				// Lines with no '=' are ignored, and a later duplicate key overwrites an earlier
				// one.
				string[] parts = s.Split('=');
				if (parts.Length > 1)
				{
					responseMap[parts[0]] = parts[1];
				}
			}

			return responseMap;
		}

		protected static string[] SeparateResponses(string response)
		{
			// Splits a combined reply back into the separate command results.
			return response.Split(new string[] { COMMANDS_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
		}

		protected List<string[]> ParseTable(string tableToParse, string tableStartMarker)
		{
			List<string[]> resultList = new List<string[]>();

			string tableEntryString = tableToParse.Substring(tableToParse.IndexOf(tableStartMarker) + tableStartMarker.Length);

			string[] tableRecordStrings = tableEntryString.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

			// The row count is the first token of the title line, cut at a space or '['. For
			// example "3[...]" gives 3.
			int linesCount = int.Parse(tableRecordStrings[0].Split(new char[] { ' ', '[' }, StringSplitOptions.RemoveEmptyEntries)[0]);

			// the first line in the list contains a table  title
			// the second contains table header columns titles
			for (int i = 2; i <= linesCount; i++)
			{
				String line = tableRecordStrings[i];
				// Empty fields are removed, so consecutive tabs do not produce empty columns.
				String[] recordElements = line.Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
				resultList.Add(recordElements);
			}

			return resultList;
		}

		public virtual string GetInitializeCommand()
		{
			// An empty string means the property needs no separate initialize command.
			return "";
		}
	}
}
