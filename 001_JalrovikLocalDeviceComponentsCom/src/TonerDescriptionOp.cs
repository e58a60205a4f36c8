/*
 * Reads toner description strings from a device with PJL KGETOBJ queries and decodes them from hex
 * text. GetCommand sends five queries, for object suffixes .1 to .5, in one joined string.
 * GetValue splits the device's combined reply back into one response per query. It then uses the
 * data type reported in the third response to choose between a five-entry color layout and a
 * two-entry monochrome layout. Index 0 asks for every entry at once by calling GetValue
 * recursively for each position and joining the results.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    using System;


    public class TonerDescriptionOp : BaseOperator
    {
        /// <summary>
        /// The queries are joined with the base class separator so that SeparateResponses can split
        /// the reply again. GetValue reads index n from responses[n - 1], so it relies on the
        /// replies arriving in query order.
        /// </summary>
        public override string GetCommand(string initResponse)
        {
            return "@PJL KGETOBJ OBJ=\"#1.3.6.1.2.1.43.11.1.1.6.1.1\"" + COMMANDS_SEPARATOR +
                    "@PJL KGETOBJ OBJ=\"#1.3.6.1.2.1.43.11.1.1.6.1.2\"" + COMMANDS_SEPARATOR +
                    "@PJL KGETOBJ OBJ=\"#1.3.6.1.2.1.43.11.1.1.6.1.3\"" + COMMANDS_SEPARATOR +
                    "@PJL KGETOBJ OBJ=\"#1.3.6.1.2.1.43.11.1.1.6.1.4\"" + COMMANDS_SEPARATOR +
                    "@PJL KGETOBJ OBJ=\"#1.3.6.1.2.1.43.11.1.1.6.1.5\"";
        }

        public override string GetValue(string response, int index)
        {
            string value = string.Empty;
            string[] responses = SeparateResponses(response);

            int objectType = -1;
            int typeOfData = -1;
            string parsedResponse = string.Empty;
            string description = string.Empty;
            // Only the third response is parsed at this point, and only its typeOfData is used:
            // zero selects the color layout and any other value selects monochrome. The reply must
            // therefore hold at least three separated responses.
            SplitResponse(responses[2], ref typeOfData, ref objectType, ref parsedResponse, ref description);

            if (typeOfData == 0)
            {
                switch (index)
                {
                    case 0:
                        // Each recursive call splits the whole reply again. An empty entry stops
                        // the loop and is returned as it is, so the caller gets an empty string
                        // rather than a partial list.
                        for (int ind = 1; ind < 6; ind++)
                        {
                            string desc = this.GetValue(response, ind);
                            if (string.IsNullOrEmpty(desc))
                            {
                                return desc;
                            }

                            value += desc;
                            if (ind != 5)
                            {
                                value += ";";
                            }
                        }

                        // The joined result, for example "A;B;C;D;E", returns here without going
                        // through ParseTonerDescription, because each part was already decoded by
                        // its own call.
                        this.ClearError();
                        return value;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        // Index 3, for example, reads responses[2]. The quotes around the value
                        // are removed before hex decoding.
                        this.SplitResponse(responses[index - 1], ref typeOfData, ref objectType, ref parsedResponse, ref description);
                        value = parsedResponse.Replace("\"", string.Empty);
                        break;
                    default:
                        throw new CommandCodecException(
                            string.Format("Index {0} not supported by color models.", index));
                }
            }
            else
            {
                switch (index)
                {
                    case 0:
                        for (int ind = 1; ind < 3; ind++)
                        {
                            string desc = this.GetValue(response, ind);
                            if (string.IsNullOrEmpty(desc))
                            {
                                return desc;
                            }

                            value += desc;
                            if (ind != 2)
                            {
                                value += ";";
                            }
                        }

                        this.ClearError();
                        return value;
                    case 1:
                    case 2:
                        // In the monochrome layout only indexes 1 and 2 exist, so only the first
                        // two responses are ever read for single entries.
                        this.SplitResponse(responses[index - 1], ref typeOfData, ref objectType, ref parsedResponse, ref description);
                        value = parsedResponse.Replace("\"", string.Empty);
                        break;
                    default:
                        throw new CommandCodecException(string.Format("Index {0} isn't supported by monochrome models.", index));
                }
            }
                

            return this.ParseTonerDescription(value);
        }

        /// <summary>
        /// Converts the hex text with the base helper, then clears the operator's error state
        /// before returning the decoded description.
        /// </summary>
        private string ParseTonerDescription(string value)
        {
            string descriptionHexStr = ParseHexStringToNormal(value);
            this.ClearError();
            return descriptionHexStr;
        }
    }
}
