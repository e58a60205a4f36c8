/*
 * Collects model group names as public string constants, so other code can name each group by a
 * fixed identifier instead of repeating the literal. Each member is a compile-time const, so its
 * value is copied into any assembly that uses it. Changing a value here reaches those callers only
 * after they are rebuilt. Identifiers follow the values only loosely, and the literal is the value
 * seen at run time.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling
{
    /// <summary>
    /// Holds only constants and no instance state, so members are read through the class name, as
    /// in ModelGroupName.Venus.
    /// </summary>
    public class ModelGroupName
    {
        /// <summary>
        /// The value starts with a digit and contains a space, and a C# identifier allows neither.
        /// The name therefore spells the number out and drops the space, but "5thPlus A3" and
        /// "5thPlusA3" are still different strings.
        /// </summary>
        public const string FifthPlusA3 = "5thPlus A3";
        public const string DolphinNet = "DolphinNet";
        public const string DolphinNetPlus = "DolphinNetPlus";
        public const string Cassiopeia = "Cassiopeia";
        public const string Cassiopeia30 = "Cassiopeia30";
        public const string Treasure = "Treasure";
        public const string Falcon4 = "Falcon4";
        public const string Matsuri = "Matsuri";
        public const string Hanabi = "Hanabi";
        public const string Mercury = "Mercury";
        public const string Venus = "Venus";
        public const string Gaia = "Gaia";
        public const string Zeus = "Zeus";
        public const string Discovery30 = "Discovery30";
        public const string Discovery35 = "Discovery35";
        /// <summary>
        /// The leading digit is spelled out here, while later entries such as _6thPlus and _6thA3S
        /// get past the same rule with a leading underscore instead.
        /// </summary>
        public const string SixthPrinter = "6thPrinter";
        public const string Jupiter = "Jupiter";
        public const string MatsuriHyPAS = "MatsuriHyPAS";
        public const string HanabiHyPAS = "HanabiHyPAS";
        public const string VenusPrinter = "VenusPrinter";

        /// <summary>
        /// These values differ from earlier ones only by a trailing 2. A StartsWith test on "Venus"
        /// therefore matches Venus, Venus2, VenusPrinter and Virgo-free names alike, so exact
        /// comparison is needed to tell them apart.
        /// </summary>
        public const string Venus2 = "Venus2";
        public const string Gaia2 = "Gaia2";
        public const string Mercury2 = "Mercury2";
        public const string Zeus2 = "Zeus2";
        public const string Jupiter2 = "Jupiter2";
        public const string Tomcat = "Tomcat";
        /// <summary>
        /// The identifier drops the space that the value keeps: PolarisBasic holds "Polaris Basic".
        /// </summary>
        public const string PolarisBasic = "Polaris Basic";
        public const string PolarisHyPAS = "Polaris HyPAS";

        /// <summary>
        /// The identifier removes underscores that the value keeps, so EDiscovery3035 holds
        /// "EDiscovery_30_35".
        /// </summary>
        public const string EDiscovery3035 = "EDiscovery_30_35";
        public const string EGeminiPrinter = "EGemini_Printer";
        public const string EGeminiLed = "EGemini_LED";
        public const string ECassiopeia30 = "ECassiopeia30";
        public const string EDolphinNet = "EDolphinNet";
        public const string ETreasure = "ETreasure";
        public const string EGeminiHyPAS = "EGemini_HyPAS";
        public const string EDolphinBasic = "EDolphinBasic";

        public const string SixthA3Printer = "6thA3Printer";
        /// <summary>
        /// Casing differs between identifier and value: MebiusPrt holds "MebiusPRT". A default
        /// ordinal string comparison of that value with "MebiusPrt" is false.
        /// </summary>
        public const string MebiusPrt = "MebiusPRT";
        public const string MebiusMfpBasic = "MebiusMFP_Basic";
        public const string MebiusMfpHyPAS = "MebiusMFP_HyPAS";
        public const string Prius3540 = "Prius_3540";
        public const string Prius30 = "Prius30";
        public const string SiriusMfpLcd = "SiriusMFP_LCD";
        public const string SiriusMfpTsi = "SiriusMFP_TSI";
        public const string SiriusPrt = "SiriusPRT";
        public const string LibraMfpLcd = "LibraMFP_LCD";
        public const string LibraMfpTsi = "LibraMFP_TSI";
        public const string LibraMfpTsiHyPAS = "LibraMFP_TSI_HyPAS";
        public const string LibraPrtLed = "LibraPRT_LED";
        public const string LibraPrtLcd = "LibraPRT_LCD";

        public const string Tomcat2 = "Tomcat2";
        public const string Zeus3 = "Zeus3";
        public const string Mercury3 = "Mercury3";
        public const string Iris = "Iris";
        /// <summary>
        /// From here on, underscores in most identifiers mirror the value one for one, as Iris_High
        /// holds "Iris_High".
        /// </summary>
        public const string Iris_High = "Iris_High";
        public const string Iris_Low = "Iris_Low";
        public const string Iris_Mono = "Iris_Mono";
        /// <summary>
        /// The leading underscore only gets past the digit rule, and the value "6thPlus" has no
        /// underscore.
        /// </summary>
        public const string _6thPlus = "6thPlus";
        public const string Matsuri2_High = "Matsuri2_High";
        public const string Matsuri2_Low = "Matsuri2_Low";
        public const string Hanabi2_High = "Hanabi2_High";
        public const string Hanabi2_Low = "Hanabi2_Low";
        public const string IrisPrinter = "IrisPrinter";
        public const string Mebius_E_3in1 = "Mebius_E_3in1";
        public const string Mebius_E_4in1 = "Mebius_E_4in1";
        public const string Mebius_E_TASKalfa = "Mebius_E_TASKalfa";
        public const string Mebius_E_Printer30 = "Mebius_E_Printer30";
        public const string Mebius_E_Printer35 = "Mebius_E_Printer35";
        public const string Mebius_E_Printer40 = "Mebius_E_Printer40";
        public const string Matsuri_Tenzan = "Matsuri_Tenzan";
        public const string Tenzan_Color = "Tenzan_Color";
        public const string PolarisE_Basic4in1 = "PolarisE_Basic4in1";
        public const string PolarisE_Basic3in1 = "PolarisE_Basic3in1";
        /// <summary>
        /// Spells "Hypas" with a lower-case p, unlike the "HyPAS" in values such as MatsuriHyPAS.
        /// Under a case-sensitive comparison the two spellings never match each other.
        /// </summary>
        public const string PolarisE_Hypas4in1_55_60 = "PolarisE_Hypas4in1_55_60";
        public const string PolarisE_Hypas4in1_45 = "PolarisE_Hypas4in1_45";
        public const string PolarisE_Hypas3in1 = "PolarisE_Hypas3in1";
        public const string _6thA4EPrinter = "6thA4EPrinter";

        public const string Iris2 = "Iris2";
        public const string Iris2_High = "Iris2_High";
        public const string Iris2_Low = "Iris2_Low";
        public const string Iris2_Mono = "Iris2_Mono";
        public const string Perseus2_35 = "Perseus2_35";
        public const string Perseus2_40 = "Perseus2_40";
        public const string Perseus2_50 = "Perseus2_50";
        public const string Perseus2_30S = "Perseus2_30S";
        public const string Zeus4 = "Zeus4";
        public const string Zeus49003isOnly = "Zeus49003isOnly";
        public const string Zeus4without9003is = "Zeus4without9003is";
        public const string PolarisE_Plus = "PolarisE_Plus";
        public const string PolarisE_Plus_without_Finisher = "PolarisE_Plus_without_Finisher";
        public const string PolarisE_Plus_with_Finisher = "PolarisE_Plus_with_Finisher";
        public const string _6thE_Plus = "6thE_Plus";
        public const string _6thA3S = "6thA3S";
        public const string Tomcat3 = "Tomcat3";
        public const string IrisMonoPrinter = "IrisMonoPrinter";

        public const string Mercury4 = "Mercury4";
        /// <summary>
        /// A dot cannot appear in an identifier, so the name uses an underscore. The value is
        /// "Matsuri2.5_High", not "Matsuri2_5_High", and the same holds for the three entries after
        /// it.
        /// </summary>
        public const string Matsuri2_5_High = "Matsuri2.5_High";
        public const string Matsuri2_5_Low = "Matsuri2.5_Low";
        public const string Hanabi2_5_High = "Hanabi2.5_High";
        public const string Hanabi2_5_Low = "Hanabi2.5_Low";
        public const string Iris2020_High = "Iris2020_High";
        public const string Iris2020_Low = "Iris2020_Low";
        public const string Iris2020_Mono = "Iris2020_Mono";
        public const string Tomcat4 = "Tomcat4";

        /// <summary>
        /// Four values share the "Virgo_" prefix, and no other constant in this class starts with
        /// it, so a prefix test on "Virgo_" picks out exactly these four.
        /// </summary>
        public const string Virgo_Printer_Basic = "Virgo_Printer_Basic";
        public const string Virgo_Printer_HyPAS = "Virgo_Printer_HyPAS";
        public const string Virgo_MFP_HyPAS = "Virgo_MFP_HyPAS";
        public const string Virgo_MFP_HyPAS_FAX = "Virgo_MFP_HyPAS_FAX";

        public const string Pictor = "Pictor";
        public const string PictorEU = "PictorEU";
        /// <summary>
        /// Four values share the "Polaris_Next_" prefix. They differ from the earlier "Polaris
        /// Basic", which uses a space, and from the PolarisE_ values, which put no separator before
        /// the E.
        /// </summary>
        public const string Polaris_Next_HyPAS_4in1 = "Polaris_Next_HyPAS_4in1";
        public const string Polaris_Next_HyPAS_3in1 = "Polaris_Next_HyPAS_3in1";
        public const string Polaris_Next_Basic_4in1 = "Polaris_Next_Basic_4in1";
        public const string Polaris_Next_Basic_3in1 = "Polaris_Next_Basic_3in1";
        public const string Athena_Color = "Athena_Color";
        public const string Athena_Mono = "Athena_Mono";

        public const string _6th_Next = "6th_Next";
        public const string Libra2Printer = "Libra2Printer";
        public const string Libra2MFP_4in1_LCD = "Libra2MFP_4in1_LCD";
        public const string Libra2MFP_4in1_TSI = "Libra2MFP_4in1_TSI";
        public const string Libra2MFP_3in1 = "Libra2MFP_3in1";
        public const string Sirius2MFP_4in1 = "Sirius2MFP_4in1";
        public const string Sirius2MFP_3in1 = "Sirius2MFP_3in1";
        public const string Sirius2Printer = "Sirius2Printer";
        public const string Sirius2MFP_Low_4in1 = "Sirius2MFP_Low_4in1";
        public const string Sirius2_Low_Printer = "Sirius2_Low_Printer";

        /// <summary>
        /// Five values start with "Iris2024_", counting the two printer entries below, so a prefix
        /// test on that string matches all five. A test on plain "Iris" would also match every
        /// earlier Iris, Iris2, Iris2020 and IrisPrinter value.
        /// </summary>
        public const string Iris2024_High = "Iris2024_High";
        public const string Iris2024_Low = "Iris2024_Low";
        public const string Iris2024_Mono = "Iris2024_Mono";
        public const string Matsuri3MFP = "Matsuri3MFP";
        public const string Kizuna3MFP = "Kizuna3MFP";
        public const string Iris2024_Printer = "Iris2024_Printer";
        public const string Iris2024_Printer_Mono = "Iris2024_Printer_Mono";
    }
}
