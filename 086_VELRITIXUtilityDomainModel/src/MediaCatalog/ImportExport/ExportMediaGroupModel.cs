/*
 * Defines a flat, serializable record for one media group's settings in export and import. Each
 * value is a string stored under a fixed camelCase data-contract name. The type has no behaviour
 * of its own. A data-contract serializer reads and writes the DataMember names, so those names,
 * not the property names, make up the exchanged format. Properties fall into prefixed blocks:
 * media group, size profile, media attribute, group information and engine attribute. Nothing is
 * parsed or validated here, so numbers, units and flags pass through exactly as text.
 */
namespace VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;

using System.Runtime.Serialization;

/// <summary>
/// The contract name replaces the class name in serialized output. No member sets Order, so
/// DataContractSerializer writes members sorted by name rather than in declaration order. For
/// example, every engineAttribute member comes first, then groupInformation, then mediaAttribute,
/// then mediaGroup, then sizeProfile.
/// </summary>
[DataContract(Name = "exportMediaGroupModel")]
public class ExportMediaGroupModel 
{
    /// <summary>
    /// Every property is initialized with null! so the non-nullable annotation compiles, but the
    /// runtime value stays null until it is assigned. No member sets IsRequired, so an element
    /// missing on read leaves its property null instead of failing. Code that consumes this type
    /// must still handle null.
    /// </summary>
    [DataMember(Name = "mediaGroupId")]
    public string MediaGroupId { get; set; } = null!;
    /// <summary>
    /// This key is spelled mediaGroupXjmf, while the group-information key is spelled
    /// groupInformationXjmF. Names are matched case-sensitively, so each must keep its exact
    /// spelling for existing payloads to round-trip.
    /// </summary>
    [DataMember(Name = "mediaGroupXjmf")]
    public string MediaGroupXjmf { get; set; } = null!;
    /// <summary>
    /// The size-profile values are all text. A width of "210" travels with its unit string
    /// unchanged, and any conversion to numbers or between units happens outside this type.
    /// </summary>
    [DataMember(Name = "sizeProfileAttributeSizeName")]
    public string SizeProfileAttributeSizeName { get; set; } = null!;
    [DataMember(Name = "sizeProfileAttributeDimensionX")]
    public string SizeProfileAttributeDimensionX { get; set; } = null!;
    [DataMember(Name = "sizeProfileAttributeDimensionY")]
    public string SizeProfileAttributeDimensionY { get; set; } = null!;
    /// <summary>
    /// The unit is a separate member from the two dimensions. A consumer needs all three together
    /// to read a size correctly.
    /// </summary>
    [DataMember(Name = "sizeProfileAttributeDimensionUnit")]
    public string SizeProfileAttributeDimensionUnit { get; set; } = null!;
    /// <summary>
    /// The media-attribute block starts here. Values such as paper size, grain direction and feed
    /// direction are stored as whatever text the exporter produced, with no check that they come
    /// from a known set.
    /// </summary>
    [DataMember(Name = "mediaAttributeName")]
    public string MediaAttributeName { get; set; } = null!;
    [DataMember(Name = "mediaAttributePaperSize")]
    public string MediaAttributePaperSize { get; set; } = null!;
    [DataMember(Name = "mediaAttributeGrainDirection")]
    public string MediaAttributeGrainDirection { get; set; } = null!;
    [DataMember(Name = "mediaAttributeProductId")]
    public string MediaAttributeProductId { get; set; } = null!;
    [DataMember(Name = "mediaAttributeFeedDirection")]
    public string MediaAttributeFeedDirection { get; set; } = null!;
    /// <summary>
    /// The group-information block starts here. It is the largest block and carries the descriptive
    /// and physical properties of the group.
    /// </summary>
    [DataMember(Name = "groupInformationId")]
    public string GroupInformationId { get; set; } = null!;
    [DataMember(Name = "groupInformationXjmF")]
    public string GroupInformationXjmF { get; set; } = null!;
    [DataMember(Name = "groupInformationName")]
    public string GroupInformationName { get; set; } = null!;
    [DataMember(Name = "groupInformationDescription")]
    public string GroupInformationDescription { get; set; } = null!;
    /// <summary>
    /// Weight is stored as a string with no unit of its own. Its meaning depends on the text
    /// written by the producer, possibly read together with GroupInformationMediaUnit.
    /// </summary>
    [DataMember(Name = "groupInformationWeight")]
    public string GroupInformationWeight { get; set; } = null!;
    [DataMember(Name = "groupInformationColorName")]
    public string GroupInformationColorName { get; set; } = null!;
    /// <summary>
    /// The tab-related members that start here are independent strings. Nothing ties them together
    /// or requires them to be set as a group.
    /// </summary>
    [DataMember(Name = "groupInformationTabCollationOrder")]
    public string GroupInformationTabCollationOrder { get; set; } = null!;
    [DataMember(Name = "groupInformationTabWidth")]
    public string GroupInformationTabWidth { get; set; } = null!;
    [DataMember(Name = "groupInformationTabEdge")]
    public string GroupInformationTabEdge { get; set; } = null!;
    [DataMember(Name = "groupInformationTabExtensionDistance")]
    public string GroupInformationTabExtensionDistance { get; set; } = null!;
    [DataMember(Name = "groupInformationTabOffset")]
    public string GroupInformationTabOffset { get; set; } = null!;
    [DataMember(Name = "groupInformationTabPerBank")]
    public string GroupInformationTabPerBank { get; set; } = null!;
    [DataMember(Name = "groupInformationTexture")]
    public string GroupInformationTexture { get; set; } = null!;
    [DataMember(Name = "groupInformationBrightness")]
    public string GroupInformationBrightness { get; set; } = null!;
    [DataMember(Name = "groupInformationHoleType")]
    public string GroupInformationHoleType { get; set; } = null!;
    [DataMember(Name = "groupInformationPaperType")]
    public string GroupInformationPaperType { get; set; } = null!;
    [DataMember(Name = "groupInformationPaperTypeDetail")]
    public string GroupInformationPaperTypeDetail { get; set; } = null!;
    [DataMember(Name = "groupInformationPrintingTechnology")]
    public string GroupInformationPrintingTechnology { get; set; } = null!;
    /// <summary>
    /// Counts such as this one are also strings. An empty or non-numeric value therefore serializes
    /// without error and only causes trouble where a consumer tries to parse it.
    /// </summary>
    [DataMember(Name = "groupInformationSetCount")]
    public string GroupInformationSetCount { get; set; } = null!;
    [DataMember(Name = "groupInformationMediaFront")]
    public string GroupInformationMediaFront { get; set; } = null!;
    [DataMember(Name = "groupInformationMediaBack")]
    public string GroupInformationMediaBack { get; set; } = null!;
    [DataMember(Name = "groupInformationThickness")]
    public string GroupInformationThickness { get; set; } = null!;
    [DataMember(Name = "groupInformationInTray")]
    public string GroupInformationInTray { get; set; } = null!;
    [DataMember(Name = "groupInformationUsBasic")]
    public string GroupInformationUsBasic { get; set; } = null!;
    [DataMember(Name = "groupInformationImageableSides")]
    public string GroupInformationImageableSides { get; set; } = null!;
    [DataMember(Name = "groupInformationGrade")]
    public string GroupInformationGrade { get; set; } = null!;
    [DataMember(Name = "groupInformationOpacity")]
    public string GroupInformationOpacity { get; set; } = null!;
    [DataMember(Name = "groupInformationOpacityLevel")]
    public string GroupInformationOpacityLevel { get; set; } = null!;
    [DataMember(Name = "groupInformationPrePrinted")]
    public string GroupInformationPrePrinted { get; set; } = null!;
    [DataMember(Name = "groupInformationRecycledContent")]
    public string GroupInformationRecycledContent { get; set; } = null!;
    [DataMember(Name = "groupInformationFrontCoating")]
    public string GroupInformationFrontCoating { get; set; } = null!;
    [DataMember(Name = "groupInformationBackCoating")]
    public string GroupInformationBackCoating { get; set; } = null!;
    /// <summary>
    /// The CIE tint and whiteness members are separate strings. Nothing here derives one from the
    /// other.
    /// </summary>
    [DataMember(Name = "groupInformationCieTint")]
    public string GroupInformationCieTint { get; set; } = null!;
    [DataMember(Name = "groupInformationCieWhiteness")]
    public string GroupInformationCieWhiteness { get; set; } = null!;
    [DataMember(Name = "groupInformationFrontGloss")]
    public string GroupInformationFrontGloss { get; set; } = null!;
    [DataMember(Name = "groupInformationBackGloss")]
    public string GroupInformationBackGloss { get; set; } = null!;
    /// <summary>
    /// The three CIE Lab components, L, A and B, are separate members. Rebuilding one colour
    /// requires reading all three.
    /// </summary>
    [DataMember(Name = "groupInformationCieLabColorL")]
    public string GroupInformationCieLabColorL { get; set; } = null!;
    [DataMember(Name = "groupInformationCieLabColorA")]
    public string GroupInformationCieLabColorA { get; set; } = null!;
    [DataMember(Name = "groupInformationCieLabColorB")]
    public string GroupInformationCieLabColorB { get; set; } = null!;
    /// <summary>
    /// This is the last group-information member. The engine-attribute members that follow still
    /// serialize before all group-information members because of alphabetical ordering.
    /// </summary>
    [DataMember(Name = "groupInformationMediaUnit")]
    public string GroupInformationMediaUnit { get; set; } = null!;
    /// <summary>
    /// The engine-attribute block starts here. Changing a Name string changes the exchanged key,
    /// while renaming only the property leaves the serialized format as it is.
    /// </summary>
    [DataMember(Name = "engineAttributeFrontAjust1")]
    public string EngineAttributeFrontAjust1 { get; set; } = null!;
    [DataMember(Name = "engineAttributeFrontAjust2")]
    public string EngineAttributeFrontAjust2 { get; set; } = null!;
    [DataMember(Name = "engineAttributeLeftAdjust1")]
    public string EngineAttributeLeftAdjust1 { get; set; } = null!;
    [DataMember(Name = "engineAttributeLeftAdjust2")]
    public string EngineAttributeLeftAdjust2 { get; set; } = null!;
    [DataMember(Name = "engineAttributeCurlCorrectFu")]
    public string EngineAttributeCurlCorrectFu { get; set; } = null!;
    [DataMember(Name = "engineAttributeCurlCorrectFd")]
    public string EngineAttributeCurlCorrectFd { get; set; } = null!;
    [DataMember(Name = "engineAttributeAirVolume")]
    public string EngineAttributeAirVolume { get; set; } = null!;
    [DataMember(Name = "engineAttributeGlossAdjust")]
    public string EngineAttributeGlossAdjust { get; set; } = null!;
    [DataMember(Name = "engineAttributeFrontMargin")]
    public string EngineAttributeFrontMargin { get; set; } = null!;
    [DataMember(Name = "engineAttributeBackMargin")]
    public string EngineAttributeBackMargin { get; set; } = null!;
    [DataMember(Name = "engineAttributeWrinkleCorrect1")]
    public string EngineAttributeWrinkleCorrect1 { get; set; } = null!;
    [DataMember(Name = "engineAttributeWrinkleCorrect2")]
    public string EngineAttributeWrinkleCorrect2 { get; set; } = null!;
    [DataMember(Name = "engineAttributeTransVoltage1")]
    public string EngineAttributeTransVoltage1 { get; set; } = null!;
    [DataMember(Name = "engineAttributeTransVoltage2")]
    public string EngineAttributeTransVoltage2 { get; set; } = null!;
    [DataMember(Name = "engineAttributeTonerLimitMode")]
    public string EngineAttributeTonerLimitMode { get; set; } = null!;
    [DataMember(Name = "engineAttributeEmbossDepth")]
    public string EngineAttributeEmbossDepth { get; set; } = null!;
    [DataMember(Name = "engineAttributeLoopAdjust")]
    public string EngineAttributeLoopAdjust { get; set; } = null!;
    /// <summary>
    /// The zoom values come in X and Y pairs that are stored independently, so one axis can be
    /// present while the other is null.
    /// </summary>
    [DataMember(Name = "engineAttributeZoom1X")]
    public string EngineAttributeZoom1X { get; set; } = null!;
    [DataMember(Name = "engineAttributeZoom1Y")]
    public string EngineAttributeZoom1Y { get; set; } = null!;
    [DataMember(Name = "engineAttributeZoom2X")]
    public string EngineAttributeZoom2X { get; set; } = null!;
    [DataMember(Name = "engineAttributeZoom2Y")]
    public string EngineAttributeZoom2Y { get; set; } = null!;
    [DataMember(Name = "engineAttributeHeadDistance")]
    public string EngineAttributeHeadDistance { get; set; } = null!;
    [DataMember(Name = "engineAttributeDecalDuplex")]
    public string EngineAttributeDecalDuplex { get; set; } = null!;
    [DataMember(Name = "engineAttributeDecalSimplex")]
    public string EngineAttributeDecalSimplex { get; set; } = null!;
    [DataMember(Name = "engineAttributeFrontColCorrect")]
    public string EngineAttributeFrontColCorrect { get; set; } = null!;
    [DataMember(Name = "engineAttributeRearColCorrect")]
    public string EngineAttributeRearColCorrect { get; set; } = null!;
    [DataMember(Name = "engineAttributeDeckAdjust")]
    public string EngineAttributeDeckAdjust { get; set; } = null!;
    /// <summary>
    /// The two negative-pressure members differ only by suffix. Each has its own key, so swapping
    /// their Name strings would silently swap their values in exchanged data.
    /// </summary>
    [DataMember(Name = "engineAttributeNegativePressurePrint")]
    public string EngineAttributeNegativePressurePrint { get; set; } = null!;
    [DataMember(Name = "engineAttributeNegativePressureIntermediate")]
    public string EngineAttributeNegativePressureIntermediate { get; set; } = null!;
    [DataMember(Name = "engineAttributeHotAir")]
    public string EngineAttributeHotAir { get; set; } = null!;
    /// <summary>
    /// Any member added after this one still appears in its alphabetical position in serialized
    /// output unless it is given an Order. With the default EmitDefaultValue setting, null members
    /// are written out as nil elements rather than left out.
    /// </summary>
    [DataMember(Name = "engineAttributePaperInversion")]
    public string EngineAttributePaperInversion { get; set; } = null!;
}
