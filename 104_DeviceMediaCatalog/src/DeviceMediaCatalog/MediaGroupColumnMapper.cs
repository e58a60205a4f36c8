/*
 * Builds a fixed table that maps media group column names to the formatter used for each column
 * when media groups are exported or imported. The constructor stores its arguments and then fills
 * the table through Initialize, which registers every column with one shared default formatter via
 * Add_Formater. Callers read the table in one of two ways. GetColumnFormatters returns the live
 * dictionary. ToImportFormatters returns a new dictionary holding the same formatter objects
 * viewed as IImportFormater. The columns fall into three prefixed groups: media group with size
 * and media attributes, group information, and engine attributes.
 */
using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using OBROVIK.Utility.Common.Email.Abstract;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DeviceMediaCatalog
{
    class MediaGroupColumnMapper
    {
        private MediaGroupObj _mediaGroupObj;
        private List<ExportMediaGroupModel> _dataSource;
        private ILanguageLocalizer _languageLocalizer;
        PropertyInfo[] _properties;

        /// <summary>
        /// One instance is shared by every column registered in Initialize. The first delegate
        /// turns a cell value into text, giving an empty string for null and ToString() otherwise,
        /// so 42 becomes "42". The second delegate returns the text it is given unchanged.
        /// </summary>
        private FormulaFormater<object> defaultColumnFormater = new FormulaFormater<object>(value => value == null ? string.Empty : value.ToString(), text => text);
        /// <summary>
        /// Uses the default Dictionary comparer, which is ordinal and case-sensitive, so lookups
        /// must match the registered spelling exactly. For example, "GroupInformationXjmF" ends in
        /// a capital F while "MediaGroupXjmf" does not.
        /// </summary>
        private IDictionary<string, IColumnFormater> columnFormaters = new Dictionary<string, IColumnFormater>();

        /// <summary>
        /// Field initializers run before this body, so the default formatter and the empty
        /// dictionary already exist when Initialize is called at the end.
        /// </summary>
        public MediaGroupColumnMapper(List<ExportMediaGroupModel> dataSource, ILanguageLocalizer languageLocalizer, PropertyInfo[] properties)
        {
            _dataSource = dataSource;
            _languageLocalizer = languageLocalizer;
            _properties = properties;

            Initialize();
        }

        /// <summary>
        /// Returns the mapper's own dictionary, not a copy. Entries a caller adds or removes are
        /// therefore seen by later calls here and by ToImportFormatters.
        /// </summary>
        public IDictionary<string, IColumnFormater> GetColumnFormatters()
        {
            return columnFormaters;
        }

        public IDictionary<string, IImportFormater> ToImportFormatters()
        {
            // Builds a new dictionary with the same keys on each call. The as cast yields null,
            // rather than throwing, for any formatter that does not implement IImportFormater.
            return columnFormaters.ToDictionary(kvp => kvp.Key, kvp => kvp.Value as IImportFormater);
        }

        /// <summary>
        /// Registers each column once. Calling this a second time on the same instance would throw
        /// from Add_Formater, because every key would already be present.
        /// </summary>
        private void Initialize()
        {
            Add_Formater("MediaGroupId", defaultColumnFormater);
            Add_Formater("MediaGroupXjmf", defaultColumnFormater);
            Add_Formater("SizeProfileAttributeSizeName", defaultColumnFormater);
            Add_Formater("SizeProfileAttributeDimensionX", defaultColumnFormater);
            Add_Formater("SizeProfileAttributeDimensionY", defaultColumnFormater);
            Add_Formater("SizeProfileAttributeDimensionUnit", defaultColumnFormater);
            Add_Formater("MediaAttributeName", defaultColumnFormater);
            Add_Formater("MediaAttributePaperSize", defaultColumnFormater);
            Add_Formater("MediaAttributeGrainDirection", defaultColumnFormater);
            Add_Formater("MediaAttributeProductId", defaultColumnFormater);
            Add_Formater("MediaAttributeFeedDirection", defaultColumnFormater);

            Add_Formater("GroupInformationId", defaultColumnFormater);
            Add_Formater("GroupInformationXjmF", defaultColumnFormater);
            Add_Formater("GroupInformationName", defaultColumnFormater);
            Add_Formater("GroupInformationDescription", defaultColumnFormater);
            Add_Formater("GroupInformationWeight", defaultColumnFormater);
            Add_Formater("GroupInformationColorName", defaultColumnFormater);
            Add_Formater("GroupInformationTabCollationOrder", defaultColumnFormater);
            Add_Formater("GroupInformationTabWidth", defaultColumnFormater);
            Add_Formater("GroupInformationTabEdge", defaultColumnFormater);
            Add_Formater("GroupInformationTabExtensionDistance", defaultColumnFormater);
            Add_Formater("GroupInformationTabOffset", defaultColumnFormater);
            Add_Formater("GroupInformationTabPerBank", defaultColumnFormater);
            Add_Formater("GroupInformationTexture", defaultColumnFormater);
            Add_Formater("GroupInformationBrightness", defaultColumnFormater);
            Add_Formater("GroupInformationHoleType", defaultColumnFormater);
            Add_Formater("GroupInformationPaperType", defaultColumnFormater);
            Add_Formater("GroupInformationPaperTypeDetail", defaultColumnFormater);
            Add_Formater("GroupInformationPrintingTechnology", defaultColumnFormater);
            Add_Formater("GroupInformationSetCount", defaultColumnFormater);
            Add_Formater("GroupInformationMediaFront", defaultColumnFormater);
            Add_Formater("GroupInformationMediaBack", defaultColumnFormater);
            Add_Formater("GroupInformationThickness", defaultColumnFormater);
            Add_Formater("GroupInformationInTray", defaultColumnFormater);
            Add_Formater("GroupInformationUsBasic", defaultColumnFormater);
            Add_Formater("GroupInformationImageableSides", defaultColumnFormater);
            Add_Formater("GroupInformationGrade", defaultColumnFormater);
            Add_Formater("GroupInformationOpacity", defaultColumnFormater);
            Add_Formater("GroupInformationOpacityLevel", defaultColumnFormater);
            Add_Formater("GroupInformationPrePrinted", defaultColumnFormater);
            Add_Formater("GroupInformationRecycledContent", defaultColumnFormater);
            Add_Formater("GroupInformationFrontCoating", defaultColumnFormater);
            Add_Formater("GroupInformationBackCoating", defaultColumnFormater);
            Add_Formater("GroupInformationCieTint", defaultColumnFormater);
            Add_Formater("GroupInformationCieWhiteness", defaultColumnFormater);
            Add_Formater("GroupInformationFrontGloss", defaultColumnFormater);
            Add_Formater("GroupInformationBackGloss", defaultColumnFormater);
            Add_Formater("GroupInformationCieLabColorL", defaultColumnFormater);
            Add_Formater("GroupInformationCieLabColorA", defaultColumnFormater);
            Add_Formater("GroupInformationCieLabColorB", defaultColumnFormater);
            Add_Formater("GroupInformationMediaUnit", defaultColumnFormater);

            Add_Formater("EngineAttributeFrontAjust1", defaultColumnFormater);
            Add_Formater("EngineAttributeFrontAjust2", defaultColumnFormater);
            Add_Formater("EngineAttributeLeftAdjust1", defaultColumnFormater);
            Add_Formater("EngineAttributeLeftAdjust2", defaultColumnFormater);
            Add_Formater("EngineAttributeCurlCorrectFu", defaultColumnFormater);
            Add_Formater("EngineAttributeCurlCorrectFd", defaultColumnFormater);
            Add_Formater("EngineAttributeAirVolume", defaultColumnFormater);
            Add_Formater("EngineAttributeGlossAdjust", defaultColumnFormater);
            Add_Formater("EngineAttributeFrontMargin", defaultColumnFormater);
            Add_Formater("EngineAttributeBackMargin", defaultColumnFormater);
            Add_Formater("EngineAttributeWrinkleCorrect1", defaultColumnFormater);
            Add_Formater("EngineAttributeWrinkleCorrect2", defaultColumnFormater);
            Add_Formater("EngineAttributeTransVoltage1", defaultColumnFormater);
            Add_Formater("EngineAttributeTransVoltage2", defaultColumnFormater);
            Add_Formater("EngineAttributeTonerLimitMode", defaultColumnFormater);
            Add_Formater("EngineAttributeEmbossDepth", defaultColumnFormater);
            Add_Formater("EngineAttributeLoopAdjust", defaultColumnFormater);
            Add_Formater("EngineAttributeZoom1X", defaultColumnFormater);
            Add_Formater("EngineAttributeZoom1Y", defaultColumnFormater);
            Add_Formater("EngineAttributeZoom2X", defaultColumnFormater);
            Add_Formater("EngineAttributeZoom2Y", defaultColumnFormater);
            Add_Formater("EngineAttributeHeadDistance", defaultColumnFormater);
            Add_Formater("EngineAttributeDecalDuplex", defaultColumnFormater);
            Add_Formater("EngineAttributeDecalSimplex", defaultColumnFormater);
            Add_Formater("EngineAttributeFrontColCorrect", defaultColumnFormater);
            Add_Formater("EngineAttributeRearColCorrect", defaultColumnFormater);
            Add_Formater("EngineAttributeDeckAdjust", defaultColumnFormater);
            Add_Formater("EngineAttributeNegativePressurePrint", defaultColumnFormater);
            Add_Formater("EngineAttributeNegativePressureIntermediate", defaultColumnFormater);
            Add_Formater("EngineAttributeHotAir", defaultColumnFormater);
            Add_Formater("EngineAttributePaperInversion", defaultColumnFormater);
        }


        private void Add_Formater(string key, IColumnFormater value)
        {
            // Dictionary.Add throws ArgumentException on a duplicate key instead of overwriting
            // it. A column name repeated in Initialize would therefore make the constructor fail.
            columnFormaters.Add(key, value);
        }
    }
}
