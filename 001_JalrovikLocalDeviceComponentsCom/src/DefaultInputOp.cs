/*
 * Finds which input tray is the default and reports its display name. One command bundles four PJL
 * queries: the fourth reply carries the KINTRAYSELECT label, the first reply's IN TRAY STATUS
 * table lists every tray label, and InputModelNameOp supplies the names. getIntrayToNamesMapping
 * pairs labels with names by position. GetValue looks the selected label up in that map and falls
 * back to the label itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
	public class DefaultInputOp : BaseOperator
	{
		private const string KINTRAYSELECT_MARKER = "KINTRAYSELECT";
		private const string INTRAY_MARKER = "INTRAY";

		/// <summary>
		/// Replies come back in this query order, so the parsers below take index 0 for the tray
		/// table and index 3 for the variables.
		/// </summary>
		public override string GetCommand(string initResponse)
		{
			return  "@PJL INFO KINTRAYSTATUS" + COMMANDS_SEPARATOR +
							"@PJL INFO KUNITNAME" + COMMANDS_SEPARATOR +
							"@PJL INFO CONFIG" + COMMANDS_SEPARATOR +
							"@PJL INFO KVARIABLES";
		}

		public override string GetValue(string response, int index)
		{
			string selectedInput = getSelectedDefaultInputLabel(response);
			Dictionary<string, string> mapping = getIntrayToNamesMapping(response);

			string result = selectedInput;
			// A failed TryGetValue leaves result null, so the label is restored; an unknown label
			// is returned unchanged.
			if (!mapping.TryGetValue(selectedInput, out result))
			{
				result = selectedInput;
			}

			return result;
		}

		public string getSelectedDefaultInputLabel(string response)
		{
			string[] responses = SeparateResponses(response);

			// Fewer than four replies means the variables reply at index 3 is missing.
			if (responses.Length < 4)
			{
				throw new CommandCodecException("Unexpected response from device.");
			}

			Dictionary<string, string> responseData = GetResponseMap(responses[3]);

			if (!responseData.ContainsKey(KINTRAYSELECT_MARKER))
			{
				throw new CommandCodecException("Unexpected response from device.");
			}

			string rawValue;
			if (responseData.TryGetValue(KINTRAYSELECT_MARKER, out rawValue))
			{
				// Only the trimmed text before the first " [" is kept, so "X [Y]" yields "X".
				int index = rawValue.IndexOf(" [");
				if (index >= 0)
				{
					rawValue = rawValue.Substring(0, index).Trim();
				}
				return rawValue;
			}

			throw new CommandCodecException("Unexpected response from device.");
		}

		public string[] getInputsNamesArray(string response)
		{
			// Get the list of input names as string
			InputModelNameOp op = new InputModelNameOp(true);
			string inputModelNames = op.GetValue(response, 0);
			string[] inputModelNamesArray = inputModelNames.Split(';');
			// Every name after the first is replaced by a numbered cassette name, so "A;B;C"
			// becomes A, Cassette 1, Cassette 2.
			if (inputModelNamesArray.Length > 1)
			{
				for (int i = 1; i < inputModelNamesArray.Length; i++)
				{
					inputModelNamesArray[i] = "Cassette " + (i);
				}
			}

			return inputModelNamesArray;
		}

		public string[] getInputsLabels(string response)
		{
			string[] responseData = SeparateResponses(response);
			List<string[]> tableData = ParseTable(responseData[0], "IN TRAY STATUS");
			return tableData.ConvertAll<string>(row => row[0]).ToArray();
		}

		public Dictionary<string, string> getIntrayToNamesMapping(string response)
		{
			string[] inputsNames = getInputsNamesArray(response);
			string[] inputsLabels = getInputsLabels(response);
			Dictionary<string, string> mapping = new Dictionary<string, string>();
      // Labels pair with names by position. A label past the end of the names maps to itself, and
      // a repeated label makes Add throw.
      for (int i = 0; i < inputsLabels.Length; i++)
      {
      	if (inputsNames.Length > i)
      		mapping.Add(inputsLabels[i], inputsNames[i]);
      	else
      		mapping.Add(inputsLabels[i], inputsLabels[i]);
      }
      
			return mapping;
		}
	}
}
