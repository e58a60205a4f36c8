/*
 * Reads media size names from a KGETNEXTOBJ walk that gives one reply per entry. Index 0 joins all
 * names with semicolons, and index n decodes reply n-1.
 */
using System;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
	public class MediaSizeNameOp : BaseOperator
	{

		#region IOperator implementation

		public override string GetCommand(string initResponse)
		{
			return "@PJL KGETNEXTOBJ OBJ=\"#1.3.6.1.4.1.1347.42.2.1.1.1.2\"";
		}

		public override string GetValue(string response, int index)
		{
			string result = string.Empty;
			string[] responses = SeparateResponses(response);

			int tableIndex = -1;
			int sortNo = -1;
			string oIdString = string.Empty;
			string valueString = string.Empty;

			// Indexes are one-based, so an index equal to the reply count is still valid.
			if (index > responses.Length)
			{
				throw new CommandCodecException(string.Format("Index {0} not supported.", index));
			}

			if (index == 0)
			{
				for (int i = 1; i <= responses.Length; i++)
				{
					string value = GetValue(response, i);

					// An empty name stops the join and returns that empty value, not the partial
					// list.
					if (string.IsNullOrEmpty(value))
					{
						return value;
					}

					result += value;
					if (i != responses.Length)
					{
						result += ";";
					}
				}

				ClearError();
				return result;
			}

			SplitResponse(responses[index - 1], ref sortNo, ref tableIndex, ref valueString, ref oIdString);
			// Quotes are removed before ParseHexStringToNormal converts the value.
			result = valueString.Replace("\"", "");
			ClearError();

			return ParseHexStringToNormal(result);
		}
		#endregion

	}
}
