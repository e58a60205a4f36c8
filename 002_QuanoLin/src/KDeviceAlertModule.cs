/*
 * Builds a device picture from layered option images with horizontal offsets, and turns device
 * alert reports into display messages. The data comes from XML files, and the caller exchanges
 * JSON strings with the module. KDeviceAlertModule keeps state between calls: GetDeviceImage must
 * run first, because it stores the model name, the matched option combination with its computed
 * offsets, and the merged alert dictionary. GetMessageID and GetHighlightImage read that state and
 * return an empty result until it exists. The remaining classes map the XML files and the JSON
 * payloads onto public fields. Newtonsoft.Json ignores the Xml attributes, so the JSON names are
 * the field names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;

namespace QuanoLin
{
    public class  KDeviceAlertModule
      {
        /// <summary>
        /// Set by the first call to GetDeviceImage. Once it is non-empty, further GetDeviceImage
        /// calls return an empty result, so an instance serves one model.
        /// </summary>
        protected string targetModelName;
        protected string targetAbsoluteModelName;
        /// <summary>
        /// Color read from the model's entry in the data file. It selects which image variant of
        /// each option is returned; an empty value means the first variant.
        /// </summary>
        protected string targetOemColor;
        /// <summary>
        /// Holds the matched combination's alerts followed by the file-wide alerts. It stays null
        /// until a model entry matches.
        /// </summary>
        protected GartedorDAlertList    dicAlertList;
        /// <summary>
        /// Shares the option objects parsed from the data file. GetDeviceImage writes their offsets
        /// and GetHighlightImage reads them.
        /// </summary>
        protected GartedorCombination currentCombination;

        /// <summary>
        /// The empty strings let the IsNullOrEmpty checks treat a new instance as not yet loaded.
        /// </summary>
        public KDeviceAlertModule()
        {
            targetModelName = "";
            targetAbsoluteModelName = "";
            targetOemColor = "";
        }

        /// <summary>
        /// Parses a JSON model description, builds a key from its options, finds the model's data
        /// file through ModelGroup.xml and picks one image per option of the matching combination.
        /// It then lays out the offsets and returns the list as JSON. Along the way it fills the
        /// fields that the other two methods depend on.
        /// </summary>
        public string GetDeviceImage(string deviceNameAndOptionName)
        {
            GartedorFileNames ret_filenames = new GartedorFileNames();
            if (!String.IsNullOrEmpty(targetModelName))
            {
                // A model is already loaded, so a second call returns an empty result without
                // reloading.
                return JsonConvert.SerializeObject(ret_filenames, Newtonsoft.Json.Formatting.None);
            }
            GartedorModelInfo modelinfo;
            try
            {
                modelinfo = JsonConvert.DeserializeObject<GartedorModelInfo>(deviceNameAndOptionName);
            }
            catch (JsonException)
            {
                return JsonConvert.SerializeObject(ret_filenames, Newtonsoft.Json.Formatting.None);
            }
            // This is stored before the empty check and before any file is read, so later calls
            // are refused even if loading fails below.
            targetModelName = modelinfo.modelname;
            if (String.IsNullOrEmpty(targetModelName))
            {
                return JsonConvert.SerializeObject(ret_filenames, Newtonsoft.Json.Formatting.None);
            }
            targetAbsoluteModelName = modelinfo.absolutemodelname;
            string key;
            string target_xml_file;
            if (modelinfo.options == null || modelinfo.options.Length == 0)
            {
                // With no options, the combination key is the literal "none".
                key = "none";
            }
            else
            {
                string[] optionnames = modelinfo.options.ToArray();
                for (int i = 0; i < optionnames.Count(); i++)
                {
                    string hidden_optioncode;
                    hidden_optioncode = optionnames[i];
                    // Only a name whose third character from the end is '(' is cut. "Tray (A)"
                    // (length 8, '(' at index 5) becomes "Tray " and is trimmed to "Tray".
                    // "Duplex(AB)" has '(' four places from the end and is kept whole.
                    if (!String.IsNullOrEmpty(hidden_optioncode) && hidden_optioncode.Length > 3 && hidden_optioncode[hidden_optioncode.Length - 3] == '(')
                    {
                        hidden_optioncode = hidden_optioncode.Remove(hidden_optioncode.Length - 3);
                        optionnames[i] = hidden_optioncode.Trim();
                    }
                }
                // The ordinal sort makes the key independent of input order: ["Tray", "Fin"] and
                // ["Fin", "Tray"] both give "Fin_Tray". Uppercase letters sort before lowercase
                // ones.
                Array.Sort(optionnames, StringComparer.Ordinal);
                // The options array is not empty here, so element 0 exists.
                key = optionnames[0];
                for (int i = 1; i < optionnames.Count(); i++)
                {
                    key += "_";
                    key += optionnames[i];
                }
            }
            // This default is used when ModelGroup.xml has no entry with this model name.
            target_xml_file = "GARTEDOR30004.xml";
            try
            {
                XmlReaderSettings modellist_settings = new XmlReaderSettings();
                modellist_settings.DtdProcessing = DtdProcessing.Prohibit;
                XmlReader modellist_reader = XmlReader.Create("ModelGroup.xml", modellist_settings);
                XmlSerializer modellist_deserializer = new XmlSerializer(typeof(ObrovikModelList));
                ObrovikModelList modellist_objects = (ObrovikModelList)modellist_deserializer.Deserialize(modellist_reader);
                foreach (ObrovikModelName modelname in modellist_objects.model)
                {
                    if (modelname.name == targetModelName)
                    {
                        // The first matching entry wins. For example, vid "01" and mid "23" give
                        // "GARTEDOR301234.xml".
                        target_xml_file = "GARTEDOR3" + modelname.venderId + modelname.modelId + "4.xml";
                        break;
                    }
                }
            }
            catch
            {
                // A missing or unreadable ModelGroup.xml returns the empty result. So does a file
                // with a DTD, which the Prohibit setting turns into an exception. targetModelName
                // stays set.
                return JsonConvert.SerializeObject(ret_filenames, Newtonsoft.Json.Formatting.None);
            }
            ret_filenames = new GartedorFileNames();
            try
            {
                XmlReader reader = XmlReader.Create(target_xml_file);
                XmlSerializer deserializer = new XmlSerializer(typeof(GartedorDamInfo));
                GartedorDamInfo objects = (GartedorDamInfo)deserializer.Deserialize(reader);
                // Only the first model entry with a matching name is used; the breaks below end
                // the search after it.
                foreach (GartedorModel model in objects.modelnames.mondelname)
                {
                    if (model.name == targetModelName)
                    {
                        targetOemColor = model.color;
                        // The list is created fresh for the matched model. Its alert array stays
                        // null if no combination with this key exists and the file has no alerts.
                        dicAlertList = new GartedorDAlertList();
                        foreach (GartedorCombination combination in objects.combinations.combination)
                        {
                            if (combination.key == key)
                            {
                                // Each option of the combination gets one result slot, so later
                                // index i refers to the same option in both arrays.
                                ret_filenames.filenames = new GartedorFileName[combination.option.Count()];
                                for (int j = 0; j < combination.option.Count(); j++)
                                {
                                    ret_filenames.filenames[j] = new GartedorFileName();
                                    // With no model color the first image is taken. Otherwise the
                                    // first image with an equal color is used, and the first image
                                    // is the fallback when none matches.
                                    if (String.IsNullOrEmpty(targetOemColor))
                                    {
                                        ret_filenames.filenames[j].name = combination.option[j].image[0].filename;
                                    }
                                    else
                                    {
                                        foreach (GartedorImageFileName image in combination.option[j].image)
                                        {
                                            if (image.color == targetOemColor)
                                            {
                                                ret_filenames.filenames[j].name = image.filename;
                                                break;
                                            }
                                        }
                                        if (String.IsNullOrEmpty(ret_filenames.filenames[j].name))
                                        {
                                            ret_filenames.filenames[j].name = combination.option[j].image[0].filename;
                                        }
                                    }
                                }
                                currentCombination = new GartedorCombination();
                                currentCombination.option = combination.option;
                                // This break only leaves the combination loop; the file-wide
                                // alerts below are still appended.
                                if (combination.alerts == null)
                                {
                                    break;
                                }
                                dicAlertList.alert = new GartedorDAlert[combination.alerts.alert.Count()];
                                dicAlertList.alert = combination.alerts.alert;
                                break;
                            }
                        }
                        // This break leaves the model loop, which ends the search.
                        if (objects.alerts == null)
                        {
                            break;
                        }
                        int addition_count = objects.alerts.alert.Count();
                        int start_position_count = 0;
                        // Combination alerts come first and file-wide alerts after them. Because
                        // GetMessageID takes the first match, a combination entry wins over a
                        // file-wide entry with the same code.
                        if (dicAlertList.alert == null)
                        {
                            dicAlertList.alert = new GartedorDAlert[addition_count];
                        }
                        else
                        {
                            start_position_count = dicAlertList.alert.Count();
                            Array.Resize(ref dicAlertList.alert, start_position_count + addition_count);
                        }
                        foreach (GartedorDAlert alert in objects.alerts.alert)
                        {
                            dicAlertList.alert[start_position_count++] = alert;
                        }
                        break;
                    }
                }
            }
            catch
            {
                // On any failure the names filled so far are returned, possibly without offsets;
                // currentCombination may already be set.
                return JsonConvert.SerializeObject(ret_filenames, Newtonsoft.Json.Formatting.None);
            }
            // Lays the option images out in one row. Option 0 is the anchor, "R" options are
            // appended to its right and "L" options are stacked to its left. Then everything is
            // shifted so that no offset is negative.
            if (currentCombination != null)
            {
                int negative_margin_pixels = 0;
                int last_position;
                last_position = currentCombination.option[0].imagewidth;
                for (int i = 1; i < currentCombination.option.Count(); i++)
                {
                    // Take widths of 100 (anchor), R 50, L 30 and L 20. The R option gets offset
                    // 100 and the right edge moves to 150. The L options get -30 and -50, and the
                    // margin ends at 50.
                    if (currentCombination.option[i].offsetdirection == "R")
                    {
                        currentCombination.option[i].offset = last_position;
                        last_position = last_position + currentCombination.option[i].imagewidth;
                    }
                    else if (currentCombination.option[i].offsetdirection == "L")
                    {
                        negative_margin_pixels += currentCombination.option[i].imagewidth;
                        currentCombination.option[i].offset = -negative_margin_pixels;
                    }
                }
                // The shift moves the leftmost image to 0. In the example the R option becomes
                // 150, the L options become 20 and 0, and the anchor becomes 50.
                if (negative_margin_pixels > 0)
                {
                    for (int i = 0; i < currentCombination.option.Count(); i++)
                    {
                        if (currentCombination.option[i].offsetdirection == "R")
                        {
                            currentCombination.option[i].offset += negative_margin_pixels;
                        }
                        else if (currentCombination.option[i].offsetdirection == "L")
                        {
                            currentCombination.option[i].offset += negative_margin_pixels;
                        }
                        else
                        {
                            // Options with neither direction, the anchor among them, are set to
                            // the margin so they line up with the anchor. When no option is "L",
                            // this loop is skipped and they keep offset 0.
                            currentCombination.option[i].offset = negative_margin_pixels;
                        }

                    }
                }
                for (int i = 0; i < currentCombination.option.Count(); i++)
                {
                    ret_filenames.filenames[i].offset = currentCombination.option[i].offset;
                }
            }
            JsonSerializerSettings json_settings = new JsonSerializerSettings();
            // Ignore drops null fields, so a run that matched no combination returns {} here. The
            // early returns use default settings and write "filenames":null instead.
            json_settings.NullValueHandling = NullValueHandling.Ignore;
            return JsonConvert.SerializeObject(ret_filenames, Newtonsoft.Json.Formatting.None, json_settings);
        }
        /// <summary>
        /// Maps a JSON list of device alerts to messages from the dictionary that GetDeviceImage
        /// built. It first normalizes each alert's codes in place and may append single-bit alerts
        /// split out of a combined ustatus. Then, for each non-null alert, it copies the message
        /// fields of the first dictionary entry whose code matches. The output follows input order,
        /// with appended alerts last.
        /// </summary>
        public string GetMessageID(string alertsJson)
        {
            GartedorMessageIDs ret_messageids = new GartedorMessageIDs();
            // Nothing can match until GetDeviceImage has loaded at least one dictionary entry.
            if (String.IsNullOrEmpty(targetModelName) || dicAlertList == null ||dicAlertList.alert == null)
            {
                return JsonConvert.SerializeObject(ret_messageids, Newtonsoft.Json.Formatting.None);
            }
            GartedorAlerts alerts;
            try
            {
                alerts = JsonConvert.DeserializeObject<GartedorAlerts>(alertsJson);
            }
            catch (JsonException)
            {
                return JsonConvert.SerializeObject(ret_messageids, Newtonsoft.Json.Formatting.None);
            }

            if (alerts.alert == null)
            {
                return JsonConvert.SerializeObject(ret_messageids, Newtonsoft.Json.Formatting.None);
            }
            {
                int status_count = alerts.alert.Count();
                int status_index;
                for (status_index = 0; status_index < status_count; status_index++)
                {
                    if (alerts.alert[status_index] != null)
                    {
                        // A 16-character identifier starting 00370001 or 00380001 has its last
                        // eight characters replaced by 00000021. For example, "0038000100000007"
                        // becomes "0038000100000021".
                        if (alerts.alert[status_index].statusidentifier != null && alerts.alert[status_index].statusidentifier.Length == 16)
                        {
                            string statusidentifier_hex16column = alerts.alert[status_index].statusidentifier.Remove(8);
                            if (statusidentifier_hex16column == "00370001" || statusidentifier_hex16column == "00380001")
                            {
                                statusidentifier_hex16column += "00000021";
                                alerts.alert[status_index].statusidentifier = statusidentifier_hex16column;
                            }
                        }
                        // Codes 29 and 31 with exactly this severity, training level, group and
                        // group index get location 0, so the priority key built below ignores the
                        // reported location.
                        if (alerts.alert[status_index].prtalertcode > 0 &&
                            alerts.alert[status_index].prtalertseveritylevel == 3 &&
                            alerts.alert[status_index].prtalerttraininglevel == 5 &&
                            alerts.alert[status_index].prtalertgroup == 15 &&
                            alerts.alert[status_index].prtalertgroupindex == -1)
                        {
                            if (alerts.alert[status_index].prtalertcode == 29 ||
                                alerts.alert[status_index].prtalertcode == 31)
                            {
                                alerts.alert[status_index].prtalertlocation = 0;
                            }
                        }

                        // Only five-character ustatus values are rewritten or split; all other
                        // values are matched as given.
                        if (alerts.alert[status_index].ustatus != null && alerts.alert[status_index].ustatus.Length == 5)
                        {
                            // From "46105" these give "46", "461" and "05". The last variable
                            // holds the final two characters, because Remove(0, 3) on a
                            // five-character string leaves two.
                            string ustatus_1column = alerts.alert[status_index].ustatus.Remove(2);
                            string ustatus_2column = alerts.alert[status_index].ustatus.Remove(3);
                            string ustatus_3to5columns = alerts.alert[status_index].ustatus.Remove(0, 3);

                            // For prefixes 11 and 41 the last two characters are zeroed, so
                            // "11234" becomes "11200", and no alerts are added.
                            if (ustatus_1column == "11" || ustatus_1column == "41")
                            {
                                ustatus_2column += "00";
                                alerts.alert[status_index].ustatus = ustatus_2column;
                            }
                            else if (ustatus_1column == "42")
                            {
                                // This compares the third character with "0" using a culture-aware
                                // compare. When it sorts after "0", the value is zeroed after
                                // three characters, so "42512" becomes "42500". The split below
                                // still uses the digits read before this change.
                                if (String.Compare(alerts.alert[status_index].ustatus, 2, "0", 0, 1) > 0)
                                {
                                    alerts.alert[status_index].ustatus = ustatus_2column + "00";
                                }
                                // The last three characters are read as a decimal number but used
                                // as a bit mask. For example, "42012" gives 12, which is bits 4
                                // and 8, which adds "42004" and "42008". Non-digit characters give
                                // 0, so nothing is added.
                                int additional_hex3to5columns;
                                Int32.TryParse(ustatus_3to5columns, out additional_hex3to5columns);
                                if (additional_hex3to5columns > 0)
                                {
                                    // Eight bits are tested, but two digits give at most 99, so 64
                                    // is the highest bit that can be set. Each code is "420" plus
                                    // the bit value as two digits: 16 gives "42016".
                                    GartedorAlert[] add_alerts = new GartedorAlert[8];
                                    int add_count = 0;
                                    int orginal_alert_count;

                                    for (int j = 0; j < 8; j++)
                                    {
                                        int current_additional_hex = 1 << j;
                                        if ((current_additional_hex & additional_hex3to5columns) != 0)
                                        {
                                            string target_ustatus = "420" + current_additional_hex / 10 + (current_additional_hex % 10);
                                            add_alerts[add_count++] = new GartedorAlert(target_ustatus);
                                        }
                                    }
                                    // The outer loop bound was read before this resize, so
                                    // appended alerts are not normalized themselves but are still
                                    // matched in the loop below.
                                    orginal_alert_count = alerts.alert.Count();
                                    Array.Resize(ref alerts.alert, orginal_alert_count + add_count);
                                    for (int j = 0; j < add_count; j++)
                                    {
                                        alerts.alert[orginal_alert_count++] = add_alerts[j];
                                    }
                                }
                            }
                            else if (ustatus_2column == "461" ||
                                     ustatus_2column == "102" ||
                                     ustatus_2column == "462" ||
                                     ustatus_2column == "463" ||
                                     ustatus_2column == "405" ||
                                     ustatus_2column == "406" ||
                                     ustatus_2column == "451" ||
                                     ustatus_2column == "304" ||
                                     ustatus_2column == "464" ||
                                     (ustatus_2column == "311" && alerts.alert[status_index].ustatus != "31100") ||
                                     (ustatus_2column == "312" && alerts.alert[status_index].ustatus != "31200"))
                            {
                                // For these prefixes, a non-zero value in the last two digits
                                // splits the alert into one alert per set bit among 1, 2, 4 and 8;
                                // higher bits are dropped. "46105" gives 5, which adds "46101" and
                                // "46104".
                                int additional_hex3to5columns;
                                Int32.TryParse(ustatus_3to5columns, out additional_hex3to5columns);
                                if (additional_hex3to5columns > 0)
                                {
                                    GartedorAlert[] add_alerts = new GartedorAlert[4];
                                    int add_count = 0;
                                    int orginal_alert_count;

                                    // Zeroing stops the combined code from matching, while the
                                    // alert's statusidentifier and priority key can still match.
                                    alerts.alert[status_index].ustatus = "00000";
                                    for (int j = 0; j < 4; j++)
                                    {
                                        int current_additional_hex = 1 << j;
                                        if ((current_additional_hex & additional_hex3to5columns) != 0)
                                        {
                                            string target_ustatus = ustatus_2column + "0" + current_additional_hex;
                                            add_alerts[add_count++] = new GartedorAlert(target_ustatus);
                                        }
                                    }
                                    orginal_alert_count = alerts.alert.Count();
                                    Array.Resize(ref alerts.alert, orginal_alert_count + add_count);
                                    for (int j = 0; j < add_count; j++)
                                    {
                                        alerts.alert[orginal_alert_count++] = add_alerts[j];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            foreach (GartedorAlert alert in alerts.alert)
            {
                if (alert != null)
                {
                    // For example, severity 3, training 5, group 15, group index -1, location 0
                    // and code 29 give "_3_5_15_-1_0_29". Numbers absent from the JSON count as 0.
                    string target_priority = "_" +alert.prtalertseveritylevel +"_"+alert.prtalerttraininglevel+"_"+alert.prtalertgroup+"_"+alert.prtalertgroupindex+"_"+alert.prtalertlocation+"_"+alert.prtalertcode;
                    foreach (GartedorDAlert dalert in dicAlertList.alert)
                    {
                        // The first entry matching any of the three forms wins. String equality
                        // treats two nulls as equal, so an entry without a code attribute matches
                        // any alert whose statusidentifier or ustatus is null.
                        if (dalert.code == alert.statusidentifier || dalert.code == alert.ustatus || dalert.code == target_priority)
                        {
                            int counter;
                            // The array grows by one per match. With no match it stays null and
                            // the Ignore setting leaves it out of the output.
                            if (ret_messageids.messageid == null)
                            {
                                counter = 0;
                                ret_messageids.messageid = new GartedorMessageID[1];
                            }
                            else
                            {
                                counter = ret_messageids.messageid.Count();
                                Array.Resize(ref ret_messageids.messageid, counter + 1);
                            }
                            ret_messageids.messageid[counter] = new GartedorMessageID();
                            ret_messageids.messageid[counter].level = dalert.level;
                            ret_messageids.messageid[counter].category = dalert.category;
                            ret_messageids.messageid[counter].mestitle = dalert.mestitle;
                            ret_messageids.messageid[counter].mesbody = dalert.mesbody;
                            ret_messageids.messageid[counter].mesadvice = dalert.mesadvice;
                            ret_messageids.messageid[counter].iposx = dalert.iposx;
                            ret_messageids.messageid[counter].iposy = dalert.iposy;
                            ret_messageids.messageid[counter].iarea = dalert.iarea;
                            break;
                        }
                    }
                }
            }
            JsonSerializerSettings json_settings = new JsonSerializerSettings();
            json_settings.NullValueHandling = NullValueHandling.Ignore;
            return JsonConvert.SerializeObject(ret_messageids, Newtonsoft.Json.Formatting.None, json_settings);
        }
        /// <summary>
        /// For each requested highlight position, returns the image of the first option in the
        /// current combination that declares that position. Each image comes with that option's
        /// offset from GetDeviceImage's layout.
        /// </summary>
        public string GetHighlightImage(string positionNameJson)
        {
            GartedorHighlight highlight;
            GartedorFileNames ret_filenames = new GartedorFileNames();
            // This needs a combination matched by GetDeviceImage; otherwise no file names are
            // returned.
            if (String.IsNullOrEmpty(targetModelName) || currentCombination == null)
            {
                return JsonConvert.SerializeObject(ret_filenames, Newtonsoft.Json.Formatting.None);
            }
            try
            {
                highlight = JsonConvert.DeserializeObject<GartedorHighlight>(positionNameJson);
            }
            catch (JsonException)
            {
                return JsonConvert.SerializeObject(ret_filenames, Newtonsoft.Json.Formatting.None);
            }
            if (highlight.position == null)
            {
                return JsonConvert.SerializeObject(ret_filenames, Newtonsoft.Json.Formatting.None);
            }

            // There is one slot per requested position, but index advances only on a match.
            // Matches are packed at the front in request order, and slots for empty or unknown
            // positions stay null at the end.
            ret_filenames.filenames = new GartedorFileName[highlight.position.Count()];
            int index = 0;
            bool matched = false;
            foreach (string target_position in highlight.position)
            {
                matched = false;
                if (!String.IsNullOrEmpty(target_position))
                {
                    foreach (GartedorOption option in currentCombination.option)
                    {
                        if (option.highlight != null)
                        {
                            foreach (GartedorHighlightPosition highlightposition in option.highlight)
                            {
                                if (target_position == highlightposition.position)
                                {
                                    ret_filenames.filenames[index] = new GartedorFileName();
                                    // This is the laid-out offset, because currentCombination
                                    // shares its option objects with the layout step.
                                    ret_filenames.filenames[index].offset = option.offset;
                                    ret_filenames.filenames[index++].name = highlightposition.filename;
                                    matched = true;
                                    break;
                                }
                            }
                        }
                        if (matched)
                        {
                            break;
                        }
                    }
                }
            }
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.NullValueHandling = NullValueHandling.Ignore;
            return JsonConvert.SerializeObject(ret_filenames, Newtonsoft.Json.Formatting.None, settings);
        }
    }

    /// <summary>
    /// Root of a model's data file. It holds model entries with their color, option combinations
    /// and alerts that apply to every combination in the file.
    /// </summary>
    [XmlRoot("kdsdaminfo", IsNullable=false)]
    public class GartedorDamInfo
    {
        [XmlElement(ElementName = "modelnames")]
        public GartedorModelNames modelnames;

        [XmlElement(ElementName = "combinations")]
        public GartedorCombinations combinations;

        [XmlElement(ElementName = "alerts")]
        public GartedorDAlertList alerts;
    }

    public class GartedorModelNames
    {
        [XmlElement(ElementName = "model")]
        public GartedorModel[] mondelname;
    }

    public class GartedorModel
    {
        [XmlAttribute(AttributeName = "name")]
        public string name;

        [XmlAttribute(AttributeName = "color")]
        public string color;
    }

    public class GartedorCombinations
    {
        [XmlElement(ElementName = "combination")]
        public GartedorCombination[] combination;
    }

    /// <summary>
    /// key must equal the sorted, underscore-joined option names (or "none") built by
    /// GetDeviceImage. The order of the options sets the image order and the layout order.
    /// </summary>
    public class GartedorCombination
    {
        [XmlAttribute(AttributeName = "key")]
        public string key;

        [XmlElement(ElementName = "option")]
        public GartedorOption[] option;

        [XmlElement(ElementName = "alerts")]
        public GartedorDAlertList alerts;
    }

    public class GartedorOption
    {
        /// <summary>
        /// offset starts at 0, so options placed by neither direction stay at 0 when no option is
        /// placed to the left.
        /// </summary>
        GartedorOption() { offset = 0; }

        [XmlElement(ElementName = "name")]
        public string name;

        [XmlElement(ElementName = "image")]
        public GartedorImageFileName[] image;

        [XmlElement(ElementName = "highlight")]
        public GartedorHighlightPosition[] highlight;

        /// <summary>
        /// Only "R" and "L" are acted on. Any other value, or none, aligns the option with the
        /// anchor.
        /// </summary>
        [XmlElement(ElementName = "offsetdir")]
        public string offsetdirection;

        /// <summary>
        /// During layout this width advances the right edge for "R" options and grows the left
        /// margin for "L" options.
        /// </summary>
        [XmlElement(ElementName = "width")]
        public int imagewidth;

        /// <summary>
        /// Written by the layout in GetDeviceImage and reported by both image methods.
        /// </summary>
        public int offset;
    }

    /// <summary>
    /// The first variant listed is the fallback when the model has no color or no variant matches
    /// it.
    /// </summary>
    public class GartedorImageFileName
    {
        [XmlElement(ElementName = "filename")]
        public string filename;

        [XmlAttribute(AttributeName = "color")]
        public string color;
    }

    public class GartedorHighlightPosition
    {
        [XmlElement(ElementName = "position")]
        public string position;

        [XmlElement(ElementName = "filename")]
        public string filename;
    }

    /// <summary>
    /// Used both for alert lists in the data file and as the merged dictionary held by
    /// KDeviceAlertModule.
    /// </summary>
    public class GartedorDAlertList
    {
        [XmlElement(ElementName = "alert")]
        public GartedorDAlert[] alert;
    }

    /// <summary>
    /// code is compared with an alert's statusidentifier, its ustatus or its priority key; the
    /// other fields are copied into the message.
    /// </summary>
    public class GartedorDAlert
    {
        [XmlAttribute(AttributeName = "code")]
        public string code;

        [XmlAttribute(AttributeName = "level")]
        public string level;

        [XmlAttribute(AttributeName = "category")]
        public string category;

        [XmlAttribute(AttributeName = "mestitle")]
        public string mestitle;

        [XmlAttribute(AttributeName = "mesbody")]
        public string mesbody;

        [XmlAttribute(AttributeName = "mesadvice")]
        public string mesadvice;

        [XmlAttribute(AttributeName = "iposx")]
        public int iposx;

        [XmlAttribute(AttributeName = "iposy")]
        public int iposy;

        [XmlAttribute(AttributeName = "iarea")]
        public string iarea;
    }

    /// <summary>
    /// JSON input of GetMessageID, read under the field name "alert".
    /// </summary>
    public class GartedorAlerts
    {
        [XmlElement(ElementName = "alert")]
        public GartedorAlert[] alert;
    }

    public class GartedorAlert
    {
        [XmlAttribute(AttributeName = "statusidentifier")]
        public string statusidentifier;

        [XmlAttribute(AttributeName = "ustatus")]
        public string ustatus;

        [XmlAttribute(AttributeName = "prtalertseveritylevel")]
        public int prtalertseveritylevel;

        [XmlAttribute(AttributeName = "prtalerttraininglevel")]
        public int prtalerttraininglevel;

        [XmlAttribute(AttributeName = "prtalertgroup")]
        public int prtalertgroup;

        [XmlAttribute(AttributeName = "prtalertgroupindex")]
        public int prtalertgroupindex;

        [XmlAttribute(AttributeName = "prtalertlocation")]
        public int prtalertlocation;

        [XmlAttribute(AttributeName = "prtalertcode")]
        public int prtalertcode;

        public GartedorAlert() { }

        /// <summary>
        /// Five characters set ustatus and sixteen set statusidentifier; any other length leaves
        /// both null.
        /// </summary>
        public GartedorAlert(string code)
        {
            if (code.Length == 5)
            {
                ustatus = code;
            }
            else if (code.Length == 16)
            {
                statusidentifier = code;
            }
        }

        /// <summary>
        /// Sets the six numbers that GetMessageID joins into its priority key.
        /// </summary>
        public GartedorAlert(int serveritylevel,int traininglevel,int group,int groupindex,int location,int code)
        {
            prtalertseveritylevel = serveritylevel;
            prtalerttraininglevel = traininglevel;
            prtalertgroup = group;
            prtalertgroupindex = groupindex;
            prtalertlocation = location;
            prtalertcode = code;

        }
    }

    /// <summary>
    /// Result of both image methods: one name with its offset per option or per matched position.
    /// </summary>
    public class GartedorFileNames
    {
        [XmlElement(ElementName = "filename")]
        public GartedorFileName[] filenames;
    }

    public class GartedorFileName
    {
        [XmlElement(ElementName = "name")]
        public string name;

        [XmlElement(ElementName = "offset")]
        public int offset;
    }

    /// <summary>
    /// JSON input of GetDeviceImage. Newtonsoft.Json uses the field names, so the option list
    /// arrives as "options", not under the Xml name "option".
    /// </summary>
    public class GartedorModelInfo
    {
        [XmlElement(ElementName = "modelname")]
        public string modelname;

        [XmlElement(ElementName = "absolutemodelname")]
        public string absolutemodelname;

        [XmlElement(ElementName = "option")]
        public string[] options;

    }

    public class GartedorMessageIDs
    {
        [XmlElement(ElementName = "messageid")]
        public GartedorMessageID[] messageid;
    }

    /// <summary>
    /// The JSON output uses the field names mestitle and mesadvice; the Xml names title and tips
    /// apply only to XML serialization.
    /// </summary>
    public class GartedorMessageID
    {
        [XmlAttribute(AttributeName = "level")]
        public string level;

        [XmlAttribute(AttributeName = "category")]
        public string category;

        [XmlAttribute(AttributeName = "title")]
        public string mestitle;

        [XmlAttribute(AttributeName = "mesbody")]
        public string mesbody;

        [XmlAttribute(AttributeName = "tips")]
        public string mesadvice;

        [XmlAttribute(AttributeName = "iposx")]
        public int iposx;

        [XmlAttribute(AttributeName = "iposy")]
        public int iposy;

        [XmlAttribute(AttributeName = "iarea")]
        public string iarea;
    }

    public class GartedorHighlight
    {
        [XmlElement(ElementName = "position")]
        public string[] position;
    }

    /// <summary>
    /// Root of ModelGroup.xml, which maps a model name to the vid and mid that form the name of the
    /// model's data file.
    /// </summary>
    [XmlRoot("model-list", IsNullable = true)]
    public class ObrovikModelList
    {

        [XmlElement(ElementName = "model")]
        public ObrovikModelName[] model;
    }

    public class ObrovikModelName
    {
        [XmlAttribute(AttributeName = "name")]
        public string name;

        [XmlAttribute(AttributeName = "vid")]
        public string venderId;

        [XmlAttribute(AttributeName = "mid")]
        public string modelId;

        [XmlElement(ElementName = "thrd")]
        public string modelNumber;
    }

}
