/*
 * Reads one value out of a device reply split on CRLF: the first line that starts with a marker is
 * trimmed by fixed counts at both ends, then optionally cut down further. AbsoluteModelNameOp
 * pairs this with the "@PJL INFO KID" command.
 */
using System;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
	public abstract class BaseParseOperator : BaseOperator
	{
		protected string startMarker;

		protected string defaultValue;

		protected int rightDeltaSkip;

		protected int leftDeltaSkip;

		protected int fromRightReturn = 0;

		protected int fromStartIndexReturn = 0;

		protected int fromStartLenReturn = 0;

		protected string splitString = null;

		protected BaseParseOperator(string startMarker, int rightDelta, string defaultValue)
		{
			this.startMarker = startMarker;
			this.rightDeltaSkip = rightDelta;
			this.defaultValue = defaultValue;
		}

		public override string GetValue(string response, int index)
		{
			string[] responses = response.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

			foreach (string responseString in responses)
			{
				if (!responseString.StartsWith(startMarker))
					continue;

				// With the quote marker, a left skip of 0 and a right skip of 1, the line
				// "\"ABC\"" (length 5) gives Substring(1, 5-1-1-0 = 3) = "ABC". A line shorter
				// than the marker plus both skips makes the length negative, and Substring throws.
				string resultString = responseString.Substring(startMarker.Length + leftDeltaSkip, responseString.Length - startMarker.Length - rightDeltaSkip - leftDeltaSkip);

				// When set, this returns the last N characters at once and skips the window and
				// split steps below. It applies only when the text is strictly longer than N.
				if (fromRightReturn > 0 && resultString.Length > fromRightReturn)
				{
					return resultString.Substring(resultString.Length - fromRightReturn);
				}

				if (fromStartLenReturn > 0 && resultString.Length >= (fromStartIndexReturn + fromStartLenReturn))
				{
					resultString = resultString.Substring(fromStartIndexReturn, fromStartLenReturn);
				}

				if (splitString != null)
				{
					// Split always yields at least one element, so the text before the first
					// occurrence of splitString is kept.
					string[] lstParts = resultString.Split(new string[] { splitString }, StringSplitOptions.None);
					if (lstParts.Length > 0)
					{
						resultString = lstParts[0];
					}
				}

				return resultString;
			}

			// This is reached only when no line starts with the marker, or the reply has no
			// non-empty lines.
			return defaultValue;
		}
	}

	public class AbsoluteModelNameOp : BaseParseOperator
	{
		/// <summary>
		/// The right skip of 1 drops the closing quote of a quoted value.
		/// </summary>
		public AbsoluteModelNameOp()
			: base("\"", 1, "JALROVIK")
		{
		}

		public override string GetCommand(string initResponse)
		{
			return "@PJL INFO KID";
		}
	}
}
