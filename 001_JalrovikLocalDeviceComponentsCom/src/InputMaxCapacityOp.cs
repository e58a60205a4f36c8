/*
 * Reads maximum tray capacities from the IN TRAYS table of the PJL INFO CONFIG reply, for all
 * trays or for one.
 */
using System.Collections.Generic;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators{
  public class InputMaxCapacityOp : BaseOperator{
    public const string TABLE_START_MARKER = "IN TRAYS";

    public override string GetCommand(string initResponse) {
      return "@PJL INFO CONFIG";
    }
    public override string GetValue(string response, int index){

      string[] responses = SeparateResponses(response);
      List<string[]> configTable = ParseTable(responses[0], TABLE_START_MARKER);

      // Index 0 means every tray. Index 1 to Count picks row index - 1, so an index equal to Count
      // is the last tray.
      if (index < 0 || index > configTable.Count)
        throw new CommandCodecException(string.Format("Index {0} not supported.", index));

      if (index == 0) {
        return string.Join(";", configTable.ConvertAll<string>(
            delegate(string[] row) {
                // A row too short for the MaxCapacity field, or with that field empty, gives 0.
                // Capacities of 500 and a missing one therefore join as 500;0.
                return row.Length > (int)Constants.InTrayConfigFieldIndex.MaxCapacity && !string.IsNullOrEmpty(row[(int)Constants.InTrayConfigFieldIndex.MaxCapacity]) ?
                    row[(int)Constants.InTrayConfigFieldIndex.MaxCapacity] : "0";
            }).ToArray());
      }

      // Uses the same fallback as the all-trays case, so a single tray never returns an empty
      // string.
      if (configTable[index - 1].Length <= (int)Constants.InTrayConfigFieldIndex.MaxCapacity || string.IsNullOrEmpty(configTable[index - 1][(int)Constants.InTrayConfigFieldIndex.MaxCapacity]))
        return "0";

      return configTable[index - 1][(int)Constants.InTrayConfigFieldIndex.MaxCapacity];

    }
  }
}
