/*
 * Translates one tray's paper-size code into display text through a fixed lookup table. Codes not
 * in the table become Unknown.
 */
using System.Collections.Generic;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
  public class InputPaperSizeOp : BaseInputOp
  {
    /// <summary>
    /// Filled once by the static constructor and shared by all instances. Keys are case-sensitive
    /// device codes, so a lowercase code would miss and become Unknown.
    /// </summary>
    static readonly Dictionary<string, string> paperSizes;

    static InputPaperSizeOp()
    {
        paperSizes = new Dictionary<string, string>();
        paperSizes["LETTER"]    = "Letter";
        paperSizes["LETTER-R"]   = "Letter-R";
        paperSizes["LEGAL"]   = "Legal";
        paperSizes["LEDGER"]  = "Ledger";
        paperSizes["LEDGERWIDE"]   = "Ledger Wide";
        paperSizes["STATEMENT"]   = "Statement";
        paperSizes["STATEMENT-R"]   = "Statement-R";
        paperSizes["FF8.5X13.5"]   = "8.5x13.5";
        paperSizes["FF12X18"]   = "12x18";
        paperSizes["A3"]   = "A3";
        paperSizes["A3WIDE"]   = "A3 Wide";
        paperSizes["A4"]    = "A4";
        paperSizes["A4-R"]   = "A4-R";
        paperSizes["A5"]    = "A5";
        paperSizes["A5-R"]    = "A5-R";
        paperSizes["A6"]    = "A6";
        paperSizes["B4"]    = "B4";
        paperSizes["B5"]    = "B5";
        paperSizes["B5-R"]   = "B5-R";
        paperSizes["B6"]    = "B6";
        paperSizes["ISOB5"] = "ISO B5";
        paperSizes["MONARCH"] = "Envelope Monarch";
        paperSizes["DL"] = "Envelope DL";
        paperSizes["C4"] = "Envelope C4";
        paperSizes["C5"] = "Envelope C5";
        paperSizes["COM6"] = "Envelope #6";
        paperSizes["COM9"] = "Envelope #9";
        paperSizes["COM10"] = "Envelope #10";
        paperSizes["EXECUTIVE"] = "Executive";
        // Several codes share one display text. ROC16K and 16K both give 16K, and ROC16K-R and
        // 16K-R both give 16K-R, so the result does not tell the caller which code the device
        // sent.
        paperSizes["ROC8K"] = "8K";
        paperSizes["ROC16K"] = "16K";
        paperSizes["ROC16K-R"] = "16K-R";
        paperSizes["16K"]   = "16K";
        paperSizes["16K-R"]  = "16K-R";
        paperSizes["SPECIAL2"]  = "Special 2";
        paperSizes["SPECIAL1"]  = "Special 1";
        paperSizes["FOLIO"]     = "Folio";
        paperSizes["OFICIO2"]   = "Oficio II";
        paperSizes["YOUKEI2"]   = "Youkei 2";
        paperSizes["YOUKEI4"]   = "Youkei 4";
        paperSizes["JPOST"]     = "Hagaki";
        paperSizes["JPOSTD"]    = "Oufuku Hagaki";
        paperSizes["CUSTOM"]    = "Custom";
        paperSizes["OTHER"]     = "Other";
        paperSizes["UNKNOWN"]   = "Unknown";

        // These are alternate codes for sizes already listed, giving the same text as FF8.5X13.5
        // and FF12X18.
        paperSizes["MO216X340"] = "8.5x13.5";
        paperSizes["FB12X18"]   = "12x18";
    }

    public InputPaperSizeOp() : base((int)Constants.InTrayStatusFieldIndex.PaperSize) { }

    override protected string ParseValue(string value)
    {            
        string translatedValue;
        // A code missing from the table gives Unknown, the same text as the UNKNOWN code itself.
        // Unlike the media-type lookup, this does not throw for an unrecognised code.
        if (!paperSizes.TryGetValue(value, out translatedValue)) translatedValue = "Unknown";
        return translatedValue;
    }

  }
}
