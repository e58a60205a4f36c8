/*
 * Builds arrays of database parameters for media catalog queries from a device id and media
 * catalog domain items. Every method is static, holds no state, and asks the caller's
 * IDbController to create each parameter. The single-row builders read values straight from the
 * item's properties. The id-list builders turn a List of ids into an array and hand it, together
 * with a placeholder token and the query text, to the inherited
 * BaseDbParamsHelper.CreateListParams. The caller runs the resulting parameters with the matching
 * query text.
 */
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using System.Data;
using VELRITIX.Utility.DomainModel.MediaCatalog;
using System.Collections.Generic;
using System.Data.Common;

namespace AccountQueries
{
    /// <summary>
    /// Derives from BaseDbParamsHelper but declares no fields or instance members, so it is used
    /// only through its static methods and never needs to be constructed. Each method returns a
    /// fresh array or list-parameter object per call, so callers can build parameters for several
    /// commands without sharing state. Parameter names are fixed string literals here, and the
    /// query text the caller runs must use the same names for the values to bind.
    /// </summary>
    internal class MediaCatalogParamBuilder : OBROVIK.DataAccess.DbController.Common.BaseDbParamsHelper
    {
        /// <summary>
        /// Get query params.
        /// </summary>
        /// <param name="dbController">The database controller.</param>
        /// <param name="deviceId">The device Id.</param>
        /// <returns>The parameters for the query.</returns>
        internal static IDbDataParameter[] DeviceParams(IDbController dbController, string deviceId)
        {
            // Uses a C# collection expression to return a one-element array. For example,
            // DeviceParams(controller, "dev-1") yields an array of length 1 holding the parameter
            // the controller created for the name "deviceId" and the value "dev-1". deviceId is
            // passed through without any check, so a null or empty id reaches CreateParameter
            // unchanged, and what happens then is up to the controller.
            return [dbController.CreateParameter("deviceId", deviceId)];
        }

        /// <summary>
        /// Get query params for MediaGroup.
        /// </summary>
        /// <param name="dbController">The database controller.</param>
        /// <param name="deviceId">The device Id.</param>
        /// <param name="mediaGroup">The media group item.</param>
        /// <returns>The parameters for the query.</returns>
        internal static IDbDataParameter[] MediaGroupParams(IDbController dbController, string deviceId, MediaGroupItem mediaGroup)
        {
            // Flattens one MediaGroupItem and its nested objects into one flat parameter list, in
            // the order of this initializer. It reads from mediaGroup.GroupInformation,
            // mediaGroup.SizeProfileSettings, and SizeProfileSettings.MediaAttribute and
            // EngineAttribute. A null item or a null nested object throws NullReferenceException
            // while the list is being built, so no partial array is returned. Most values come in
            // pairs: the setting itself and a "...Supported" flag taken from the same object. The
            // only value replaced before binding is the size profile Name: a null Name becomes ""
            // under sizeListName. Every other property is passed as it stands, nulls included.
            List<IDbDataParameter> parameters = new()
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("mediaGroupId", mediaGroup.ID),
                dbController.CreateParameter("xjmf", mediaGroup.Xjmf), 

                //GroupInformation.
                dbController.CreateParameter("groupInformationId", mediaGroup.GroupInformation.Id),
                dbController.CreateParameter("name", mediaGroup.GroupInformation.Name),
                dbController.CreateParameter("description", mediaGroup.GroupInformation.Description),
                dbController.CreateParameter("weight", mediaGroup.GroupInformation.Weight),
                dbController.CreateParameter("weightSupported", mediaGroup.GroupInformation.WeightSupported),
                dbController.CreateParameter("texture", mediaGroup.GroupInformation.Texture),
                dbController.CreateParameter("textureSupported", mediaGroup.GroupInformation.TextureSupported),
                dbController.CreateParameter("type", mediaGroup.GroupInformation.Type),
                dbController.CreateParameter("typeSupported", mediaGroup.GroupInformation.TypeSupported),
                dbController.CreateParameter("details", mediaGroup.GroupInformation.Details),
                dbController.CreateParameter("detailsSupported", mediaGroup.GroupInformation.PaperTypeDetailSupported),
                dbController.CreateParameter("frontCoating", mediaGroup.GroupInformation.FrontCoating),
                dbController.CreateParameter("frontCoatingSupported", mediaGroup.GroupInformation.FrontCoatingSupported),
                dbController.CreateParameter("backCoating", mediaGroup.GroupInformation.BackCoating),
                dbController.CreateParameter("backCoatingSupported", mediaGroup.GroupInformation.BackCoatingSupported),
                dbController.CreateParameter("prePrinted", mediaGroup.GroupInformation.PrePrinted),
                dbController.CreateParameter("prePrintedSupported", mediaGroup.GroupInformation.PrePrintedSupported),
                dbController.CreateParameter("holeType", mediaGroup.GroupInformation.HoleType),
                dbController.CreateParameter("holeTypeSupported", mediaGroup.GroupInformation.HoleTypeSupported),
                dbController.CreateParameter("percentRecycledContent", mediaGroup.GroupInformation.PercentRecycledContent),
                dbController.CreateParameter("percentRecycledContentSupported", mediaGroup.GroupInformation.PercentRecycledContentSupported),
                dbController.CreateParameter("colorName", mediaGroup.GroupInformation.ColorName),
                dbController.CreateParameter("colorNameSupported", mediaGroup.GroupInformation.ColorNameSupported),
                dbController.CreateParameter("tabOffset", mediaGroup.GroupInformation.TabOffset),
                dbController.CreateParameter("tabOffsetSupported", mediaGroup.GroupInformation.TabOffsetSupported),
                dbController.CreateParameter("tabPerBank", mediaGroup.GroupInformation.TabPerBank),
                dbController.CreateParameter("tabPerBankSupported", mediaGroup.GroupInformation.TabPerBankSupported),

                //SizeProfileSettings.
                dbController.CreateParameter("sizeListName", mediaGroup.SizeProfileSettings.Name != null ? mediaGroup.SizeProfileSettings.Name : ""),
                dbController.CreateParameter("dimensionUnit", mediaGroup.SizeProfileSettings.DimensionUnit),
                dbController.CreateParameter("dimensionUnitSupported", mediaGroup.SizeProfileSettings.DimensionUnitSupported),
                dbController.CreateParameter("dimensionX", mediaGroup.SizeProfileSettings.DimensionX),
                dbController.CreateParameter("dimensionXSupported", mediaGroup.SizeProfileSettings.DimensionXSupported),
                dbController.CreateParameter("dimensionY", mediaGroup.SizeProfileSettings.DimensionY),
                dbController.CreateParameter("dimensionYSupported", mediaGroup.SizeProfileSettings.DimensionYSupported),

                //MediaAttribute.             
                dbController.CreateParameter("feedDirection", mediaGroup.SizeProfileSettings.MediaAttribute.FeedDirection),
                dbController.CreateParameter("feedDirectionSupported", mediaGroup.SizeProfileSettings.MediaAttribute.FeedDirectionSupported),
                dbController.CreateParameter("grainDirection", mediaGroup.SizeProfileSettings.MediaAttribute.GrainDirection),
                dbController.CreateParameter("grainDirectionSupported", mediaGroup.SizeProfileSettings.MediaAttribute.GrainDirectionSupported),


                //EngineAttribute.               
                dbController.CreateParameter("frontAdjust1", mediaGroup.SizeProfileSettings.EngineAttribute.FrontAdjust1),
                dbController.CreateParameter("frontAdjust1Supported", mediaGroup.SizeProfileSettings.EngineAttribute.FrontAdjust1Supported),
                dbController.CreateParameter("frontAdjust2", mediaGroup.SizeProfileSettings.EngineAttribute.FrontAdjust2),
                dbController.CreateParameter("frontAdjust2Supported", mediaGroup.SizeProfileSettings.EngineAttribute.FrontAdjust2Supported),
                dbController.CreateParameter("leftAdjust1", mediaGroup.SizeProfileSettings.EngineAttribute.LeftAdjust1),
                dbController.CreateParameter("leftAdjust1Supported", mediaGroup.SizeProfileSettings.EngineAttribute.LeftAdjust1Supported),
                dbController.CreateParameter("leftAdjust2", mediaGroup.SizeProfileSettings.EngineAttribute.LeftAdjust2),
                dbController.CreateParameter("leftAdjust2Supported", mediaGroup.SizeProfileSettings.EngineAttribute.LeftAdjust2Supported),
                dbController.CreateParameter("zoom1X", mediaGroup.SizeProfileSettings.EngineAttribute.Zoom1X),
                dbController.CreateParameter("zoom1XSupported", mediaGroup.SizeProfileSettings.EngineAttribute.Zoom1XSupported),
                dbController.CreateParameter("zoom2X", mediaGroup.SizeProfileSettings.EngineAttribute.Zoom2X),
                dbController.CreateParameter("zoom2XSupported", mediaGroup.SizeProfileSettings.EngineAttribute.Zoom2XSupported),
                dbController.CreateParameter("zoom1Y", mediaGroup.SizeProfileSettings.EngineAttribute.Zoom1Y),
                dbController.CreateParameter("zoom1YSupported", mediaGroup.SizeProfileSettings.EngineAttribute.Zoom1YSupported),
                dbController.CreateParameter("zoom2Y", mediaGroup.SizeProfileSettings.EngineAttribute.Zoom2Y),
                dbController.CreateParameter("zoom2YSupported", mediaGroup.SizeProfileSettings.EngineAttribute.Zoom2YSupported),
                dbController.CreateParameter("curlCorrect", mediaGroup.SizeProfileSettings.EngineAttribute.CurlCorrect),
                dbController.CreateParameter("curlCorrectSupported", mediaGroup.SizeProfileSettings.EngineAttribute.CurlCorrectSupported),
                dbController.CreateParameter("curlCorrectFd", mediaGroup.SizeProfileSettings.EngineAttribute.CurlCorrectFd),
                dbController.CreateParameter("curlCorrectFdSupported", mediaGroup.SizeProfileSettings.EngineAttribute.CurlCorrectFdSupported),
                dbController.CreateParameter("airVolume", mediaGroup.SizeProfileSettings.EngineAttribute.AirVolume),
                dbController.CreateParameter("airVolumeSupported", mediaGroup.SizeProfileSettings.EngineAttribute.AirVolumeSupported),
                dbController.CreateParameter("glossAdjust", mediaGroup.SizeProfileSettings.EngineAttribute.GlossAdjust),
                dbController.CreateParameter("glossAdjustSupported", mediaGroup.SizeProfileSettings.EngineAttribute.GlossAdjustSupported),
                dbController.CreateParameter("frontMarginAdjust", mediaGroup.SizeProfileSettings.EngineAttribute.FrontMarginAdjust),
                dbController.CreateParameter("frontMarginSupported", mediaGroup.SizeProfileSettings.EngineAttribute.FrontMarginSupported),
                dbController.CreateParameter("backMarginAdjust", mediaGroup.SizeProfileSettings.EngineAttribute.BackMarginAdjust),
                dbController.CreateParameter("backMarginAdjustSupported", mediaGroup.SizeProfileSettings.EngineAttribute.BackMarginAdjustSupported),
                dbController.CreateParameter("wrinkleCorrect1", mediaGroup.SizeProfileSettings.EngineAttribute.WrinkleCorrect1),
                dbController.CreateParameter("wrinkleCorrect1Supported", mediaGroup.SizeProfileSettings.EngineAttribute.WrinkleCorrect1Supported),
                dbController.CreateParameter("wrinkleCorrect2", mediaGroup.SizeProfileSettings.EngineAttribute.WrinkleCorrect2),
                dbController.CreateParameter("wrinkleCorrect2Supported", mediaGroup.SizeProfileSettings.EngineAttribute.WrinkleCorrect2Supported),
                dbController.CreateParameter("transVoltage1", mediaGroup.SizeProfileSettings.EngineAttribute.TransVoltage1),
                dbController.CreateParameter("transVoltage1Supported", mediaGroup.SizeProfileSettings.EngineAttribute.TransVoltage1Supported),
                dbController.CreateParameter("transVoltage2", mediaGroup.SizeProfileSettings.EngineAttribute.TransVoltage2),
                dbController.CreateParameter("transVoltage2Supported", mediaGroup.SizeProfileSettings.EngineAttribute.TransVoltage2Supported),
                dbController.CreateParameter("tonerLimitMode", mediaGroup.SizeProfileSettings.EngineAttribute.TonerLimitMode),
                dbController.CreateParameter("tonerLimitModeSupported", mediaGroup.SizeProfileSettings.EngineAttribute.TonerLimitModeSupported),
                dbController.CreateParameter("transferPressure2", mediaGroup.SizeProfileSettings.EngineAttribute.TransferPressure2),
                dbController.CreateParameter("transferPressure2Supported", mediaGroup.SizeProfileSettings.EngineAttribute.TransferPressure2Supported),
                dbController.CreateParameter("skewCorrectAmount", mediaGroup.SizeProfileSettings.EngineAttribute.SkewCorrectAmount),
                dbController.CreateParameter("skewCorrectAmountSupported", mediaGroup.SizeProfileSettings.EngineAttribute.SkewCorrectAmountSupported),
                dbController.CreateParameter("hotAirAssistFan", mediaGroup.SizeProfileSettings.EngineAttribute.HotAirAssistFan),
                dbController.CreateParameter("hotAirAssistFanSupported", mediaGroup.SizeProfileSettings.EngineAttribute.HotAirAssistFanSupported),
                dbController.CreateParameter("paperInversionMatch", mediaGroup.SizeProfileSettings.EngineAttribute.PaperInversionMatch),
                dbController.CreateParameter("paperInversionMatchSupported", mediaGroup.SizeProfileSettings.EngineAttribute.PaperInversionMatchSupported),
                dbController.CreateParameter("headDistance", mediaGroup.SizeProfileSettings.EngineAttribute.HeadDistance),
                dbController.CreateParameter("headDistanceSupported", mediaGroup.SizeProfileSettings.EngineAttribute.HeadDistanceSupported),
                dbController.CreateParameter("decalDuplex", mediaGroup.SizeProfileSettings.EngineAttribute.DecalDuplex),
                dbController.CreateParameter("decalDuplexSupported", mediaGroup.SizeProfileSettings.EngineAttribute.DecalDuplexSupported),
                dbController.CreateParameter("decalSimplexFacedown", mediaGroup.SizeProfileSettings.EngineAttribute.DecalSimplexFacedown),
                dbController.CreateParameter("decalSimplexFacedownSupported", mediaGroup.SizeProfileSettings.EngineAttribute.DecalSimplexFacedownSupported),
                dbController.CreateParameter("frontColCorrect", mediaGroup.SizeProfileSettings.EngineAttribute.FrontColCorrect),
                dbController.CreateParameter("frontColCorrectSupported", mediaGroup.SizeProfileSettings.EngineAttribute.FrontColCorrectSupported),
                dbController.CreateParameter("rearColCorrect", mediaGroup.SizeProfileSettings.EngineAttribute.RearColCorrect),
                dbController.CreateParameter("rearColCorrectSupported", mediaGroup.SizeProfileSettings.EngineAttribute.RearColCorrectSupported),
                dbController.CreateParameter("deckAdjust", mediaGroup.SizeProfileSettings.EngineAttribute.DeckAdjust),
                dbController.CreateParameter("deckAdjustSupported", mediaGroup.SizeProfileSettings.EngineAttribute.DeckAdjustSupported),
                dbController.CreateParameter("negativePressurePrint", mediaGroup.SizeProfileSettings.EngineAttribute.NegativePressurePrint),
                dbController.CreateParameter("negativePressurePrintSupported", mediaGroup.SizeProfileSettings.EngineAttribute.NegativePressurePrintSupported),
                dbController.CreateParameter("negativePressureIntermediate", mediaGroup.SizeProfileSettings.EngineAttribute.NegativePressureIntermediate),
                dbController.CreateParameter("negativePressureIntermediateSupported", mediaGroup.SizeProfileSettings.EngineAttribute.NegativePressureIntermediateSupported),
                dbController.CreateParameter("brightnessSupported", mediaGroup.GroupInformation.BrightnessSupported),
                dbController.CreateParameter("brightness", mediaGroup.GroupInformation.Brightness),
                dbController.CreateParameter("printingTechnology", mediaGroup.GroupInformation.PrintingTechnology),
                dbController.CreateParameter("printingTechnologySupported", mediaGroup.GroupInformation.PrintingTechnologySupported),
                dbController.CreateParameter("tabCollationOrder", mediaGroup.GroupInformation.TabCollationOrder),
                dbController.CreateParameter("tabCollationOrderSupported", mediaGroup.GroupInformation.TabCollationOrderSupported),
                dbController.CreateParameter("tabWidth", mediaGroup.GroupInformation.TabWidth),
                dbController.CreateParameter("tabWidthSupported", mediaGroup.GroupInformation.TabWidthSupported),
                dbController.CreateParameter("tabEdge", mediaGroup.GroupInformation.TabEdge),
                dbController.CreateParameter("tabEdgeSupported", mediaGroup.GroupInformation.TabEdgeSupported),
                dbController.CreateParameter("tabExtensionDistance", mediaGroup.GroupInformation.TabExtensionDistance),
                dbController.CreateParameter("tabExtensionDistanceSupported", mediaGroup.GroupInformation.TabExtensionDistanceSupported),
                dbController.CreateParameter("setCount", mediaGroup.GroupInformation.SetCount),
                dbController.CreateParameter("setCountSupported", mediaGroup.GroupInformation.SetCountSupported),
                dbController.CreateParameter("mediaFrontColorProfile", mediaGroup.GroupInformation.MediaFrontColorProfile),
                dbController.CreateParameter("mediaBackColorProfile", mediaGroup.GroupInformation.MediaBackColorProfile),
                dbController.CreateParameter("thickness", mediaGroup.GroupInformation.Thickness),
                dbController.CreateParameter("thicknessSupported", mediaGroup.GroupInformation.ThicknessSupported),
                dbController.CreateParameter("inTray", mediaGroup.GroupInformation.InTray),
                dbController.CreateParameter("inTraySupported", mediaGroup.GroupInformation.InTraySupported),
                dbController.CreateParameter("usBasicSize", mediaGroup.GroupInformation.UsBasicSize),
                dbController.CreateParameter("usBasicSizeSupported", mediaGroup.GroupInformation.UsBasicSizeSupported),
                dbController.CreateParameter("imageableSides", mediaGroup.GroupInformation.ImageableSides),
                dbController.CreateParameter("imageableSidesSupported", mediaGroup.GroupInformation.ImageableSidesSupported),
                dbController.CreateParameter("grade", mediaGroup.GroupInformation.Grade),
                dbController.CreateParameter("gradeSupported", mediaGroup.GroupInformation.GradeSupported),
                dbController.CreateParameter("opacity", mediaGroup.GroupInformation.Opacity),
                dbController.CreateParameter("opacitySupported", mediaGroup.GroupInformation.OpacitySupported),
                dbController.CreateParameter("opacityLevel", mediaGroup.GroupInformation.OpacityLevel),
                dbController.CreateParameter("opacityLevelSupported", mediaGroup.GroupInformation.OpacityLevelSupported),
                dbController.CreateParameter("cieTint", mediaGroup.GroupInformation.CieTint),
                dbController.CreateParameter("cieTintSupported", mediaGroup.GroupInformation.CieTintSupported),
                dbController.CreateParameter("frontGlossValue", mediaGroup.GroupInformation.FrontGlossValue),
                dbController.CreateParameter("frontGlossValueSupported", mediaGroup.GroupInformation.FrontGlossValueSupported),
                dbController.CreateParameter("backGlossValue", mediaGroup.GroupInformation.BackGlossValue),
                dbController.CreateParameter("backGlossValueSupported", mediaGroup.GroupInformation.BackGlossValueSupported),
                dbController.CreateParameter("cieLabColorL", mediaGroup.GroupInformation.CieLabColorL),
                dbController.CreateParameter("cieLabColorLSupported", mediaGroup.GroupInformation.CieLabColorLSupported),
                dbController.CreateParameter("cieLabColorA", mediaGroup.GroupInformation.CieLabColorA),
                dbController.CreateParameter("cieLabColorASupported", mediaGroup.GroupInformation.CieLabColorASupported),
                dbController.CreateParameter("cieLabColorB", mediaGroup.GroupInformation.CieLabColorB),
                dbController.CreateParameter("cieLabColorBSupported", mediaGroup.GroupInformation.CieLabColorBSupported),
                dbController.CreateParameter("mediaUnit", mediaGroup.GroupInformation.MediaUnit),
                dbController.CreateParameter("mediaUnitSupported", mediaGroup.GroupInformation.MediaUnitSupported),
                dbController.CreateParameter("xjmfAttribute", mediaGroup.GroupInformation.XjmfAttribute),
                dbController.CreateParameter("mediaAttributeName", mediaGroup.SizeProfileSettings.MediaAttribute.Name),
                dbController.CreateParameter("paperSize", mediaGroup.SizeProfileSettings.MediaAttribute.PaperSize),
                dbController.CreateParameter("paperSizeSpecified", mediaGroup.SizeProfileSettings.MediaAttribute.PaperSizeSpecified),
                dbController.CreateParameter("productId", mediaGroup.SizeProfileSettings.MediaAttribute.ProductId)
            };        
            // Copies the built list into a new array, because callers and the controller work with
            // IDbDataParameter[]. Each call returns a separate array, so changing one command's
            // parameters does not affect another. The array is never empty, since the initializer
            // always adds every entry above. If any property read failed, execution would never
            // reach this point.
            return parameters.ToArray();
        }

        /// <summary>
        /// Get query params for SizeProfile.
        /// </summary>
        /// <param name="dbController">The database controller.</param>
        /// <param name="deviceId">The device Id.</param>
        /// <param name="sizeProfile">The size profile.</param>
        /// <returns>The parameters for the query.</returns>
        internal static IDbDataParameter[] SizeProfileParams(IDbController dbController, string deviceId, SizeProfileItem sizeProfile)
        {
            // Builds the parameter list for a standalone SizeProfileItem. It reuses the
            // sizeListName and dimension parameter names from the size block of MediaGroupParams,
            // so both kinds of query can bind the same column names. The row key here is
            // sizeProfileId rather than mediaGroupId. As in MediaGroupParams, a null Name becomes
            // "", so a profile with Name null binds sizeListName to an empty string, while the
            // dimension values and their "Supported" flags are passed as they are. A null
            // sizeProfile throws NullReferenceException before any parameter is created.
            List<IDbDataParameter> parameters = new()
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("sizeProfileId", sizeProfile.ID),
                dbController.CreateParameter("sizeListName", sizeProfile.Name != null ? sizeProfile.Name : ""),
                dbController.CreateParameter("dimensionUnit", sizeProfile.DimensionUnit),
                dbController.CreateParameter("dimensionUnitSupported", sizeProfile.DimensionUnitSupported),
                dbController.CreateParameter("dimensionX", sizeProfile.DimensionX),
                dbController.CreateParameter("dimensionXSupported", sizeProfile.DimensionXSupported),
                dbController.CreateParameter("dimensionY", sizeProfile.DimensionY),
                dbController.CreateParameter("dimensionYSupported", sizeProfile.DimensionYSupported)
            };           
            // Returns a new array copied from the list. It always holds the nine parameters added
            // above, in their initializer order: deviceId, sizeProfileId, sizeListName, then the
            // three dimension values, each followed by its "Supported" flag.
            return parameters.ToArray();
        }

        /// <summary>
        /// Gets the IDbDataParameter parameter as list for SizeProfile.
        /// </summary>
        /// <param name="dbController">The Database Controller</param>
        /// <param name="deviceId">The device Id.</param>
        /// <param name="sizeProfileIds">The size profile ids.</param>
        /// <param name="query">The query.</param>
        /// <returns>The parameters for the query as a list.</returns>
        internal static IDbDataParameterForList SizeProfileIdListParams(IDbController dbController, string deviceId, List<string> sizeProfileIds, string query)
        {
            // Copies the id list into an array and hands it to the base helper along with the
            // literal token "@sizeProfileIds" and the caller's query text. The result is an
            // IDbDataParameterForList built by that helper, not a plain array. A null
            // sizeProfileIds throws NullReferenceException at ToArray, before the helper runs. An
            // empty list reaches the helper as a zero-length array, and how that case is handled
            // belongs to CreateListParams. Each call takes a new copy of the ids, so later changes
            // to the caller's list do not reach the array already passed in.
            return BaseDbParamsHelper.CreateListParams(dbController, sizeProfileIds.ToArray(), "@sizeProfileIds", query);
        }

        /// <summary>
        /// Gets the IDbDataParameter parameter as list for MediaGroup.
        /// </summary>
        /// <param name="dbController">The Database Controller</param>
        /// <param name="deviceId">The device Id.</param>
        /// <param name="mediaGroupIds">The media group ids.</param>
        /// <param name="query">The query.</param>
        /// <returns>The parameters for the query as a list.</returns>
        internal static IDbDataParameterForList MediaGroupIdListParams(IDbController dbController, string deviceId, List<string> mediaGroupIds, string query)
        {
           // Works the same way as SizeProfileIdListParams, but passes the token "@mediaGroupIds",
           // so the query text given here should be one written against that token. A null
           // mediaGroupIds throws NullReferenceException at ToArray. The ids are copied into a new
           // array in list order and handed to CreateListParams with no filtering or
           // de-duplication, so duplicate or empty ids arrive there exactly as the caller supplied
           // them.
           return BaseDbParamsHelper.CreateListParams(dbController, mediaGroupIds.ToArray(), "@mediaGroupIds", query);
        }
    }
}
