/*
 * Builds the display name of each input tray from three PJL INFO replies: tray status, unit names
 * and tray configuration. GetValue parses the replies in the order GetCommand sends them and keeps
 * only the INTRAY rows of the unit-name table. GetValueInternal then names each tray position. It
 * uses the first config row to decide whether position 0 is an MP or bypass tray, a bulk feeder,
 * or the first cassette.
 */
using System.Collections.Generic;
using System;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
  public class InputModelNameOp : BaseOperator
  {

    public const string TABLE1_START_MARKER = "IN TRAY STATUS";
    public const string TABLE2_START_MARKER = "UNIT NAME";
    public const string TABLE3_START_MARKER = "IN TRAYS";

    /// <summary>
    /// Set only by the second constructor; the parameterless constructor leaves it false.
    /// </summary>
    private bool isFullPrintMode;

    public InputModelNameOp()
      : base() {
    }
    public InputModelNameOp(bool isFullPrintMode) {
      this.isFullPrintMode = isFullPrintMode;
    }

    /// <summary>
    /// The order matters, because GetValue reads the replies by position as status, unit name and
    /// config.
    /// </summary>
    public override string GetCommand(string initResponse) {
      return "@PJL INFO KINTRAYSTATUS" +
             COMMANDS_SEPARATOR +
             "@PJL INFO KUNITNAME" +
             COMMANDS_SEPARATOR +
             "@PJL INFO CONFIG";
    }

    private string getUnitNameByIndex(int i, bool isMPTrayInstalled, bool isBulkFeederInstalled, List<string[]> unitNameTable, List<string[]> intrayStatusTable) {
      // When position 0 is an MP tray or a bulk feeder, cassette numbering starts at position 1.
      // Without either, position 0 is Cassette 1.
      int cassIndex = (isMPTrayInstalled || isBulkFeederInstalled)?i:i+1;
      string cassName = isMPTrayInstalled && (cassIndex == 0) ? "MP Tray" : "Cassette " + cassIndex.ToString();

      if (i == 0)
      {
        if (isBulkFeederInstalled && unitNameTable != null && unitNameTable.Count > 0 && unitNameTable[0] != null && unitNameTable[0].Length > 2)
        {
            cassName = unitNameTable[0][(int)Constants.IntrayInfoFieldIndex.Name];
        }
      }
      else
      {
        // Aligns the unit-name rows to the end of the status table. With 4 unit rows, 5 status
        // rows and i = 2, the row is 1. With a bulk feeder the checks run on the row before, and
        // the increment restores the index before the name is read.
        int targetIndex = unitNameTable.Count - intrayStatusTable.Count + i;

        if (isBulkFeederInstalled) targetIndex--;

        if (targetIndex >= 0 && unitNameTable != null && unitNameTable.Count > targetIndex && unitNameTable[targetIndex] != null && unitNameTable[targetIndex].Length > 2 && !string.IsNullOrEmpty(unitNameTable[targetIndex][(int)Constants.IntrayInfoFieldIndex.Name]))
        {
            if (isBulkFeederInstalled) targetIndex++;

            cassName = unitNameTable[targetIndex][(int)Constants.IntrayInfoFieldIndex.Name];
        }
      }
      return cassName;
    }

    public string GetValueInternal(List<string[]> intrayStatusTable, List<string[]> unitNameTable, List<string[]> configTable, int index)
    {
      string retVal = "";
      // Only the Device field of the first config row decides the tray layout.
      bool isMPTrayInstalled = configTable[0][(int)Constants.InTrayConfigFieldIndex.Device] == "MP" || configTable[0][(int)Constants.InTrayConfigFieldIndex.Device] == "BYPASS";
      bool isBulkFeederInstalled = configTable[0][(int)Constants.InTrayConfigFieldIndex.Device] == "BF";

      if (index == 0)
      {
        for (int i = 0; i < intrayStatusTable.Count; i++)
        {
          retVal += getUnitNameByIndex(i, isMPTrayInstalled, isBulkFeederInstalled, unitNameTable, intrayStatusTable) + ";";
        }
        // Drops the trailing ';'. The Count > 0 check in GetValue keeps this line from running on
        // an empty string.
        retVal = retVal.Substring(0, retVal.Length - 1);
      }
      else
      {
        retVal = getUnitNameByIndex(index - 1, isMPTrayInstalled, isBulkFeederInstalled, unitNameTable, intrayStatusTable);
      }
      return retVal;
    }

    private List<string[]> cleanupUnitNameTable(List<string[]> unitNameTable)
    {
      return unitNameTable.FindAll(delegate(string[] el)
      {
        // Keeps only INTRAY rows, so other units do not shift the index alignment.
        return el != null && el[0] != null && el[0] == "INTRAY";
      });
    }

    public override string GetValue(string response, int index)
    {
      try
      {
        string[] responses = SeparateResponses(response);
        if (responses.Length < 3) throw new CommandCodecException("Unexpected response from device.");

        List<string[]> intrayStatusTable = ParseTable(responses[0], TABLE1_START_MARKER);
        List<string[]> unitNameTable = ParseTable(responses[1], TABLE2_START_MARKER);
        List<string[]> configTable = ParseTable(responses[2], TABLE3_START_MARKER);

        unitNameTable = cleanupUnitNameTable(unitNameTable);

        // Index 0 asks for all trays, and 1 to Count asks for one tray.
        if (intrayStatusTable.Count > 0 && intrayStatusTable.Count >= index)
        {
          return GetValueInternal(intrayStatusTable, unitNameTable, configTable, index);
        }
        else
        {
          throw new CommandCodecException(string.Format("Index {0} isn't supported by current device.", index));
        }
      }
      catch (CommandCodecException)
      {
        throw;
      }
      catch (Exception e)
      {
        // A CommandCodecException passes through unchanged. Any other failure, such as a short
        // config row, becomes an UnexpectedResponseException with the cleaned-up message.
        throw new UnexpectedResponseException(CleanUpResponse(e.Message));
      }
    }
  }
}
