/*
 * Translates one tray's media-type field into display text. Quoted names pass through without
 * their quotes, and keywords map through a fixed table.
 */
using System.Collections.Generic;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
  public class InputMediaTypeOp : BaseInputOp
  {
    /// <summary>
    /// Built once by the static constructor and shared by every instance. Keys are exact upper-case
    /// keywords, compared case-sensitively.
    /// </summary>
    static readonly Dictionary<string, string> mediaTypes;

    static InputMediaTypeOp()
    {
      mediaTypes = new Dictionary<string, string>();
      mediaTypes["PLAIN"] = "Plain";
      mediaTypes["TRANSPARENCY"] = "Transparency";
      mediaTypes["PREPRINTED"] = "Preprinted";
      mediaTypes["LABELS"] = "Labels";
      mediaTypes["BOND"] = "Bond";
      mediaTypes["RECYCLED"] = "Recycled";
      mediaTypes["VELLUM"] = "Vellum";
      mediaTypes["ROUGH"] = "Rough";
      mediaTypes["LETTERHEAD"] = "Letterhead";
      mediaTypes["COLOR"] = "Color";
      mediaTypes["PREPUNCHED"] = "Prepunched";
      mediaTypes["ENVELOPE"] = "Envelope";
      mediaTypes["CARDSTOCK"] = "Cardstock";
      mediaTypes["COATED"] = "Coated";
      mediaTypes["2NDSIDE"] = "2ndside";
      mediaTypes["THICK"] = "Thick";
      mediaTypes["FINE"] = "High Quality";
      mediaTypes["CUSTOM1"] = "Custom1";
      mediaTypes["CUSTOM2"] = "Custom2";
      mediaTypes["CUSTOM3"] = "Custom3";
      mediaTypes["CUSTOM4"] = "Custom4";
      mediaTypes["CUSTOM5"] = "Custom5";
      mediaTypes["CUSTOM6"] = "Custom6";
      mediaTypes["CUSTOM7"] = "Custom7";
      mediaTypes["CUSTOM8"] = "Custom8";
    }

    public InputMediaTypeOp() : base((int)Constants.InTrayStatusFieldIndex.MediaType) { }

    override protected string ParseValue(string value)
    {
      string translatedValue = "";
      // A value starting with a quote is taken as a free-text name, and its first and last
      // characters are removed, so "Heavy" becomes Heavy. The closing quote is assumed to be
      // there, not checked.
      if (value.StartsWith("\""))
      {
        return value.Substring(1, value.Length - 2);
      }
      else
      {
        // An unquoted value missing from the table throws here. Paper sizes behave differently and
        // fall back to Unknown.
        if (!mediaTypes.TryGetValue(value, out translatedValue))
          throw new CommandCodecException("Unexpected response from device.");

        return translatedValue;
      }
    }

  }
}
