/*
 * Reports whether a hard disk option is present, answering Yes or No. It uses one of two PJL query
 * styles, chosen by the inherited _logicType.
 */
using System.Collections.Generic;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
  public class HardDiskOp : BaseOperator
  {
    const string OPT_IDENT_OID = "\"#1.3.6.1.4.1.1347.43.20.1.1.2";
    const string OPT_STATUS_OID = "\"#1.3.6.1.4.1.1347.43.20.1.1.3";

    public override string GetCommand(string initResponse)
    {
      // Logic type 1 reads the option identity and option status tables with two KGETNEXTOBJ
      // queries joined into one command string. Any other type reads the KOPTIONSTATUS text
      // instead.
      if (_logicType == 1)
        return "@PJL KGETNEXTOBJ OBJ=\"#1.3.6.1.4.1.1347.43.20.1.1.2\"" +
               COMMANDS_SEPARATOR +
               "@PJL KGETNEXTOBJ OBJ=\"#1.3.6.1.4.1.1347.43.20.1.1.3\"";
      else
        return "@PJL INFO KOPTIONSTATUS";
    }

    public override string GetValue(string response, int index)
    {
      if (_logicType == 1)
      {
        string[] Responses = SeparateResponses(response);
        int errorCode = -1;
        int payloadLength = -1;
        string flags = string.Empty;
        string objectId = string.Empty;
        List<string> optTypeList = new List<string>();
        List<string> hddList = new List<string>();

        for (int di = 0; di < Responses.Length; di++)
        {
          SplitResponse(Responses[di], ref payloadLength, ref errorCode, ref flags, ref objectId);

          // Keeps the OID suffix, for example .3, from each matching row. Identity rows count with
          // flags 5, 7 or 8, and status rows only with flag 4. The constants start with a quote,
          // so objectId must start with one too.
          if (objectId.StartsWith(OPT_IDENT_OID) &&
              (flags == "5" || flags == "7" || flags == "8"))
            optTypeList.Add(objectId.Substring(OPT_IDENT_OID.Length));
          else if (objectId.StartsWith(OPT_STATUS_OID) && flags == "4")
            hddList.Add(objectId.Substring(OPT_STATUS_OID.Length));

        }

        // Returns Yes as soon as an identity suffix equals a status suffix, so .3 in both lists is
        // enough. If no suffix is shared, the result is No.
        for (int optTypeIndex = 0; optTypeIndex < optTypeList.Count; optTypeIndex++)
        {
          for (int hddIndex = 0; hddIndex < hddList.Count; hddIndex++)
          {
            if (optTypeList[optTypeIndex] == hddList[hddIndex])
              return "Yes";
          }
        }
      }
      else if (response.Contains("HARDDISK"))
        return "Yes";

      return "No";

    }




  }
}
