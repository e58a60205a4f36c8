namespace VELRITIX.AccessDevice.MediaCatalog
{
    /// <summary>
    /// Contain all the constants, used by the media catalog.
    /// </summary>
    public class MediaCatalogConstants
    {
        #region General Media Keywords
        /// <summary>
        /// To identify the value is for xml tag name
        /// </summary>
        public const string MediaGroup = "MediaGroup";

        /// <summary>
        /// To identify the value is for xml tag name
        /// </summary>
        public const string SizeProfileTitle = "SizeProfile";

        /// <summary>
        /// mediaGroupID
        /// </summary>
        public const string MediaGroupIDStr = "MediaGroupId";

        /// <summary>
        /// mediaGroupXJMF
        /// </summary>
        public const string MediaGroupXjmfStr = "MediaGroupXjmf";

        /// <summary>
        ///  To identify the value is for xml attribute name
        /// </summary>
        public const string SizeProfileAttributeSizeNameStr = "SizeProfileAttributeSizeName";

        /// <summary>
        /// SizeProfileId
        /// </summary>
        public const string SizeProfileIdStr = "SizeProfileId";

        /// <summary>
        /// SizeProfileAttributeDimensionX
        /// </summary>
        public const string SizeProfileAttributeDimensionXStr = "SizeProfileAttributeDimensionX";

        /// <summary>
        /// SizeProfileAttributeDimensionY
        /// </summary>
        public const string SizeProfileAttributeDimensionYStr = "SizeProfileAttributeDimensionY";

        /// <summary>
        /// SizeProfileAttributeDimensionUnit
        /// </summary>
        public const string SizeProfileAttributeDimensionUnitStr = "SizeProfileAttributeDimensionUnit";

        #endregion

        #region Media Info
        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string GroupInformationIdStr = "GroupInformationId";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string GroupInformationXjmfStr = "GroupInformationXjmF";

        /// <summary>
        /// GroupInformationName
        /// </summary>
        public const string GroupInformationNameStr = "GroupInformationName";

        /// <summary>
        /// GroupInformationDescription
        /// </summary>
        public const string GroupInformationDescriptionStr = "GroupInformationDescription";

        /// <summary>
        /// GroupInformationColorName
        /// </summary>
        public const string GroupInformationColorNameStr = "GroupInformationColorName";

        /// <summary>
        /// GroupInformationWeight
        /// </summary>
        public const string GroupInformationWeightStr = "GroupInformationWeight";

        #region Media TabInfo

        /// <summary>
        /// GroupInformationTabCollationOrder
        /// </summary>
        public const string GroupInformationTabCollationOrderStr = "GroupInformationTabCollationOrder";

        /// <summary>
        /// GroupInformationTabWidth
        /// </summary>
        public const string GroupInformationTabWidthStr = "GroupInformationTabWidth";

        /// <summary>
        /// GroupInformationTabEdge
        /// </summary>
        public const string GroupInformationTabEdgeStr = "GroupInformationTabEdge";

        /// <summary>
        /// GroupInformationTabExtensionDistance
        /// </summary>
        public const string GroupInformationTabExtensionDistanceStr = "GroupInformationTabExtensionDistance";

        /// <summary>
        /// GroupInformationTabOffset
        /// </summary>
        public const string GroupInformationTabOffsetStr = "GroupInformationTabOffset";

        /// <summary>
        /// GroupInformationTabPerBank
        /// </summary>
        public const string GroupInformationTabPerBankStr = "GroupInformationTabPerBank";

        #endregion Media TabInfo

        /// <summary>
        /// GroupInformationTexture
        /// </summary>
        public const string GroupInformationTextureStr = "GroupInformationTexture";

        /// <summary>
        /// GroupInformationBrightness
        /// </summary>
        public const string GroupInformationBrightnessStr = "GroupInformationBrightness";

        /// <summary>
        /// GroupInformationHoleType
        /// </summary>
        public const string GroupInformationHoleTypeStr = "GroupInformationHoleType";

        /// <summary>
        /// GroupInformationPaperType
        /// </summary>
        public const string GroupInformationPaperTypeStr = "GroupInformationPaperType";

        /// <summary>
        /// GroupInformationPaperTypeDetail
        /// </summary>
        public const string GroupInformationPaperTypeDetailStr = "GroupInformationPaperTypeDetail";

        /// <summary>
        /// GroupInformationPrintingTechnology
        /// </summary>
        public const string GroupInformationPrintingTechnologyStr = "GroupInformationPrintingTechnology";

        /// <summary>
        /// GroupInformationSetCount
        /// </summary>
        public const string GroupInformationSetCountStr = "GroupInformationSetCount";

        /// <summary>
        /// GroupInformationMediaFront
        /// </summary>
        public const string GroupInformationMediaFrontStr = "GroupInformationMediaFront";

        /// <summary>
        /// GroupInformationMediaBack
        /// </summary>
        public const string GroupInformationMediaBackStr = "GroupInformationMediaBack";

        /// <summary>
        /// GroupInformationThickness
        /// </summary>
        public const string GroupInformationThicknessStr = "GroupInformationThickness";

        /// <summary>
        /// GroupInformationInTray
        /// </summary>
        public const string GroupInformationInTrayStr = "GroupInformationInTray";

        /// <summary>
        /// GroupInformationUsBasic
        /// </summary>
        public const string GroupInformationUsBasicStr = "GroupInformationUsBasic";

        /// <summary>
        /// GroupInformationImageableSides
        /// </summary>
        public const string GroupInformationImageableSidesStr = "GroupInformationImageableSides";

        /// <summary>
        /// GroupInformationGrade
        /// </summary>
        public const string GroupInformationGradeStr = "GroupInformationGrade";

        /// <summary>
        /// GroupInformationOpacity
        /// </summary>
        public const string GroupInformationOpacityStr = "GroupInformationOpacity";

        /// <summary>
        /// GroupInformationOpacityLevel
        /// </summary>
        public const string GroupInformationOpacityLevelStr = "GroupInformationOpacityLevel";

        /// <summary>
        /// GroupInformationPrePrinted
        /// </summary>
        public const string GroupInformationPrePrintedStr = "GroupInformationPrePrinted";

        /// <summary>
        /// GroupInformationRecycledContent
        /// </summary>
        public const string GroupInformationRecycledContentStr = "GroupInformationRecycledContent";

        /// <summary>
        /// GroupInformationFrontCoating
        /// </summary>
        public const string GroupInformationFrontCoatingStr = "GroupInformationFrontCoating";

        /// <summary>
        /// GroupInformationBackCoating
        /// </summary>
        public const string GroupInformationBackCoatingStr = "GroupInformationBackCoating";

        /// <summary>
        /// GroupInformationCieTint
        /// </summary>
        public const string GroupInformationCieTintStr = "GroupInformationCieTint";

        /// <summary>
        /// GroupInformationCieWhiteness
        /// </summary>
        public const string GroupInformationCieWhitenessStr = "GroupInformationCieWhiteness";

        /// <summary>
        /// GroupInformationFrontGloss
        /// </summary>
        public const string GroupInformationFrontGlossStr = "GroupInformationFrontGloss";

        /// <summary>
        /// GroupInformationBackGloss
        /// </summary>
        public const string GroupInformationBackGlossStr = "GroupInformationBackGloss";

        /// <summary>
        /// GroupInformationCieLabColorA
        /// </summary>
        public const string GroupInformationCieLabColorAStr = "GroupInformationCieLabColorA";

        /// <summary>
        /// GroupInformationCieLabColorB
        /// </summary>
        public const string GroupInformationCieLabColorBstr = "GroupInformationCieLabColorB";

        /// <summary>
        /// GroupInformationCieLabColorL
        /// </summary>
        public const string GroupInformationCieLabColorLStr = "GroupInformationCieLabColorL";

        /// <summary>
        /// GroupInformationMediaUnit
        /// </summary>
        public const string GroupInformationMediaUnitStr = "GroupInformationMediaUnit";
        #endregion

        #region Media Attribute

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string MediaAttributeNameStr = "MediaAttributeName";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string MediaAttributePaperSizeStr = "MediaAttributePaperSize";

        /// <summary>
        /// MediaAttributeGrainDirection
        /// </summary>
        public const string MediaAttributeGrainDirectionStr = "MediaAttributeGrainDirection";

        /// <summary>
        /// MediaAttributeProductId
        /// </summary>
        public const string MediaAttributeProductIdStr = "MediaAttributeProductId";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string MediaAttributeFeedDirectionStr = "MediaAttributeFeedDirection";
        #endregion

        #region Media Engine
        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeFrontAjust1Str = "EngineAttributeFrontAjust1";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeFrontAjust2Str = "EngineAttributeFrontAjust2";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeLeftAdjust1Str = "EngineAttributeLeftAdjust1";
        
        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeLeftAdjust2Str = "EngineAttributeLeftAdjust2";
        
        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeCurlCorrectFuStr = "EngineAttributeCurlCorrectFu";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeCurlCorrectFdStr = "EngineAttributeCurlCorrectFd";
        
        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeAirVolumeStr = "EngineAttributeAirVolume";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeGlossAdjustStr = "EngineAttributeGlossAdjust";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeFrontMarginStr = "EngineAttributeFrontMargin";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeBackMarginStr = "EngineAttributeBackMargin";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeWrinkleCorrect1Str = "EngineAttributeWrinkleCorrect1";
    
        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeWrinkleCorrect2Str = "EngineAttributeWrinkleCorrect2";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeTransVoltage1Str = "EngineAttributeTransVoltage1";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeTransVoltage2Str = "EngineAttributeTransVoltage2";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeTonerLimitModeStr = "EngineAttributeTonerLimitMode";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeEmbossDepthStr = "EngineAttributeEmbossDepth";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeLoopAdjustStr = "EngineAttributeLoopAdjust";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeZoom1XStr = "EngineAttributeZoom1X";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeZoom1YStr = "EngineAttributeZoom1Y";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeZoom2XStr = "EngineAttributeZoom2X";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeZoom2YStr = "EngineAttributeZoom2Y";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeHeadDistanceStr = "EngineAttributeHeadDistance";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeDecalDuplexStr = "EngineAttributeDecalDuplex";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeDecalSimplexStr = "EngineAttributeDecalSimplex";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeFrontColCorrectStr = "EngineAttributeFrontColCorrect";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeRearColCorrectStr = "EngineAttributeRearColCorrect";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeDeckAdjustStr = "EngineAttributeDeckAdjust";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeNegativePressurePrintStr = "EngineAttributeNegativePressurePrint";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeNegativePressureIntermediateStr = "EngineAttributeNegativePressureIntermediate";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributeHotAirStr = "EngineAttributeHotAir";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string EngineAttributePaperInversionStr = "EngineAttributePaperInversion";
        #endregion

        #region Size Profile

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string SizeProfileName = "Size_list";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string SizeProfileId = "SizeProfileId";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string SizeProfileDimensionX = "Dimension_x";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string SizeProfileDimensionY = "Dimension_y";

        /// <summary>
        /// To identify the value is for xml attribute name
        /// </summary>
        public const string SizeProfileDimensionUnit = "Dimension_unit";
        #endregion

        #region XML
        /// <summary>
        /// The name of the XML root tag.
        /// </summary>
        public const string XML_PARENT_NODE_NAME = "DeviceMediaCatalog";

        /// <summary>
        /// The XML node name.
        /// </summary>
        public const string XML_CHILD_NODE_NAME = "MediaGroup";

        /// <summary>
        /// The location of schema file relative to executing directory.
        /// </summary>
        public const string SCHEMA_FILENAME = @"Conf\MediaCatalogXMLSchema.xsd";
        #endregion

        #region Constants

        /// <summary>
        /// To give the quoted string
        /// </summary>
        public const string Quat = "\"";

        /// <summary>
        /// To separate array values
        /// </summary>
        public const string separator = ",";

        /// <summary>
        /// To separate int array values.
        /// </summary>
        public const char INT_ARRAY_CONCAT = ',';

        /// <summary>
        /// Media Profile XML label 
        /// </summary>
        public const string MediaProfile = "media-profile";

        /// <summary>
        /// Size profile XML label 
        /// </summary>
        public const string SizeProfile = "size-profile";
        #endregion Constants
    }
}
