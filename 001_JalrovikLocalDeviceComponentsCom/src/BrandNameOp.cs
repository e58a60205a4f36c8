/*
 * Resolves a brand label for the device's model name from a fixed static table, falling back to a
 * default label when the model is not listed. The table is built once by the static constructor,
 * is shared by every instance and is exposed through ModelNameToBrandMap. GetValue ignores the
 * device reply and the index and looks up only _modelName, while GetCommand sends a command that
 * queries nothing.
 */
using System.Collections.Generic;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    public class BrandNameOp : BaseOperator
    {
        /// <summary>
        /// Keyed by exact model name using the default ordinal, case-sensitive comparer; values are
        /// brand labels, and being static, one table serves all instances.
        /// </summary>
        private static Dictionary<string, string> _devices;

        /// <summary>
        /// Runs once, before the type is first used; the dictionary has to be created before
        /// FillDevices is called, because FillDevices writes into it.
        /// </summary>
        static BrandNameOp()
        {
            _devices = new Dictionary<string, string>();
            FillDevices();
        }

        /// <summary>
        /// Returns the live table rather than a copy, so entries added or changed through it are
        /// seen by every later GetValue call.
        /// </summary>
        public static Dictionary<string, string> ModelNameToBrandMap
        {
            get { return _devices; }
        }

        /// <summary>
        /// Uses the indexer setter, which adds or replaces and never throws on a repeated key, so a
        /// model listed twice keeps the label from its last assignment.
        /// </summary>
        private static void FillDevices()
        {
            // Lookup is exact, so each spelling a device may report needs its own key; a name with
            // different spacing or case falls through to the default label.
            _devices["DC 2228"] = "TA";
            _devices["DC 2328"] = "TA";
            // A long run of models sharing one label starts here; the order of entries has no
            // effect on lookups except where a key is repeated.
            _devices["2550ci"] = "UTAX & TA";
            _devices["256i"] = "UTAX & TA";
            _devices["306i"] = "UTAX & TA";
            _devices["256ci"] = "UTAX & TA";
            _devices["206ci"] = "UTAX & TA";
            _devices["P-C5580DN"] = "UTAX & TA";
            _devices["P-C4580DN"] = "UTAX & TA";
            _devices["P-4530DN"] = "UTAX & TA";
            _devices["P-4030DN"] = "UTAX & TA";
            _devices["P-4030D"] = "UTAX & TA";
            _devices["P-5030DN"] = "UTAX & TA";
            _devices["P-6030DN"] = "UTAX & TA";
            // Combined names joined by an underscore are single keys: the device must report the
            // whole string, and reporting only one half does not match.
            _devices["CD 1465_DC 2465"] = "UTAX & TA";
            _devices["CD 1480_DC 2480"] = "UTAX & TA";
            _devices["CD 1435_DC 2435"] = "UTAX & TA";
            _devices["CD 1445_DC 2445"] = "UTAX & TA";
            _devices["CD 1455_DC 2455"] = "UTAX & TA";
            _devices["CDC 1935_DCC 2935"] = "UTAX & TA";
            _devices["CDC 1945_DCC 2945"] = "UTAX & TA";
            _devices["CDC 1930_DCC 2930"] = "UTAX & TA";
            _devices["CDC 1950_DCC 2950"] = "UTAX & TA";
            _devices["CDC 1965_DCC 2965"] = "UTAX & TA";
            _devices["CDC 1970_DCC 2970"] = "UTAX & TA";
            _devices["CDC 5626_DCC 6626"] = "UTAX & TA";
            _devices["CDC 5526_DCC 6526"] = "UTAX & TA";
            _devices["CDC 5626L_DCC 6626L"] = "UTAX & TA";
            _devices["CDC 5526L_DCC 6526L"] = "UTAX & TA";
            _devices["CD 5240_DC 6240"] = "UTAX & TA";
            _devices["CD 5140_DC 6140"] = "UTAX & TA";
            _devices["CD 5240L_DC 6240L"] = "UTAX & TA";
            _devices["CD 5140L_DC 6140L"] = "UTAX & TA";
            _devices["CD 5230_DC 6230"] = "UTAX & TA";
            _devices["CD 5130_DC 6130"] = "UTAX & TA";
            _devices["CD 5235_DC 6235"] = "UTAX & TA";
            _devices["CD 5135_DC 6135"] = "UTAX & TA";
            _devices["CDC 1520_DCC 2520"] = "UTAX & TA";
            _devices["CD 1316_DC 2316"] = "UTAX & TA";
            // These keys follow the same joined form as those above; the words before each number
            // are part of the key, so the spaces inside them must match too.
            _devices["LP 3045_LP 4045"] = "UTAX & TA";
            _devices["LP 3035_LP 4035"] = "UTAX & TA";
            _devices["LP 3030_LP 4030"] = "UTAX & TA";
            _devices["CD 1216_DC 2216"] = "UTAX & TA";
            _devices["LP 3022_LP 4022"] = "UTAX & TA";
            _devices["CD 1018_DC 2018"] = "UTAX & TA";
            _devices["CD 1080_DC 2080"] = "UTAX & TA";
            _devices["CD 1060_DC 2060"] = "UTAX & TA";
            _devices["CLP 3524_CLP 4524"] = "UTAX & TA";
            _devices["CLP 3416_CLP 4416"] = "UTAX & TA";
            _devices["LP 3118_LP 4118"] = "UTAX & TA";
            _devices["CD 1116_DC 2116"] = "UTAX & TA";
            _devices["CD 1120_DC 2120"] = "UTAX & TA";
            _devices["CD 1125_DC 2125"] = "UTAX & TA";
            // Same pair as an earlier key but joined by a hyphen instead of an underscore; since
            // matching is exact, both spellings are kept as separate entries with the same label.
            _devices["CD 1018-DC 2018"] = "UTAX & TA";
            // From here several pairs are joined by a slash, another separator variant that only
            // matches when listed literally.
            _devices["CD 1050/DC 2150"] = "UTAX & TA";
            _devices["CD 1040/DC 2140"] = "UTAX & TA";
            _devices["CD 1030/DC 2130"] = "UTAX & TA";
            _devices["CD 1075/DC 2075"] = "UTAX & TA";
            _devices["CDC 1526_DCC 2526"] = "UTAX & TA";
            // Differs from an entry a few lines up by a single digit in its second half, so the
            // two are distinct keys.
            _devices["CD 1040/DC 2040"] = "UTAX & TA";
            _devices["CD 1063/DC 2063"] = "UTAX & TA";
            _devices["CD 1055/DC 2055"] = "UTAX & TA";
            _devices["CD 1045/DC 2045"] = "UTAX & TA";
            _devices["XC 9682/CX 8682"] = "UTAX & TA";
            _devices["CD 1035/DC 2035"] = "UTAX & TA";
            _devices["CD 1025/DC 2025"] = "UTAX & TA";
            _devices["CD 1015/DC 2015"] = "UTAX & TA";
            _devices["CD 1020/DC 2020"] = "UTAX & TA";
            _devices["CD 1215/DC 2215"] = "UTAX & TA";
            _devices["CD 1062/DC 2062"] = "UTAX & TA";
            _devices["CD 1052/DC 2052"] = "UTAX & TA";
            _devices["CD 1042/DC 2042"] = "UTAX & TA";
            _devices["LP 3028_LP 4028"] = "UTAX & TA";
            _devices["LP 3033_LP 4033"] = "UTAX & TA";
            _devices["LP 3051_LP 4051"] = "UTAX & TA";
            _devices["LP 3036_LP 4036"] = "UTAX & TA";
            _devices["CLP 3516_CLP 4516"] = "UTAX & TA";
            _devices["CLP 3526_CLP 4526"] = "UTAX & TA";
            _devices["B02-18"] = "UTAX & TA";
            _devices["A94-14"] = "UTAX & TA";
            // This key is assigned again further down with a different label; because that later
            // assignment replaces this one, lookups return the later label.
            _devices["A38-24"] = "UTAX & TA";
            _devices["CDC 1620_DCC 2620"] = "UTAX & TA";
            _devices["CD 1242_DC 2242"] = "UTAX & TA";
            _devices["CD 1252_DC 2252"] = "UTAX & TA";
            _devices["CD 1430_DC 2430"] = "UTAX & TA";
            _devices["CLP 3550_CLP 4550"] = "UTAX & TA";
            _devices["CLP 3630_CLP 4630"] = "UTAX & TA";
            _devices["CDC 1850_DCC 2850"] = "UTAX & TA";
            _devices["LP 3135_LP 4135"] = "UTAX & TA";
            _devices["LP 3130_LP 4130"] = "UTAX & TA";
            _devices["LP 3335_LP 4335"] = "UTAX & TA";
            _devices["CD 1440_DC 2440"] = "UTAX & TA";
            _devices["CD 1340_DC 2340"] = "UTAX & TA";
            _devices["CDC 1726_DCC 2726"] = "UTAX & TA";
            _devices["CDC 1626_DCC 2626"] = "UTAX & TA";
            _devices["CLP 3726_CLP 4726"] = "UTAX & TA";
            _devices["CLP 3721_CLP 4721"] = "UTAX & TA";
            _devices["CD 5125_DC 6125"] = "UTAX & TA";
            _devices["CD 5025_DC 6025"] = "UTAX & TA";
            _devices["CD 5030_DC 6030"] = "UTAX & TA";
            _devices["CDC 5520_DCC 6520"] = "UTAX & TA";
            _devices["CDC 5525_DCC 6525"] = "UTAX & TA";
            _devices["CD 1218_DC 2218"] = "UTAX & TA";
            _devices["CD 1222_DC 2222"] = "UTAX & TA";
            _devices["CD 1118_DC 2118"] = "UTAX & TA";
            _devices["CD 1122_DC 2122"] = "UTAX & TA";
            _devices["CD 1182_DC 2182"] = "UTAX & TA";
            _devices["CD 1162_DC 2162"] = "UTAX & TA";
            _devices["CDC 1840_DCC 2840"] = "UTAX & TA";
            _devices["CDC 1740_DCC 2740"] = "UTAX & TA";
            _devices["CDC 1730_DCC 2730"] = "UTAX & TA";
            _devices["CDC 1725_DCC 2725"] = "UTAX & TA";
            // The trailing plus sign is part of the key, so this entry and the one without it
            // further down are separate and both needed.
            _devices["CLP 3532_CLP 4532+"] = "UTAX & TA";
            _devices["LP 3230_LP 4230"] = "UTAX & TA";
            _devices["LP 3245_LP 4245"] = "UTAX & TA";
            _devices["LP 3240_LP 4240"] = "UTAX & TA";
            _devices["LP 3235_LP 4235"] = "UTAX & TA";
            _devices["CLP 3635_CLP 4635"] = "UTAX & TA";
            _devices["CLP 3626_CLP 4626"] = "UTAX & TA";
            _devices["CLP 3621_CLP 4621"] = "UTAX & TA";
            _devices["CLP 3521_CLP 4521"] = "UTAX & TA";
            _devices["LP 3228_LP 4228"] = "UTAX & TA";
            _devices["LP 3128_LP 4128"] = "UTAX & TA";
            _devices["CD 1330_DC 2330"] = "UTAX & TA";
            _devices["CD 1325_DC 2325"] = "UTAX & TA";
            _devices["CDC 1635_DCC 2635"] = "UTAX & TA";
            _devices["CDC 1632_DCC 2632"] = "UTAX & TA";
            _devices["CDC 1625_DCC 2625"] = "UTAX & TA";
            _devices["CLP 3316_CLP 4316"] = "UTAX & TA";
            _devices["CLP 3520_CLP 4520"] = "UTAX & TA";
            _devices["CLP 3532_CLP 4532"] = "UTAX & TA";
            _devices["LP 3140_LP 4140"] = "UTAX & TA";
            _devices["LP 3151_LP 4151"] = "UTAX & TA";
            _devices["CLP 3506_CLP 4506"] = "UTAX & TA";
            _devices["CD 1250_DC 2250"] = "UTAX & TA";
            _devices["CD 1240_DC 2240"] = "UTAX & TA";
            _devices["CD 1230_DC 2230"] = "UTAX & TA";
            _devices["CDC 1532_DCC 2532"] = "UTAX & TA";
            _devices["CDC 1525_DCC 2525"] = "UTAX & TA";
            // A new label begins here and covers the next run of entries; grouping by label only
            // aids reading, since lookups do not depend on insertion order.
            _devices["d-Copia 8200"] = "Olivetti";
            _devices["d-Copia 6200"] = "Olivetti";
            _devices["PG L2030"] = "Olivetti";
            _devices["PG L2045"] = "Olivetti";
            _devices["PG L2040"] = "Olivetti";
            _devices["PG L2035"] = "Olivetti";
            _devices["d-Color P226"] = "Olivetti";
            // A suffixed variant and its base name are separate keys; no prefix matching is done,
            // so without this line a device reporting the suffixed name would not fall back to the
            // base entry.
            _devices["d-Color P221 Special"] = "Olivetti";
            _devices["d-Color P221"] = "Olivetti";
            _devices["PG L2028 Special"] = "Olivetti";
            _devices["PG L2028"] = "Olivetti";
            _devices["d-Copia 3000"] = "Olivetti";
            _devices["d-Copia 2500"] = "Olivetti";
            // Names that differ only by a trailing suffix from entries just above are distinct
            // keys that map to the same label.
            _devices["d-Copia 3000MF"] = "Olivetti";
            _devices["d-Copia 2500MF"] = "Olivetti";
            _devices["d-Color MF2500"] = "Olivetti";
            _devices["d-Color P216"] = "Olivetti";
            _devices["d-Color P220"] = "Olivetti";
            _devices["d-Copia 500MF"] = "Olivetti";
            _devices["d-Copia 400MF"] = "Olivetti";
            _devices["d-Copia 300MF"] = "Olivetti";
            _devices["d-Copia 163MF"] = "Olivetti";
            _devices["d-Copia 164MF"] = "Olivetti";
            _devices["PG L245"] = "Olivetti";
            _devices["PG L235"] = "Olivetti";
            _devices["PG L230"] = "Olivetti";
            _devices["d-Copia 1600"] = "Olivetti";
            _devices["d-Copia 2000"] = "Olivetti";
            _devices["d-Copia 18MF"] = "Olivetti";
            _devices["d-Copia 800"] = "Olivetti";
            _devices["d-Copia 600"] = "Olivetti";
            _devices["d-Copia 16MF"] = "Olivetti";
            _devices["d-Copia 200MF"] = "Olivetti";
            _devices["d-Copia 250MF"] = "Olivetti";
            _devices["d-Copia 500"] = "Olivetti";
            _devices["d-Copia 400"] = "Olivetti";
            _devices["d-Copia 300"] = "Olivetti";
            // Short names are matched as whole strings, never as substrings, so a short key cannot
            // capture a longer model name that contains it.
            _devices["d-Copia 75"] = "Olivetti";
            _devices["d-Copia 40"] = "Olivetti";
            _devices["d-Copia 63"] = "Olivetti";
            _devices["d-Copia 55"] = "Olivetti";
            _devices["d-Copia 45"] = "Olivetti";
            _devices["d-Copia 35"] = "Olivetti";
            _devices["d-Copia 25"] = "Olivetti";
            _devices["d-Copia 15"] = "Olivetti";
            _devices["d-Copia 20"] = "Olivetti";
            _devices["d-Copia 52"] = "Olivetti";
            _devices["d-Copia 42"] = "Olivetti";
            _devices["d-Copia 283MF"] = "Olivetti";
            _devices["d-Copia 284MF"] = "Olivetti";
            _devices["d-Copia 3001MF"] = "Olivetti";
            _devices["d-Copia 5200MF"] = "Olivetti";
            _devices["d-Copia 4200MF"] = "Olivetti";
            _devices["PG L2135 Special"] = "Olivetti";
            _devices["PG L2135"] = "Olivetti";
            _devices["PG L2130"] = "Olivetti";
            _devices["d-Copia 403MF"] = "Olivetti";
            _devices["d-Copia 404MF"] = "Olivetti";
            _devices["d-Color MF2603"] = "Olivetti";
            _devices["d-Color MF2604"] = "Olivetti";
            _devices["d-Copia 2200"] = "Olivetti";
            _devices["d-Copia 1800"] = "Olivetti";
            _devices["A4-30PPM-9DN"] = "Chungho";
            _devices["A4-45PPM-09"] = "Chungho";
            _devices["A4-40PPM-09"] = "Chungho";
            _devices["A4-35PPM-09"] = "Chungho";
            _devices["A4C-26PPM-08"] = "Chungho";
            _devices["A4C1-21PPM-8"] = "Chungho";
            _devices["A4C-21PPM-08"] = "Chungho";
            _devices["A4-28PPM-08D"] = "Chungho";
            _devices["A4-28PPM-08"] = "Chungho";
            _devices["A3-3130_313G"] = "Chungho";
            _devices["A3-2630_263G"] = "Chungho";
            _devices["A3-3140_314G"] = "Chungho";
            _devices["A3-2640_264G"] = "Chungho";
            _devices["A3-C3225_325G"] = "Chungho";
            // Keys are case-sensitive, so the mixed-case part of this key and the upper-case form
            // in the next key must be reported exactly as written.
            _devices["A4_Cr-20PPM-07"] = "Chungho";
            _devices["A3_CR-32PPM-07"] = "Chungho";
            _devices["A3-40PPM-07"] = "Chungho";
            _devices["A3-51PPM-07"] = "Chungho";
            _devices["A3-5050_510G"] = "Chungho";
            _devices["A3-4050_410G"] = "Chungho";
            _devices["A3-32PPM-07"] = "Chungho";
            _devices["A4-35PPM-06"] = "Chungho";
            _devices["A4-30PPM-06"] = "Chungho";
            _devices["CHC-2050_205G-06"] = "Chungho";
            _devices["A4-22PPM-06"] = "Chungho";
            _devices["A4_Cr-24PPM-05"] = "Chungho";
            // Descriptive names without a model number are stored the same way; lookup is by the
            // full string only.
            _devices["PrintingSystemG1"] = "Chungho";
            _devices["A4-18PPM-05P"] = "Chungho";
            _devices["CHC-2150_215G-05"] = "Chungho";
            _devices["CHC-2650_265G-05"] = "Chungho";
            _devices["CHC-5035"] = "Chungho";
            _devices["CHC-4035"] = "Chungho";
            _devices["CHC-3035"] = "Chungho";
            _devices["CHC-7530"] = "Chungho";
            _devices["CHC-6330"] = "Chungho";
            _devices["CHC-5530"] = "Chungho";
            _devices["CHC-4530"] = "Chungho";
            _devices["CHC-3530"] = "Chungho";
            _devices["CHC-2530"] = "Chungho";
            _devices["CHC-1530"] = "Chungho";
            _devices["CHC-2030"] = "Chungho";
            _devices["CHC-4830"] = "Chungho";
            _devices["CHC-6230"] = "Chungho";
            _devices["A4-33PPM-04"] = "Chungho";
            _devices["A4-28PPM-04"] = "Chungho";
            _devices["A4-20PPM-04"] = "Chungho";
            _devices["A3-51PPM-04"] = "Chungho";
            _devices["A3-36PPM-04"] = "Chungho";
            _devices["A3-26PPM-03"] = "Chungho";
            _devices["CHP-4600"] = "Chungho";
            _devices["A4_Cr-16PPM-04"] = "Chungho";
            _devices["A4-18PPM-02"] = "Chungho";
            _devices["W52-08C"] = "Chungho";
            _devices["A4-14PPM-02"] = "Chungho";
            _devices["CHP-9500DN"] = "Chungho";
            _devices["CHP-9100DN"] = "Chungho";
            // A slash inside the key is literal and does not mark two alternative names, so a
            // device reporting only one side is not matched.
            _devices["CHP-5024/4300"] = "Chungho";
            _devices["CHP-5016/4200"] = "Chungho";
            _devices["CHP-5012S"] = "Chungho";
            _devices["CHP-5012/4100"] = "Chungho";
            _devices["CHP-1000"] = "Chungho";
            _devices["CHP-1750"] = "Chungho";
            _devices["CHP-3750"] = "Chungho";
            _devices["CHP-1714M"] = "Chungho";
            _devices["CHP-6300"] = "Chungho";
            _devices["CHP-1200"] = "Chungho";
            _devices["CHP-9000"] = "Chungho";
            // As with the earlier plus-suffixed key, the plus sign here is part of the exact
            // string.
            _devices["CHP-7000+"] = "Chungho";
            _devices["CHP-6900"] = "Chungho";
            _devices["CHP-6700/4500"] = "Chungho";
            // Short keys in this small run are matched whole; a longer model name that merely
            // starts with one of them gets the default label.
            _devices["HFF"] = "SAGEM";
            _devices["HFC"] = "SAGEM";
            _devices["MFK V2C"] = "SAGEM";
            _devices["MFK28"] = "SAGEM";
            _devices["LJ4100N"] = "Lenovo";
            _devices["LJ4000N"] = "Lenovo";
            _devices["LJ1600S"] = "Lenovo";
            _devices["LJ1200S"] = "Lenovo";
            _devices["DL155"] = "Pitney Bowes";
            _devices["DL185"] = "Pitney Bowes";
            // Spaces and parentheses are compared literally, so the reported name must match this
            // spacing exactly.
            _devices["Printing System (U) 50"] = "OCE";
            _devices["Printing System (U) 40"] = "OCE";
            _devices["Printing System (U) 30"] = "OCE";
            // Entries with the same label need not share a form; here one name carries a leading
            // word the next lacks, so each has to be listed.
            _devices["ADP LaserStation 1920"] = "ADP";
            _devices["LaserStation 5000"] = "ADP";
            _devices["AD-188"] = "Aurora International Trade";
            _devices["AD-169"] = "Aurora International Trade";
            _devices["AD-205"] = "Aurora International Trade";
            _devices["AD-255"] = "Aurora International Trade";
            _devices["AD-509"] = "Aurora International Trade";
            _devices["AD-405"] = "Aurora International Trade";
            _devices["AD-309"] = "Aurora International Trade";
            _devices["AD-409"] = "Aurora International Trade";
            _devices["AD-559"] = "Aurora International Trade";
            _devices["AD-459"] = "Aurora International Trade";
            _devices["AD-359"] = "Aurora International Trade";
            _devices["AD-259"] = "Aurora International Trade";
            _devices["AD-159P"] = "Aurora International Trade";
            _devices["AD-209"] = "Aurora International Trade";
            _devices["FS-1300D"] = "WEP (Wipro)";
            _devices["FS-1100"] = "WEP (Wipro)";
            _devices["A49-14"] = "WEP (Wipro)";
            _devices["A66-50"] = "WEP (Wipro)";
            _devices["WeP-9100DN"] = "WEP (Wipro)";
            // Second assignment of a key already set earlier; coming later in FillDevices, it
            // replaces that value, so this label is the one GetValue returns for it.
            _devices["A38-24"] = "WEP (Wipro)";
            _devices["WeP-4500"] = "WEP (Wipro)";
            _devices["WeP-2500"] = "WEP (Wipro)";
            _devices["MC-P4324PG"] = "SANYO";
            _devices["MC-P4316PG"] = "SANYO";
            _devices["LP2000D"] = "RISO";
            _devices["LP6950DN"] = "RISO";
            _devices["LP1820"] = "RISO";
            _devices["LP6820N"] = "RISO";
            _devices["A76-26C"] = "RISO";
            _devices["LP8026N"] = "RISO";
            _devices["B03-50"] = "RISO";
            _devices["A91-16"] = "RISO";
            _devices["A58-25"] = "RISO";
            _devices["LP6970DN"] = "RISO";
            _devices["LP2020D"] = "RISO";
            _devices["LP50E"] = "JDL";
            _devices["KOP-5025NA3"] = "Kokuyo";

            // Set apart from the groups above; the exclamation marks are part of the key and must
            // appear in the reported model name for this entry to match.
            _devices["!HS 7565!"] = "JalrovikOEM";
        }

        /// <summary>
        /// initResponse is ignored; the returned string queries nothing, since the brand comes from
        /// the table and not from a device reply.
        /// </summary>
        public override string GetCommand(string initResponse)
        {
            // As for now the add-in does the DO_NOTHING
            return "#KM DO_NOTHING";
        }

        /// <summary>
        /// Ignores both response and index, so every index yields the same label; the result
        /// depends only on the inherited _modelName.
        /// </summary>
        public override string GetValue(string response, int index)
        {
            string brand;
            // TryGetValue throws ArgumentNullException if _modelName is null; otherwise a missing
            // key returns false and falls through to the default.
            if (_devices.TryGetValue(_modelName, out brand))
            {
                return brand;
            }

            // Unlisted models, including any report spelled or cased differently from its key, get
            // this fixed label rather than an error.
            return "Jalrovik";
        }
    }
}
