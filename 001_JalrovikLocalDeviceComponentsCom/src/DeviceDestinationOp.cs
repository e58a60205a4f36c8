/*
 * Sends a PJL KGETNEXTOBJ request for one object and turns the numeric type field of the first
 * reply into a region name, with a fixed fallback label.
 */
using System.Collections.Generic;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    class DeviceDestinationOp : BaseOperator
    {
        public override string GetCommand(string initResponse)
        {
            return "@PJL KGETNEXTOBJ OBJ=\"#1.3.6.1.4.1.1347.42.5.1.1.28\"";
        }

        public override string GetValue(string response, int index)
        {
            string[] responses = SeparateResponses(response);
            if (responses.Length < 1)
                throw new UnexpectedResponseException(CleanUpResponse(response));

            int value = -1;
            int objType = -1;
            string valueType = string.Empty;
            string val = string.Empty;
            // Only the first separated response is read, and of the fields SplitResponse fills by
            // ref, only valueType is used below.
            SplitResponse(responses[0], ref objType, ref value, ref valueType, ref val);

            string destination = string.Empty;
            // int.Parse throws FormatException on non-numeric text; numbers other than 1 to 6 get
            // the fallback label.
            if (!indexToDestination.TryGetValue(int.Parse(valueType), out destination)) 
                destination = "JALROVIK";

            return destination;
        }

        private static Dictionary<int, string> indexToDestination = new Dictionary<int, string> {
            { 1, "Europe" }, 
            { 2, "North America" },
            { 3, "Asia" },
            { 4, "Japan" },
            { 5, "Australia" },
            { 6, "China" } 
        };
    }
}
