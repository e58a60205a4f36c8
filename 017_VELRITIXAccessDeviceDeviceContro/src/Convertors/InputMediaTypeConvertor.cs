/*
 * Converts cassette media-type settings between device entries and display strings, in both
 * directions. Initialize stores the property descriptor. Vo2Ui reads that descriptor's property
 * id, so Initialize must run first. Vo2Ui turns CASSETTE_MEDIA_INFORMATION entries into either a
 * flat ArrayList of media display names or, when the current call stack contains
 * "MultiSetFlowController", an ArrayList of (tray name, media name) pairs. Ui2Vo accepts either of
 * those shapes and rebuilds an array of CASSETTE_MEDIA_INFORMATION_ENTRY. The four Transform
 * methods are the name tables shared by both directions.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using OBROVIK.Utility.Common.Log;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using DeviceSettings = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;


namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class InputMediaTypeConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Assigned only by Initialize; Vo2Ui dereferences it to read TorlelinPropertyId, so
        /// calling Vo2Ui before Initialize throws NullReferenceException.
        /// </summary>
        private KmwsDeviceController.KmwsProperty m_value;

        private static readonly ILogger<InputMediaTypeConvertor> m_log = Logger.Create<InputMediaTypeConvertor>();

        /// <summary>
        /// Positional tray names used by the simple-array path of Ui2Vo: index 0 is "MP Tray" and
        /// indexes 1 to 7 are "Cassette 1" to "Cassette 7". An input array longer than 8 therefore
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private List<string> m_cassetteArray = new List<string> 
        { "MP Tray", "Cassette 1", "Cassette 2", "Cassette 3", "Cassette 4", "Cassette 5", "Cassette 6", "Cassette 7" };

        public void Initialize(List<XmlNode> XmlNodeList, KmwsDeviceController.KmwsProperty prop)
        {
            m_value = prop;
        }
        public object Vo2Ui(object obj)
        {
            // The stack trace is rendered as text here, at the conversion call, so that
            // IsMultiSetFlowController can later search every frame's text for the caller marker.
            string callStack = new System.Diagnostics.StackTrace().ToString();
            ArrayList result = new ArrayList();
            IEnumerable enumerable = obj as IEnumerable;
            // Input that is not enumerable, including null, yields null rather than an empty list.
            if (enumerable == null)
            {
                return null;
            }

            // Any other property id skips this block and returns the empty ArrayList created
            // above.
            if (m_value.TorlelinPropertyId == TorlelinEntryPoint.ID.CASSETTE_MEDIA_INFORMATION)
            {
                List<string> cassetteNames = new List<string>();
                // The foreach casts every element, so an element of another type throws
                // InvalidCastException. Enum values are mapped through their names: media_type
                // PLAIN becomes "Plain".
                foreach (DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY itm in enumerable)
                {
                    result.Add(TransformMediaTypeMsToWeb(itm.media_type.ToString()));
                    cassetteNames.Add(itm.cassette_type.ToString());
                }

                // When the caller matches, the flat list built above is discarded and a paired
                // form is returned instead.
                bool isMFP = IsMultiSetFlowController(callStack);
                if (isMFP)
                {
                    ArrayList resultl2 = new ArrayList();
                    // This is a second pass over the same enumerable, so the input must yield the
                    // same entries when enumerated again.
                    foreach (DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY itm in enumerable)
                    {
                        string cassetteName = TransformCassetteNameMsToWeb(itm.cassette_type.ToString());
                        // Example: an entry with cassette_type CASSETTE_1 and media_type PLAIN
                        // gives the pair ("Cassette 1", "Plain").
                        KeyValuePair<string, string> kvp = new KeyValuePair<string, string>(
                            cassetteName,
                            TransformMediaTypeMsToWeb(itm.media_type.ToString())
                        );
                        resultl2.Add(kvp);
                    }
                    return resultl2;
                }
            }
            return result;
        }

        public object Ui2Vo(object obj)
        {
            List<DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY> cassetteList = new List<DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY>();

            // An ArrayList is read as the paired form that Vo2Ui produces for the flow-controller
            // caller. Anything else is read as a positional string array.
            if (obj is ArrayList)
            {
                m_log.LogDebug("InputMediaTypeConvertor. Ui2Vo(). value is ArrayList of KeyValuePairs -> start adding to cassetteList");

                // Every element must be a KeyValuePair<string, string>; any other element throws
                // InvalidCastException at this cast.
                foreach (KeyValuePair<string, string> trayMedia in obj as ArrayList)
                {
                    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY cassette = new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY()
                    {
                        cassette_type = TransformCassetteNameWebToMs(trayMedia.Key),
                        media_type = TransformMediaTypeWebToMs(trayMedia.Value),
                        cassette_typeSpecified = true,
                        media_typeSpecified = true
                    };

                // Entries whose media name maps to NONE are dropped, so the returned array can
                // hold fewer entries than the input.
                if (cassette.media_type != VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.MEDIA_TYPE.NONE)
                {
                    cassetteList.Add(cassette);
                }

                }
                m_log.LogDebug("InputMediaTypeConvertor. Ui2Vo(). value is is ArrayList of KeyValuePairs -> end");
            }
            else
            {
                m_log.LogDebug("InputMediaTypeConvertor. Ui2Vo(). value is simple array -> start adding to cassetteList");

                // A null or non-string-array input makes mediaNames null, and reading Length then
                // throws.
                String[] mediaNames = obj as string[];

                // Position i chooses the tray: ["Plain", "Bond"] gives MP_TRAY/PLAIN and
                // CASSETTE_1/BOND. An unknown name at any position leaves only that tray out.
                for (int i = 0; i < mediaNames.Length; i++)
                {
                    VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY cassette = new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY();
                    cassette.cassette_type = TransformCassetteNameWebToMs(m_cassetteArray[i]);
                    cassette.media_type = TransformMediaTypeWebToMs(mediaNames[i]);
                    cassette.cassette_typeSpecified = true;
                    cassette.media_typeSpecified = true;

                    if (cassette.media_type != VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.MEDIA_TYPE.NONE)
                    {
                        cassetteList.Add(cassette);
                    }
                }
                m_log.LogDebug("InputMediaTypeConvertor. Ui2Vo(). value is simple array -> end.");
            }

            m_log.LogDebug($"InputMediaTypeConvertor. Ui2Vo(). cassetteList.Count = { cassetteList.Count }");
            // An input where no name maps produces an empty array, not null.
            return cassetteList.ToArray();
        }

        /// <summary>
        /// Uses a plain, case-sensitive substring test over the whole trace text, so any frame
        /// whose method or type text contains the marker counts.
        /// </summary>
        public bool IsMultiSetFlowController(string callStack)
        {
            bool isMFP = false;
            if (callStack.Contains("MultiSetFlowController"))
            {
                isMFP = true;
            }
            return isMFP;
        }
        /// <summary>
        /// Unmatched enum names come back unchanged, so "NONE" stays "NONE". RECYCLE, RECYCLED and
        /// _2ND_SIDE all become "Recycled", and TransformMediaTypeWebToMs turns that back into
        /// RECYCLE only.
        /// </summary>
        public string TransformMediaTypeMsToWeb(string obj)
        {
            switch (obj)
            {
                case "PLAIN":
                    return "Plain";
                case "TRANSPARENCY":
                    return "Transparency";
                case "PREPRINTED":
                    return "Preprinted";
                case "LABELS":
                    return "Labels";
                case "BOND":
                    return "Bond";
                case "RECYCLE":
                    return "Recycled";
                case "ROUGH":
                    return "Rough";
                case "VELLUM":
                    return "Vellum";
                case "LETTERHEAD":
                    return "Letterhead";
                case "COLOR":
                    return "Color";
                case "PREPUNCHED":
                    return "Prepunched";
                case "ENVELOPE":
                    return "Envelope";
                case "CARDSTOCK":
                    return "Cardstock";
                case "COATED":
                    return "Coated";
                case "_2ND_SIDE":
                    return "Recycled";
                case "RECYCLED":
                    return "Recycled";
                case "THICK":
                    return "Thick";
                case "HIGH_QUALITY":
                    return "High quality";
                case "CUSTOM1":
                    return "Custom 1";
                case "CUSTOM2":
                    return "Custom 2";
                case "CUSTOM3":
                    return "Custom 3";
                case "CUSTOM4":
                    return "Custom 4";
                case "CUSTOM5":
                    return "Custom 5";
                case "CUSTOM6":
                    return "Custom 6";
                case "CUSTOM7":
                    return "Custom 7";
                case "CUSTOM8":
                    return "Custom 8";
                case "INDEX_TAB_DIVIDERS":
                    return "Index tab dividers";
                // "Inkjet" and "Inkjet matte" have no case in TransformMediaTypeWebToMs. They come
                // back as NONE, and Ui2Vo then drops them.
                case "INKJET_PAPER":
                    return "Inkjet";
                case "INKJET_MATTE_PAPER":
                    return "Inkjet matte";
                case "THIN_PAPER":
                    return "Thin";
                default:
                    return obj;
            }
        }
        /// <summary>
        /// Unmatched names pass through unchanged. The inserter trays become "Inserter Tray 1" and
        /// "Inserter Tray 2", which TransformCassetteNameWebToMs accepts.
        /// </summary>
        public string TransformCassetteNameMsToWeb(string obj)
        {
            switch (obj)
            {
                case "MP_TRAY":
                    return "MP Tray";
                case "CASSETTE_1":
                    return "Cassette 1";
                case "CASSETTE_2":
                    return "Cassette 2";
                case "CASSETTE_3":
                    return "Cassette 3";
                case "CASSETTE_4":
                    return "Cassette 4";
                case "CASSETTE_5":
                    return "Cassette 5";
                case "CASSETTE_6":
                    return "Cassette 6";
                case "CASSETTE_7":
                    return "Cassette 7";
                case "INSERTER_UPPER_TRAY":
                    return "Inserter Tray 1";
                case "INSERTER_LOWER_TRAY":
                    return "Inserter Tray 2";
                case "BULK_FEEDER":
                    return "Bulk Feeder";
                case "ENVELOPE_FEEDER":
                    return "Envelope Feeder";
                default:
                    return obj;
            }
        }
        /// <summary>
        /// "Inserter 1" and "Inserter Tray 1" both map to the upper inserter tray, and likewise for
        /// tray 2. Any other text, including null, falls to MP_TRAY rather than failing.
        /// </summary>
        public DeviceSettings.CASSETTE_TYPE TransformCassetteNameWebToMs(string obj)
        {
            switch (obj)
            {
                case "MP Tray":
                    return DeviceSettings.CASSETTE_TYPE.MP_TRAY;
                case "Cassette 1":
                    return DeviceSettings.CASSETTE_TYPE.CASSETTE_1;
                case "Cassette 2":
                    return DeviceSettings.CASSETTE_TYPE.CASSETTE_2;
                case "Cassette 3":
                    return DeviceSettings.CASSETTE_TYPE.CASSETTE_3;
                case "Cassette 4":
                    return DeviceSettings.CASSETTE_TYPE.CASSETTE_4;
                case "Cassette 5":
                    return DeviceSettings.CASSETTE_TYPE.CASSETTE_5;
                case "Cassette 6":
                    return DeviceSettings.CASSETTE_TYPE.CASSETTE_6;
                case "Cassette 7":
                    return DeviceSettings.CASSETTE_TYPE.CASSETTE_7;
                case "Inserter 1":
                    return DeviceSettings.CASSETTE_TYPE.INSERTER_UPPER_TRAY;
                case "Inserter 2":
                    return DeviceSettings.CASSETTE_TYPE.INSERTER_LOWER_TRAY;
                case "Inserter Tray 1":
                    return DeviceSettings.CASSETTE_TYPE.INSERTER_UPPER_TRAY;
                case "Inserter Tray 2":
                    return DeviceSettings.CASSETTE_TYPE.INSERTER_LOWER_TRAY;
                case "Bulk Feeder":
                    return DeviceSettings.CASSETTE_TYPE.BULK_FEEDER;
                case "Envelope Feeder":
                    return DeviceSettings.CASSETTE_TYPE.ENVELOPE_FEEDER;
                default:
                    return DeviceSettings.CASSETTE_TYPE.MP_TRAY;
            }
        }
        /// <summary>
        /// Unmatched text, including null, maps to NONE, which both Ui2Vo paths treat as the signal
        /// to skip the entry.
        /// </summary>
        public DeviceSettings.MEDIA_TYPE TransformMediaTypeWebToMs(string obj)
        {
            switch (obj)
            {
                case "Plain":
                    return DeviceSettings.MEDIA_TYPE.PLAIN;
                case "Transparency":
                    return DeviceSettings.MEDIA_TYPE.TRANSPARENCY;
                case "Preprinted":
                    return DeviceSettings.MEDIA_TYPE.PREPRINTED;
                case "Labels":
                    return DeviceSettings.MEDIA_TYPE.LABELS;
                case "Bond":
                    return DeviceSettings.MEDIA_TYPE.BOND;
                case "Recycled":
                    return DeviceSettings.MEDIA_TYPE.RECYCLE;
                case "Rough":
                    return DeviceSettings.MEDIA_TYPE.ROUGH;
                case "Vellum":
                    return DeviceSettings.MEDIA_TYPE.VELLUM;
                case "Letterhead":
                    return DeviceSettings.MEDIA_TYPE.LETTERHEAD;
                case "Color":
                    return DeviceSettings.MEDIA_TYPE.COLOR;
                case "Prepunched":
                    return DeviceSettings.MEDIA_TYPE.PREPUNCHED;
                case "Envelope":
                    return DeviceSettings.MEDIA_TYPE.ENVELOPE;
                case "Cardstock":
                    return DeviceSettings.MEDIA_TYPE.CARDSTOCK;
                case "Coated":
                    return DeviceSettings.MEDIA_TYPE.COATED;
                case "Thick":
                    return DeviceSettings.MEDIA_TYPE.THICK;
                case "High quality":
                    return DeviceSettings.MEDIA_TYPE.HIGH_QUALITY;
                case "Custom 1":
                    return DeviceSettings.MEDIA_TYPE.CUSTOM1;
                case "Custom 2":
                    return DeviceSettings.MEDIA_TYPE.CUSTOM2;
                case "Custom 3":
                    return DeviceSettings.MEDIA_TYPE.CUSTOM3;
                case "Custom 4":
                    return DeviceSettings.MEDIA_TYPE.CUSTOM4;
                case "Custom 5":
                    return DeviceSettings.MEDIA_TYPE.CUSTOM5;
                case "Custom 6":
                    return DeviceSettings.MEDIA_TYPE.CUSTOM6;
                case "Custom 7":
                    return DeviceSettings.MEDIA_TYPE.CUSTOM7;
                case "Custom 8":
                    return DeviceSettings.MEDIA_TYPE.CUSTOM8;
                case "Index tab dividers":
                    return DeviceSettings.MEDIA_TYPE.INDEX_TAB_DIVIDERS;
                case "Thin":
                    return DeviceSettings.MEDIA_TYPE.THIN_PAPER;
                default:
                    return DeviceSettings.MEDIA_TYPE.NONE;
            }
        }
    }
}
