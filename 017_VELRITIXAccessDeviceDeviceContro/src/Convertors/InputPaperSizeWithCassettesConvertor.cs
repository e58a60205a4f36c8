/*
 * Converts cassette paper settings between the device's CASSETTE_MEDIA_INFORMATION_ENTRY records
 * and InputPaperSetting objects, whose cassette, size and media type are held as display strings.
 * Initialize stores the device access property. Both conversion directions call GetMFPType on it,
 * and fields are mapped only when it returns 60584. Vo2Ui turns device entries into a List of
 * settings. Ui2Vo builds an array of entries and sets the Specified flags that mark which optional
 * fields carry values. Private switch tables translate each enum to and from its display string
 * and fall back to a default when no case matches.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.KMWS;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using System.Xml;

namespace  VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Its only state is acp, which Initialize sets and both conversion methods read.
    /// </summary>
    class InputPaperSizeWithCassettesConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Access property captured by Initialize. Vo2Ui and Ui2Vo call GetMFPType on it, so
        /// Initialize must run before either of them or the call finds acp null.
        /// </summary>
        private KmwsDeviceController.KmwsProperty acp;
      #region IPropertyConvertor Members

      /// <summary>
      /// Stores the access property for later GetMFPType checks. Calling it again with another
      /// property changes which branch later conversions take.
      /// </summary>
      public void Initialize(List<XmlNode> profileNodeList, KmwsDeviceController.KmwsProperty deviceAccessInfoProperty)
      {
            acp = deviceAccessInfoProperty;
        }

      /// <summary>
      /// Builds one InputPaperSetting per device entry, in input order, and translates each enum
      /// through the private tables. Custom sizes come back as strings.
      /// </summary>
      public object Vo2Ui(object value)
      {
            // The as-cast gives null for a value that is not enumerable. The foreach below needs a
            // non-null sequence whose items are all CASSETTE_MEDIA_INFORMATION_ENTRY, because the
            // typed loop variable casts each item.
            IEnumerable rawSizes = value as IEnumerable;
            List<InputPaperSetting> sizes = new List<InputPaperSetting>();

            // For any other MFP type the loop is skipped and an empty list is returned, not null.
            if (acp.GetMFPType() == 60584)
            {
                foreach (CASSETTE_MEDIA_INFORMATION_ENTRY rawSize in rawSizes)
                {
                    InputPaperSetting setting = new InputPaperSetting();
                    setting.CassetteType = Cassette2UIEnum(rawSize.cassette_type);
                    // media_size_knv is preferred when its Specified flag is set. Otherwise
                    // media_size is used, and both go through the same MediaSize2UIEnum table.
                    if (rawSize.media_size_knvSpecified)
                    {
                        setting.MediaSize = MediaSize2UIEnum(rawSize.media_size_knv);
                    }
                    else
                    {
                        setting.MediaSize = MediaSize2UIEnum(rawSize.media_size);
                    }
                    // ToString yields the enum member name, such as PLAIN, which MediaType2String
                    // turns into "Plain". A name without a case is returned unchanged.
                    setting.MediaType = MediaType2String(rawSize.media_type.ToString());
                    // Without a custom_input block both sizes are reported as the string "0", the
                    // value that Ui2Vo leaves unspecified.
                    if (rawSize.custom_input != null)
                    {
                        setting.SizeX = rawSize.custom_input.width.ToString();
                        setting.SizeY = rawSize.custom_input.height.ToString();
                    }
                    else
                    {
                        setting.SizeX = "0";
                        setting.SizeY = "0";
                    }
                    // Every device entry yields exactly one setting, so the count and order of the
                    // list follow the input sequence.
                    sizes.Add(setting);
                }
            }

            return sizes;
      }

      /// <summary>
      /// Walks the UI settings in order and builds one CASSETTE_MEDIA_INFORMATION_ENTRY per kept
      /// item. A non-enumerable value makes the as-cast give null, and the foreach needs a real
      /// sequence.
      /// </summary>
      public object Ui2Vo(object value)
      {
            List<CASSETTE_MEDIA_INFORMATION_ENTRY> cassetteMedias = new List<CASSETTE_MEDIA_INFORMATION_ENTRY>();

            foreach (object setting in value as IEnumerable)
            {
                // The as-cast yields null for an item of another type. The property reads below
                // then need a non-null setting.
                InputPaperSetting UisettingValue = setting as InputPaperSetting;
                CASSETTE_MEDIA_INFORMATION_ENTRY singleMediaEntry = new CASSETTE_MEDIA_INFORMATION_ENTRY();
                // A fresh custom size entry is made for each item, but it is attached only when
                // the size maps to CUSTOM.
                CUSTOM_MEDIA_SIZE_ENTRY customMediaSizeEntry = new CUSTOM_MEDIA_SIZE_ENTRY();
                if (acp.GetMFPType() == 60584)
                {
                    // An unrecognised or null cassette label becomes MP_TRAY. Whether it is
                    // flagged as specified is decided further down from the raw string.
                    singleMediaEntry.cassette_type = UIEnum2Cassette(UisettingValue.CassetteType);
                    singleMediaEntry.media_type = UIString2MediaType(UisettingValue.MediaType);

                    // An unrecognised or null size string falls back to AUTO_DETECT_CENTI, so the
                    // CUSTOM test below matches only the exact label "Custom".
                    singleMediaEntry.media_size = UIEnum2MediaSize(UisettingValue.MediaSize);

                    if (singleMediaEntry.media_size.Equals(MEDIA_SIZE_TYPE.CUSTOM))
                    {
                        // Convert.ToInt32 returns 0 for a null string and throws FormatException
                        // for text that is not a whole number, such as "210.5".
                        customMediaSizeEntry.width = Convert.ToInt32(UisettingValue.SizeX);
                        customMediaSizeEntry.height = Convert.ToInt32(UisettingValue.SizeY);

                        // Example: SizeX "210" and SizeY "0" give width 210 marked specified and
                        // height 0 left unspecified. A negative value is also left unspecified.
                        customMediaSizeEntry.widthSpecified = Convert.ToInt32(UisettingValue.SizeX) > 0 ? true : false;
                        customMediaSizeEntry.heightSpecified = Convert.ToInt32(UisettingValue.SizeY) > 0 ? true : false;
                        singleMediaEntry.custom_input = customMediaSizeEntry;
                    }

                    // These flags follow the input strings, not the mapping results. A non-empty
                    // label that has no case is still marked specified and carries
                    // AUTO_DETECT_CENTI or MEDIA_TYPE.NONE.
                    singleMediaEntry.media_typeSpecified = !string.IsNullOrEmpty(UisettingValue.MediaType);
                    singleMediaEntry.media_sizeSpecified = !string.IsNullOrEmpty(UisettingValue.MediaSize);

                    // The cassette is flagged only together with a media type or size. If both of
                    // those are empty, no cassette is marked even when CassetteType is filled.
                    if ((singleMediaEntry.media_typeSpecified == true) || (singleMediaEntry.media_sizeSpecified == true))
                    {
                        singleMediaEntry.cassette_typeSpecified = !string.IsNullOrEmpty(UisettingValue.CassetteType);
                    }
                    else
                    {
                        singleMediaEntry.cassette_typeSpecified = false;
                    }
                }
                // This test runs for every MFP type and checks for null, not for empty. A
                // MediaSize of "" still adds an entry with all three flags false, while null size
                // and type drop the item. Outside the 60584 branch an added entry keeps its
                // default field values.
                if (UisettingValue.MediaSize != null || UisettingValue.MediaType != null)
                {
                    cassetteMedias.Add(singleMediaEntry);
                }
            }
            // Returns an array, whereas Vo2Ui returns a List of InputPaperSetting.
            return cassetteMedias.ToArray();
      }

      #endregion

      #region Private Method

      /// <summary>
      /// Maps a display label to MEDIA_SIZE_TYPE by exact, case-sensitive match. Null or any
      /// unlisted label yields AUTO_DETECT_CENTI, the same result as "Auto (Metric)".
      /// </summary>
      private MEDIA_SIZE_TYPE UIEnum2MediaSize(string enumSize)
      {
          MEDIA_SIZE_TYPE retMediaSize = MEDIA_SIZE_TYPE.AUTO_DETECT_CENTI;
          switch (enumSize)
          {
              case "Auto (Metric)": retMediaSize = MEDIA_SIZE_TYPE.AUTO_DETECT_CENTI;
                  break;
              case "Auto (Inch)": retMediaSize = MEDIA_SIZE_TYPE.AUTO_DETECT_INCH;
                  break;
              case "Envelope Monarch": retMediaSize = MEDIA_SIZE_TYPE.ENVELOPE_MONARCH;
                  break;
              case "Envelope #10": retMediaSize = MEDIA_SIZE_TYPE.ENVELOPE_10;
                  break;
              case "Envelope #10-R": retMediaSize = MEDIA_SIZE_TYPE.ENVELOPE_10_R;
                  break;
              case "Envelope #6": retMediaSize = MEDIA_SIZE_TYPE.ENVELOPE_6;
                  break;
              case "Envelope #9": retMediaSize = MEDIA_SIZE_TYPE.ENVELOPE_9;
                  break;
              case "Envelope C4": retMediaSize = MEDIA_SIZE_TYPE.ENVELOPE_C4;
                  break;
              case "Envelope C4-R": retMediaSize = MEDIA_SIZE_TYPE.ENVELOPE_C4_R;
                  break;
              case "Envelope C5": retMediaSize = MEDIA_SIZE_TYPE.ENVELOPE_C5;
                  break;
              case "Envelope C5-R": retMediaSize = MEDIA_SIZE_TYPE.ENVELOPE_C5_R;
                  break;
              case "Envelope DL": retMediaSize = MEDIA_SIZE_TYPE.ENVELOPE_DL;
                  break;
              case "Envelope DL-R": retMediaSize = MEDIA_SIZE_TYPE.ENVELOPE_DL_R;
                  break;
              case "A3": retMediaSize = MEDIA_SIZE_TYPE.A3;
                  break;
              case "A4": retMediaSize = MEDIA_SIZE_TYPE.A4;
                  break;
              case "A4-R": retMediaSize = MEDIA_SIZE_TYPE.A4_R;
                  break;
              case "A5": retMediaSize = MEDIA_SIZE_TYPE.A5;
                  break;
              case "A5-R": retMediaSize = MEDIA_SIZE_TYPE.A5_R;
                  break;
              case "A6": retMediaSize = MEDIA_SIZE_TYPE.A6;
                  break;
              case "B4": retMediaSize = MEDIA_SIZE_TYPE.B4;
                  break;
              case "B5": retMediaSize = MEDIA_SIZE_TYPE.B5;
                  break;
              case "ISO B5": retMediaSize = MEDIA_SIZE_TYPE.B5_ISO;
                  break;
              case "B5-R": retMediaSize = MEDIA_SIZE_TYPE.B5_R;
                  break;
              case "B6": retMediaSize = MEDIA_SIZE_TYPE.B6;
                  break;
              case "Custom": retMediaSize = MEDIA_SIZE_TYPE.CUSTOM;
                  break;
              case "Custom 1": retMediaSize = MEDIA_SIZE_TYPE.CUSTOM_1;
                  break;
              case "Custom 2": retMediaSize = MEDIA_SIZE_TYPE.CUSTOM_2;
                  break;
              case "Custom 3": retMediaSize = MEDIA_SIZE_TYPE.CUSTOM_3;
                  break;
              case "Custom 4": retMediaSize = MEDIA_SIZE_TYPE.CUSTOM_4;
                  break;
              case "Executive": retMediaSize = MEDIA_SIZE_TYPE.EXECUTIVE;
                  break;
              case "Folio": retMediaSize = MEDIA_SIZE_TYPE.FOLIO;
                  break;
              case "Hagaki": retMediaSize = MEDIA_SIZE_TYPE.HAGAKI;
                  break;
              case "Kakugata 2": retMediaSize = MEDIA_SIZE_TYPE.KAKUGATA_2;
                  break;
              case "Ledger": retMediaSize = MEDIA_SIZE_TYPE.LEDGER;
                  break;
              case "Legal": retMediaSize = MEDIA_SIZE_TYPE.LEGAL;
                  break;
              case "Letter": retMediaSize = MEDIA_SIZE_TYPE.LETTER;
                  break;
              case "Letter-R": retMediaSize = MEDIA_SIZE_TYPE.LETTER_R;
                  break;
              // "3R" is the label for L_SIZE in both directions.
              case "3R": retMediaSize = MEDIA_SIZE_TYPE.L_SIZE;
                  break;
              case "Nagagata 3": retMediaSize = MEDIA_SIZE_TYPE.NAGAGATA_3;
                  break;
              case "Nagagata 4": retMediaSize = MEDIA_SIZE_TYPE.NAGAGATA_4;
                  break;
              case "OficioII": retMediaSize = MEDIA_SIZE_TYPE.OFICIO_II;
                  break;
              case "Oufukuhagaki": retMediaSize = MEDIA_SIZE_TYPE.OUFUKU_HAGAKI;
                  break;
              case "Size entry": retMediaSize = MEDIA_SIZE_TYPE.SIZE_ENTRY;
                  break;
              case "SRA3": retMediaSize = MEDIA_SIZE_TYPE.SRA3;
                  break;
              case "Statement": retMediaSize = MEDIA_SIZE_TYPE.STATEMENT;
                  break;
              case "Statement-R": retMediaSize = MEDIA_SIZE_TYPE.STATEMENT_R;
                  break;
              case "Youkei 2": retMediaSize = MEDIA_SIZE_TYPE.YOUKEI_2;
                  break;
              case "Youkei 2-R": retMediaSize = MEDIA_SIZE_TYPE.YOUKEI_2_R;
                  break;
              case "Youkei 4": retMediaSize = MEDIA_SIZE_TYPE.YOUKEI_4;
                  break;
              case "Youkei 4-R": retMediaSize = MEDIA_SIZE_TYPE.YOUKEI_4_R;
                  break;
              case "Younaga 3": retMediaSize = MEDIA_SIZE_TYPE.YOUNAGA_3;
                  break;
              case "Younaga 3-R": retMediaSize = MEDIA_SIZE_TYPE.YOUNAGA_3_R;
                  break;
              // The inch labels end with an escaped double quote, so a label such as 12x18 must
              // include that quote character to match.
              case "11x15\"": retMediaSize = MEDIA_SIZE_TYPE._11X_15;
                  break;
              case "12x18\"": retMediaSize = MEDIA_SIZE_TYPE._12_X_18;
                  break;
              case "13x19\"": retMediaSize = MEDIA_SIZE_TYPE._13_X_19;
                  break;
              case "13x19.2\"": retMediaSize = MEDIA_SIZE_TYPE._13_X_19_2;
                  break;
              case "16K": retMediaSize = MEDIA_SIZE_TYPE._16K;
                  break;
              case "16K-R": retMediaSize = MEDIA_SIZE_TYPE._16K_R;
                  break;
              case "216x340mm": retMediaSize = MEDIA_SIZE_TYPE._216_X_340;
                  break;
              case "8K": retMediaSize = MEDIA_SIZE_TYPE._8K;
                  break;
              case "8.5x13.5\"": retMediaSize = MEDIA_SIZE_TYPE._8_5_X_13_5;
                  break;
          }
          return retMediaSize;
      }

      /// <summary>
      /// Reverse table for Vo2Ui. Any enum value without a case is shown as "Auto (Metric)".
      /// </summary>
      private string MediaSize2UIEnum(MEDIA_SIZE_TYPE enumSize)
      {
          string retMediaSize = "Auto (Metric)";
          switch (enumSize)
          {
              case MEDIA_SIZE_TYPE.AUTO_DETECT_CENTI: retMediaSize = "Auto (Metric)";
                  break;
              case MEDIA_SIZE_TYPE.AUTO_DETECT_INCH: retMediaSize = "Auto (Inch)";
                  break;
              case MEDIA_SIZE_TYPE.ENVELOPE_MONARCH: retMediaSize = "Envelope Monarch";
                  break;
              case MEDIA_SIZE_TYPE.ENVELOPE_10: retMediaSize = "Envelope #10";
                  break;
              case MEDIA_SIZE_TYPE.ENVELOPE_10_R: retMediaSize = "Envelope #10-R";
                  break;
              case MEDIA_SIZE_TYPE.ENVELOPE_6: retMediaSize = "Envelope #6";
                  break;
              case MEDIA_SIZE_TYPE.ENVELOPE_9: retMediaSize = "Envelope #9";
                  break;
              case MEDIA_SIZE_TYPE.ENVELOPE_C4: retMediaSize = "Envelope C4";
                  break;
              case MEDIA_SIZE_TYPE.ENVELOPE_C4_R: retMediaSize = "Envelope C4-R";
                  break;
              case MEDIA_SIZE_TYPE.ENVELOPE_C5: retMediaSize = "Envelope C5";
                  break;
              case MEDIA_SIZE_TYPE.ENVELOPE_C5_R: retMediaSize = "Envelope C5-R";
                  break;
              case MEDIA_SIZE_TYPE.ENVELOPE_DL: retMediaSize = "Envelope DL";
                  break;
              case MEDIA_SIZE_TYPE.ENVELOPE_DL_R: retMediaSize = "Envelope DL-R";
                  break;
              case MEDIA_SIZE_TYPE.A3: retMediaSize = "A3";
                  break;
              // A3_WIDE shares the "A3" label, so a round trip through UIEnum2MediaSize returns
              // A3, not A3_WIDE.
              case MEDIA_SIZE_TYPE.A3_WIDE: retMediaSize = "A3";
                  break;
              case MEDIA_SIZE_TYPE.A4: retMediaSize = "A4";
                  break;
              case MEDIA_SIZE_TYPE.A4_R: retMediaSize = "A4-R";
                  break;
              case MEDIA_SIZE_TYPE.A5: retMediaSize = "A5";
                  break;
              case MEDIA_SIZE_TYPE.A5_R: retMediaSize = "A5-R";
                  break;
              case MEDIA_SIZE_TYPE.A6: retMediaSize = "A6";
                  break;
              case MEDIA_SIZE_TYPE.B4: retMediaSize = "B4";
                  break;
              case MEDIA_SIZE_TYPE.B5: retMediaSize = "B5";
                  break;
              case MEDIA_SIZE_TYPE.B5_ISO: retMediaSize = "ISO B5";
                  break;
              case MEDIA_SIZE_TYPE.B5_R: retMediaSize = "B5-R";
                  break;
              case MEDIA_SIZE_TYPE.B6: retMediaSize = "B6";
                  break;
              case MEDIA_SIZE_TYPE.CUSTOM: retMediaSize = "Custom";
                  break;
              case MEDIA_SIZE_TYPE.CUSTOM_1: retMediaSize = "Custom 1";
                  break;
              case MEDIA_SIZE_TYPE.CUSTOM_2: retMediaSize = "Custom 2";
                  break;
              case MEDIA_SIZE_TYPE.CUSTOM_3: retMediaSize = "Custom 3";
                  break;
              case MEDIA_SIZE_TYPE.CUSTOM_4: retMediaSize = "Custom 4";
                  break;
              case MEDIA_SIZE_TYPE.EXECUTIVE: retMediaSize = "Executive";
                  break;
              case MEDIA_SIZE_TYPE.FOLIO: retMediaSize = "Folio";
                  break;
              case MEDIA_SIZE_TYPE.HAGAKI: retMediaSize = "Hagaki";
                  break;
              case MEDIA_SIZE_TYPE.KAKUGATA_2: retMediaSize = "Kakugata 2";
                  break;
              case MEDIA_SIZE_TYPE.LEDGER: retMediaSize = "Ledger";
                  break;
              // LEDGER_WIDE likewise shows as "Ledger" and comes back as LEDGER.
              case MEDIA_SIZE_TYPE.LEDGER_WIDE: retMediaSize = "Ledger";
                  break;
              case MEDIA_SIZE_TYPE.LEGAL: retMediaSize = "Legal";
                  break;
              case MEDIA_SIZE_TYPE.LETTER: retMediaSize = "Letter";
                  break;
              case MEDIA_SIZE_TYPE.LETTER_R: retMediaSize = "Letter-R";
                  break;
              case MEDIA_SIZE_TYPE.L_SIZE: retMediaSize = "3R";
                  break;
              case MEDIA_SIZE_TYPE.NAGAGATA_3: retMediaSize = "Nagagata 3";
                  break;
              case MEDIA_SIZE_TYPE.NAGAGATA_4: retMediaSize = "Nagagata 4";
                  break;
              case MEDIA_SIZE_TYPE.OFICIO_II: retMediaSize = "OficioII";
                  break;
              case MEDIA_SIZE_TYPE.OUFUKU_HAGAKI: retMediaSize = "Oufukuhagaki";
                  break;
              case MEDIA_SIZE_TYPE.SIZE_ENTRY: retMediaSize = "Size entry";
                  break;
              case MEDIA_SIZE_TYPE.SRA3: retMediaSize = "SRA3";
                  break;
              case MEDIA_SIZE_TYPE.STATEMENT: retMediaSize = "Statement";
                  break;
              case MEDIA_SIZE_TYPE.STATEMENT_R: retMediaSize = "Statement-R";
                  break;
              case MEDIA_SIZE_TYPE.YOUKEI_2: retMediaSize = "Youkei 2";
                  break;
              case MEDIA_SIZE_TYPE.YOUKEI_2_R: retMediaSize = "Youkei 2-R";
                  break;
              case MEDIA_SIZE_TYPE.YOUKEI_4: retMediaSize = "Youkei 4";
                  break;
              case MEDIA_SIZE_TYPE.YOUKEI_4_R: retMediaSize = "Youkei 4-R";
                  break;
              case MEDIA_SIZE_TYPE.YOUNAGA_3: retMediaSize = "Younaga 3";
                  break;
              case MEDIA_SIZE_TYPE.YOUNAGA_3_R: retMediaSize = "Younaga 3-R";
                  break;
              case MEDIA_SIZE_TYPE._11X_15: retMediaSize = "11x15\"";
                  break;
              case MEDIA_SIZE_TYPE._12_X_18: retMediaSize = "12x18\"";
                  break;
              case MEDIA_SIZE_TYPE._13_X_19: retMediaSize = "13x19\"";
                  break;
              case MEDIA_SIZE_TYPE._13_X_19_2: retMediaSize = "13x19.2\"";
                  break;
              case MEDIA_SIZE_TYPE._16K: retMediaSize = "16K";
                  break;
              case MEDIA_SIZE_TYPE._16K_R: retMediaSize = "16K-R";
                  break;
              case MEDIA_SIZE_TYPE._216_X_340: retMediaSize = "216x340mm";
                  break;
              case MEDIA_SIZE_TYPE._8K: retMediaSize = "8K";
                  break;
              case MEDIA_SIZE_TYPE._8_5_X_13_5: retMediaSize = "8.5x13.5\"";
                  break;
          }
          return retMediaSize;
      }


      /// <summary>
      /// Null or an unlisted label gives MP_TRAY. Both "MP Tray" and "Multi Purpose Tray" map to
      /// it, but Cassette2UIEnum produces only "MP Tray". Unlike the other tables, this one is
      /// public.
      /// </summary>
      public CASSETTE_TYPE UIEnum2Cassette(string enumCassette)
      {
          CASSETTE_TYPE retCassette = CASSETTE_TYPE.MP_TRAY;
            switch (enumCassette)
            {
                case "MP Tray": retCassette = CASSETTE_TYPE.MP_TRAY;
                    break;
                case "Multi Purpose Tray": retCassette = CASSETTE_TYPE.MP_TRAY;
                    break;
                case "Cassette 1": retCassette = CASSETTE_TYPE.CASSETTE_1;
                    break;
                case "Cassette 2": retCassette = CASSETTE_TYPE.CASSETTE_2;
                    break;
                case "Cassette 3": retCassette = CASSETTE_TYPE.CASSETTE_3;
                    break;
                case "Cassette 4": retCassette = CASSETTE_TYPE.CASSETTE_4;
                    break;
                case "Cassette 5": retCassette = CASSETTE_TYPE.CASSETTE_5;
                    break;
                case "Cassette 6": retCassette = CASSETTE_TYPE.CASSETTE_6;
                    break;
                case "Cassette 7": retCassette = CASSETTE_TYPE.CASSETTE_7;
                    break;
                case "Bulk Feeder": retCassette = CASSETTE_TYPE.BULK_FEEDER;
                    break;
                case "Envelope Feeder": retCassette = CASSETTE_TYPE.ENVELOPE_FEEDER;
                    break;
                // "Inserter Tray 1" is the lower tray and "Inserter Tray 2" the upper one.
                // Cassette2UIEnum keeps the same pairing.
                case "Inserter Tray 1": retCassette = CASSETTE_TYPE.INSERTER_LOWER_TRAY;
                    break;
                case "Inserter Tray 2": retCassette = CASSETTE_TYPE.INSERTER_UPPER_TRAY;
                    break;
            }
          return retCassette;
      }

      /// <summary>
      /// Any cassette value without a case is shown as "MP Tray".
      /// </summary>
      private string Cassette2UIEnum(CASSETTE_TYPE enumSize)
      {
          string retCassette = "MP Tray";
            switch (enumSize)
            {
                case CASSETTE_TYPE.MP_TRAY: retCassette = "MP Tray";
                    break;
                case CASSETTE_TYPE.CASSETTE_1: retCassette = "Cassette 1";
                    break;
                case CASSETTE_TYPE.CASSETTE_2: retCassette = "Cassette 2";
                    break;
                case CASSETTE_TYPE.CASSETTE_3: retCassette = "Cassette 3";
                    break;
                case CASSETTE_TYPE.CASSETTE_4: retCassette = "Cassette 4";
                    break;
                case CASSETTE_TYPE.CASSETTE_5: retCassette = "Cassette 5";
                    break;
                case CASSETTE_TYPE.CASSETTE_6: retCassette = "Cassette 6";
                    break;
                case CASSETTE_TYPE.CASSETTE_7: retCassette = "Cassette 7";
                    break;
                case CASSETTE_TYPE.BULK_FEEDER: retCassette = "Bulk Feeder";
                    break;
                case CASSETTE_TYPE.ENVELOPE_FEEDER: retCassette = "Envelope Feeder";
                    break;
                case CASSETTE_TYPE.INSERTER_LOWER_TRAY: retCassette = "Inserter Tray 1";
                    break;
                case CASSETTE_TYPE.INSERTER_UPPER_TRAY: retCassette = "Inserter Tray 2";
                    break;
            }
          return retCassette;
      }

      /// <summary>
      /// Works on enum member names as strings rather than on the enum itself. An unlisted name
      /// passes through unchanged, so it appears as its raw member name.
      /// </summary>
      private string MediaType2String(string media)
      {
          switch (media)
          {
              case "PLAIN":  return "Plain";
              case "TRANSPARENCY": return "Transparency";
              case "PREPRINTED": return "Preprinted";
              case "LABELS": return "Labels";
              case "BOND": return "Bond";
              case "RECYCLE": return "Recycled";
              case "ROUGH": return "Rough";
              case "VELLUM": return "Vellum";
              case "LETTERHEAD": return "Letterhead";
              case "COLOR": return "Color";
              case "PREPUNCHED": return "Prepunched";
              case "ENVELOPE": return "Envelope";
              case "CARDSTOCK": return "Cardstock";
              case "COATED": return "Coated";
              // RECYCLE, _2ND_SIDE and RECYCLED all show as "Recycled", which UIString2MediaType
              // maps back only to RECYCLE.
              case "_2ND_SIDE": return "Recycled";
              case "RECYCLED": return "Recycled";
              case "THICK": return "Thick";
              case "HIGH_QUALITY": return "High quality";
              case "CUSTOM1": return "Custom 1";
              case "CUSTOM2": return "Custom 2";
              case "CUSTOM3": return "Custom 3";
              case "CUSTOM4": return "Custom 4";
              case "CUSTOM5": return "Custom 5";
              case "CUSTOM6": return "Custom 6";
              case "CUSTOM7": return "Custom 7";
              case "CUSTOM8": return "Custom 8";
              case "INDEX_TAB_DIVIDERS": return "Index tab dividers";
              // "Inkjet" and "Inkjet matte" have no case in UIString2MediaType, so sending them
              // back yields MEDIA_TYPE.NONE.
              case "INKJET_PAPER": return "Inkjet";
              case "INKJET_MATTE_PAPER": return "Inkjet matte";
              case "THIN_PAPER": return "Thin";
              default: return media;
          }
      }
      /// <summary>
      /// Exact, case-sensitive match. Null or an unlisted label returns MEDIA_TYPE.NONE, while
      /// Ui2Vo still marks a non-empty label as specified.
      /// </summary>
      private MEDIA_TYPE UIString2MediaType(string media)
      {
          switch (media)
          {
              case "Plain": return MEDIA_TYPE.PLAIN;
              case "Transparency": return MEDIA_TYPE.TRANSPARENCY;
              case "Preprinted": return MEDIA_TYPE.PREPRINTED;
              case "Labels": return MEDIA_TYPE.LABELS;
              case "Bond": return MEDIA_TYPE.BOND;
              case "Recycled": return MEDIA_TYPE.RECYCLE;
              case "Rough": return MEDIA_TYPE.ROUGH;
              case "Vellum": return MEDIA_TYPE.VELLUM;
              case "Letterhead": return MEDIA_TYPE.LETTERHEAD;
              case "Color": return MEDIA_TYPE.COLOR;
              case "Prepunched": return MEDIA_TYPE.PREPUNCHED;
              case "Envelope": return MEDIA_TYPE.ENVELOPE;
              case "Cardstock": return MEDIA_TYPE.CARDSTOCK;
              case "Coated": return MEDIA_TYPE.COATED;
              case "Thick": return MEDIA_TYPE.THICK;
              case "High quality": return MEDIA_TYPE.HIGH_QUALITY;
              case "Custom 1": return MEDIA_TYPE.CUSTOM1;
              case "Custom 2": return MEDIA_TYPE.CUSTOM2;
              case "Custom 3": return MEDIA_TYPE.CUSTOM3;
              case "Custom 4": return MEDIA_TYPE.CUSTOM4;
              case "Custom 5": return MEDIA_TYPE.CUSTOM5;
              case "Custom 6": return MEDIA_TYPE.CUSTOM6;
              case "Custom 7": return MEDIA_TYPE.CUSTOM7;
              case "Custom 8": return MEDIA_TYPE.CUSTOM8;
              case "Index tab dividers": return MEDIA_TYPE.INDEX_TAB_DIVIDERS;
              case "Thin": return MEDIA_TYPE.THIN_PAPER;
              default: return MEDIA_TYPE.NONE;
          }
      }

      #endregion
  }
}
