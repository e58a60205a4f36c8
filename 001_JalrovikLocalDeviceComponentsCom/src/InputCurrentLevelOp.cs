/*
 * Turns one tray's current-level field into display text, either keeping the number from a
 * percentage or mapping a status keyword.
 */
using System;
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
  public class InputCurrentLevelOp : BaseInputOp
  {
    const string OTHER = "OTHER";
    const string UNKNOWN = "UNKNOWN";
    const string NOTEMPTY = "NOTEMPTY";
    const string EMPTY = "EMPTY";
    public InputCurrentLevelOp() : base((int)Constants.InTrayStatusFieldIndex.CurrentLevel) { }

    override protected string ParseValue(string value)
    {
      string retVal = string.Empty;
      // Only the text before the first '%' is kept, so 75% gives 75 and a lone % gives an empty
      // string.
      int index = value.IndexOf('%');

      if (index >= 0)
      {
        for (int i = 0; i < index; i++)
        {
          retVal += value[i];
        }
      }
      else if (value == OTHER)
      {
        retVal = "Other";
      }
      else if (value == NOTEMPTY)
      {
        retVal = "Not empty";
      }
      else if (value == UNKNOWN)
      {
        retVal = "Unknown";
      }
      else if (value == EMPTY)
      {
        retVal = "Empty";
      }
      else
      {
        // A value that is neither a percentage nor one of the four keywords is rejected. Keyword
        // matching is exact and case-sensitive.
        throw new CommandCodecException(string.Format("Returned value \"{0}\" cannot be parsed.", value));
      }
      return retVal;
    }

  }
}
