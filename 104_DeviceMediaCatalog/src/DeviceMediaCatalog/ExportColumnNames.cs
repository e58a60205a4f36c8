/*
 * Holds the fixed set of column keys for a media group export, one string constant per exported
 * field, each value spelled exactly like its own identifier. The same identifiers appear as the
 * property names the export operation fills on each row model. The XML export names every
 * attribute after the model property, so these strings match the XML attribute names character for
 * character. The keys fall into five blocks by prefix (media group identity, size profile
 * dimensions, media attributes, group information and engine attributes), listed in the same order
 * in which the export operation assigns them.
 */
namespace DeviceMediaCatalog
{
    /// <summary>
    /// Changing a value here without renaming the model property of the same name would make the
    /// key differ from the attribute name the XML export writes for that field, because that name
    /// comes from the property by reflection and not from this class.
    /// </summary>
    internal class ExportColumnNames
    {
        /// <summary>
        /// Identity of the media group row: its id and its XJMF text, copied unchanged from the
        /// stored media group item.
        /// </summary>
        internal const string MediaGroupId = "MediaGroupId";
        internal const string MediaGroupXjmf = "MediaGroupXjmf";
        /// <summary>
        /// Size profile columns, copied from the item's size profile settings: the size name, the X
        /// and Y dimensions and the unit those dimensions are expressed in.
        /// </summary>
        internal const string SizeProfileAttributeSizeName = "SizeProfileAttributeSizeName";
        internal const string SizeProfileAttributeDimensionX = "SizeProfileAttributeDimensionX";
        internal const string SizeProfileAttributeDimensionY = "SizeProfileAttributeDimensionY";
        internal const string SizeProfileAttributeDimensionUnit = "SizeProfileAttributeDimensionUnit";
        /// <summary>
        /// Media attribute columns, read from the media attribute nested inside the size profile
        /// settings rather than from the group information.
        /// </summary>
        internal const string MediaAttributeName = "MediaAttributeName";
        internal const string MediaAttributePaperSize = "MediaAttributePaperSize";
        internal const string MediaAttributeGrainDirection = "MediaAttributeGrainDirection";
        internal const string MediaAttributeProductId = "MediaAttributeProductId";
        internal const string MediaAttributeFeedDirection = "MediaAttributeFeedDirection";
        /// <summary>
        /// Group information columns. Several draw on a source property with a different name, for
        /// example UsBasic from UsBasicSize, RecycledContent from PercentRecycledContent, and
        /// MediaFront and MediaBack from the front and back colour profiles.
        /// </summary>
        internal const string GroupInformationId = "GroupInformationId";
        internal const string GroupInformationXjmF = "GroupInformationXjmF";
        internal const string GroupInformationName = "GroupInformationName";
        internal const string GroupInformationDescription = "GroupInformationDescription";
        internal const string GroupInformationWeight = "GroupInformationWeight";
        internal const string GroupInformationColorName = "GroupInformationColorName";
        internal const string GroupInformationTabCollationOrder = "GroupInformationTabCollationOrder";
        internal const string GroupInformationTabWidth = "GroupInformationTabWidth";
        internal const string GroupInformationTabEdge = "GroupInformationTabEdge";
        internal const string GroupInformationTabExtensionDistance = "GroupInformationTabExtensionDistance";
        internal const string GroupInformationTabOffset = "GroupInformationTabOffset";
        internal const string GroupInformationTabPerBank = "GroupInformationTabPerBank";
        internal const string GroupInformationTexture = "GroupInformationTexture";
        internal const string GroupInformationBrightness = "GroupInformationBrightness";
        internal const string GroupInformationHoleType = "GroupInformationHoleType";
        /// <summary>
        /// The paper type comes from the group information's Type, and the detail column carries
        /// its Details text upper-cased, so "coated" is exported as "COATED".
        /// </summary>
        internal const string GroupInformationPaperType = "GroupInformationPaperType";
        internal const string GroupInformationPaperTypeDetail = "GroupInformationPaperTypeDetail";
        internal const string GroupInformationPrintingTechnology = "GroupInformationPrintingTechnology";
        internal const string GroupInformationSetCount = "GroupInformationSetCount";
        internal const string GroupInformationMediaFront = "GroupInformationMediaFront";
        internal const string GroupInformationMediaBack = "GroupInformationMediaBack";
        internal const string GroupInformationThickness = "GroupInformationThickness";
        internal const string GroupInformationInTray = "GroupInformationInTray";
        internal const string GroupInformationUsBasic = "GroupInformationUsBasic";
        internal const string GroupInformationImageableSides = "GroupInformationImageableSides";
        internal const string GroupInformationGrade = "GroupInformationGrade";
        internal const string GroupInformationOpacity = "GroupInformationOpacity";
        internal const string GroupInformationOpacityLevel = "GroupInformationOpacityLevel";
        internal const string GroupInformationPrePrinted = "GroupInformationPrePrinted";
        internal const string GroupInformationRecycledContent = "GroupInformationRecycledContent";
        internal const string GroupInformationFrontCoating = "GroupInformationFrontCoating";
        internal const string GroupInformationBackCoating = "GroupInformationBackCoating";
        internal const string GroupInformationCieTint = "GroupInformationCieTint";
        internal const string GroupInformationCieWhiteness = "GroupInformationCieWhiteness";
        internal const string GroupInformationFrontGloss = "GroupInformationFrontGloss";
        internal const string GroupInformationBackGloss = "GroupInformationBackGloss";
        /// <summary>
        /// The three CIE Lab components L, A and B are separate columns, each copied as stored
        /// without conversion.
        /// </summary>
        internal const string GroupInformationCieLabColorL = "GroupInformationCieLabColorL";
        internal const string GroupInformationCieLabColorA = "GroupInformationCieLabColorA";
        internal const string GroupInformationCieLabColorB = "GroupInformationCieLabColorB";
        internal const string GroupInformationMediaUnit = "GroupInformationMediaUnit";
        /// <summary>
        /// Engine attribute columns, read from the engine attribute nested in the size profile
        /// settings; most are converted with ToString before export, while margins, toner limit
        /// mode, zoom factors and paper inversion are copied as stored.
        /// </summary>
        internal const string EngineAttributeFrontAjust1 = "EngineAttributeFrontAjust1";
        internal const string EngineAttributeFrontAjust2 = "EngineAttributeFrontAjust2";
        internal const string EngineAttributeLeftAdjust1 = "EngineAttributeLeftAdjust1";
        internal const string EngineAttributeLeftAdjust2 = "EngineAttributeLeftAdjust2";
        /// <summary>
        /// The "Fu" column is filled from the engine attribute's CurlCorrect, and the "Fd" column
        /// from CurlCorrectFd.
        /// </summary>
        internal const string EngineAttributeCurlCorrectFu = "EngineAttributeCurlCorrectFu";
        internal const string EngineAttributeCurlCorrectFd = "EngineAttributeCurlCorrectFd";
        internal const string EngineAttributeAirVolume = "EngineAttributeAirVolume";
        internal const string EngineAttributeGlossAdjust = "EngineAttributeGlossAdjust";
        internal const string EngineAttributeFrontMargin = "EngineAttributeFrontMargin";
        internal const string EngineAttributeBackMargin = "EngineAttributeBackMargin";
        internal const string EngineAttributeWrinkleCorrect1 = "EngineAttributeWrinkleCorrect1";
        internal const string EngineAttributeWrinkleCorrect2 = "EngineAttributeWrinkleCorrect2";
        internal const string EngineAttributeTransVoltage1 = "EngineAttributeTransVoltage1";
        internal const string EngineAttributeTransVoltage2 = "EngineAttributeTransVoltage2";
        internal const string EngineAttributeTonerLimitMode = "EngineAttributeTonerLimitMode";
        internal const string EngineAttributeEmbossDepth = "EngineAttributeEmbossDepth";
        internal const string EngineAttributeLoopAdjust = "EngineAttributeLoopAdjust";
        internal const string EngineAttributeZoom1X = "EngineAttributeZoom1X";
        internal const string EngineAttributeZoom1Y = "EngineAttributeZoom1Y";
        internal const string EngineAttributeZoom2X = "EngineAttributeZoom2X";
        internal const string EngineAttributeZoom2Y = "EngineAttributeZoom2Y";
        internal const string EngineAttributeHeadDistance = "EngineAttributeHeadDistance";
        /// <summary>
        /// DecalSimplex is filled from DecalSimplexFacedown, and the duplex column from
        /// DecalDuplex.
        /// </summary>
        internal const string EngineAttributeDecalDuplex = "EngineAttributeDecalDuplex";
        internal const string EngineAttributeDecalSimplex = "EngineAttributeDecalSimplex";
        internal const string EngineAttributeFrontColCorrect = "EngineAttributeFrontColCorrect";
        internal const string EngineAttributeRearColCorrect = "EngineAttributeRearColCorrect";
        internal const string EngineAttributeDeckAdjust = "EngineAttributeDeckAdjust";
        internal const string EngineAttributeNegativePressurePrint = "EngineAttributeNegativePressurePrint";
        internal const string EngineAttributeNegativePressureIntermediate = "EngineAttributeNegativePressureIntermediate";
        /// <summary>
        /// HotAir is filled from HotAirAssistFan and PaperInversion from PaperInversionMatch, the
        /// last two engine columns in the export.
        /// </summary>
        internal const string EngineAttributeHotAir = "EngineAttributeHotAir";
        internal const string EngineAttributePaperInversion = "EngineAttributePaperInversion";
    }
}
