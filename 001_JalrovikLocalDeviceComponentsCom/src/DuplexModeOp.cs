/*
 * Reports the duplex binding as None, Long edge or Short edge from the VARIABLES reply. DUPLEX
 * decides whether duplex is off, and BINDING is read only when it is not.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
  public class DuplexModeOp : BaseOperator
  {
    private const string DUPLEXMODE_MARKER = "BINDING";
    private const string DUPLEX_MARKER = "DUPLEX";

    public override string GetCommand(string initResponse)
    {
      return "@PJL INFO VARIABLES";
    }

    public override string GetValue(string response, int index)
    {
      Dictionary<string, string> responseData = GetResponseMap(response);

      string result = "None";
      string rawValue;
      if (!responseData.TryGetValue(DUPLEX_MARKER, out rawValue))
      {
        throw new CommandCodecException("Unexpected response from device.");
      }

      // Contains matches OFF anywhere in the value. A missing BINDING key throws only when this
      // test fails.
      if (rawValue.Contains("OFF"))
      {
        result = "None";
      }
      else
      {
        if (!responseData.TryGetValue(DUPLEXMODE_MARKER, out rawValue))
        {
          throw new CommandCodecException("Unexpected response from device.");
        }

        // A BINDING value that names neither edge falls back to None.
        if (rawValue.Contains("LONGEDGE"))
        {
          result = "Long edge";
        }
        else if (rawValue.Contains("SHORTEDGE"))
        {
          result = "Short edge";
        }
        else
        {
          result = "None";
        }
      }

      return result;
    }
  }
}
