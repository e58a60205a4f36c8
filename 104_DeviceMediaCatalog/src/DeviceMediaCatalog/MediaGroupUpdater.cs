/*
 * Pulls the current media group list from a device and writes it to the media catalog store as
 * that device's media groups. Execute drives the run: LoadMediaGroups resolves adaptor parameters,
 * the device model and credentials, and asks a media catalog controller built for that model for
 * its groups, keeping the result in a field. ConvertMediaGroupObjToMediaGroupItemForDb then copies
 * each device-side group into a database item with nested group information, size profile, media
 * attribute and engine attribute parts. The store update runs even when the device returns
 * nothing, in which case an empty list is passed. Any exception along the way is logged and turned
 * into a fatal result that skips retry settings.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.MediaCatalog;
using VELRITIX.AccessDevice.MediaCatalog.Abstract;
using VELRITIX.DataAccess.Data.MediaCatalog;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.MediaCatalog;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Service.Device.Filters;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Utility.Ioc;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using GroupInformation = VELRITIX.Utility.DomainModel.MediaCatalog.GroupInformation;
using MediaAttribute = VELRITIX.Utility.DomainModel.MediaCatalog.MediaAttribute;
using EngineAttribute = VELRITIX.Utility.DomainModel.MediaCatalog.EngineAttribute;

namespace DeviceMediaCatalog;

/// <summary>
/// Provides a class of update media group operation
/// </summary>
internal class MediaGroupUpdater : MediaCatalogOperation
{
    #region Variables

    /// <summary>
    /// Resolved from the IoC container when the instance is created; it is used only in Execute's
    /// catch block.
    /// </summary>
    private readonly ILogger<MediaGroupUpdater> _logger = IoC.Instance().Get<ILogger<MediaGroupUpdater>>();
    /// <summary>
    /// Lazy, so the device data access object is requested from the container on the first read of
    /// DeviceDataAccess, which happens inside LoadMediaGroups.
    /// </summary>
    private readonly Lazy<IDeviceDataAccess> _deviceDataAccessLazy = IoC.Instance().GetLazy<IDeviceDataAccess>();

    /// <summary>
    /// Device data access object
    /// </summary>
    protected IDeviceDataAccess DeviceDataAccess
        => _deviceDataAccessLazy.Value;

    /// <summary>
    /// Holds the list last returned by the device controller; LoadMediaGroups overwrites it on each
    /// call and returns the same reference.
    /// </summary>
    private List<MediaGroupObj> mediaGroupObjs;
    private readonly MediaCatalogImporter mediaCatalogImporter = new MediaCatalogImporter();

    #endregion Variables

    #region Constructors
    /// <summary>
    /// Passes every argument straight to MediaCatalogOperation; this class adds no constructor
    /// state of its own.
    /// </summary>
    public MediaGroupUpdater(
        string deviceId,
        DeviceAdaptorParams deviceAdaptorParams,
        IMediaCatalogController deviceController,
        IDeviceController deviceControllerOpenSsl,
        IMediaCatalogDataAccess mediaCatalogDataAccess,
        Action<OperationProgressState> visualInformationAction)
        : base(deviceId, deviceAdaptorParams, deviceController, deviceControllerOpenSsl, mediaCatalogDataAccess, visualInformationAction)
    {
    }
    #endregion Constructors

    #region Methods

    /// <inheritdoc />
    public override OperationExecutionResult Execute(string deviceId)
    {
        // Wraps the whole run so that a failure in loading, converting or storing becomes a result
        // instead of an exception leaving Execute.
        try
        {
            // Both lists start empty, so the store update below gets an empty list, not null, when
            // the device reports no groups.
            List<MediaGroupObj> mediaGroupListRemote = new List<MediaGroupObj>();
            List<MediaGroupItem> mediaGroupInformations = new List<MediaGroupItem>();

            // The device is identified by the inherited DeviceName, which is also the key used for
            // the store update below.
            mediaGroupListRemote = this.LoadMediaGroups(this.DeviceName);

            // Guards the conversion: ConvertMediaGroupObjToMediaGroupItemForDb returns null for an
            // empty input, so calling it only with a non-empty list keeps mediaGroupInformations
            // non-null. Example: a device that returns zero groups, or null, leaves
            // mediaGroupInformations as the empty list created above.
            if (mediaGroupListRemote != null && mediaGroupListRemote.Any())
            {
                mediaGroupInformations = ConvertMediaGroupObjToMediaGroupItemForDb(mediaGroupListRemote);
            }

            // Runs on every path that reaches it, including the empty case, so the store is
            // updated with the device's current list even when that list is empty.
            this.MediaCatalogDataAccess.UpdateMediaGroup(this.DeviceName, mediaGroupInformations);

            // Completion is reported only after the store update returns; an exception earlier
            // skips this call.
            ReportProgress(OperationProgressState.Completed);

            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.OkDone
            };
        }
        catch (Exception ex)
        {
            // The exception's ToString, which includes its stack trace, goes into the log message;
            // the returned result carries no error text.
            _logger.LogError($"Exception caught during getting media catalog items. Exception: {ex}");
            // Every caught exception produces the same FatalError status with IgnoreRetrySettings
            // set, whichever step failed.
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.FatalError,
                IgnoreRetrySettings = true
            };
        }
    }

    /// <summary>
    /// Builds a controller for the device and asks it for its media group list; the result is also
    /// kept in mediaGroupObjs. ModelName is read without a null check, so a null device lookup
    /// throws here, and Execute turns that into a fatal result.
    /// </summary>
    protected List<MediaGroupObj> LoadMediaGroups(string deviceId)
    {
        // Adaptor parameters are looked up per call from the device id through a new provider
        // instance, not taken from the DeviceAdaptorParams given to the constructor.
        var pa = new DeviceAdaptorParamsProvider().GetAdaptorParams(deviceId);
        // The device filter info supplies the model name that selects the controller below.
        DeviceFilterInfo device = DeviceDataAccess.GetDeviceFilterInfo(deviceId);

        // Wraps the raw adaptor parameters so their login and SNMP parts can be read separately.
        var pAdaptor = new AdaptorParams(pa);
        // Credentials go to the controller as a two-element array in fixed order: login first,
        // then password.
        string[] info = { pAdaptor.AdaptorLoginParams.UserAccessLogin, pAdaptor.AdaptorLoginParams.UserAccessPassword };

        var modelName = device.ModelName;
        // The controller is chosen at each call from the SNMP parameters, the model name and the
        // credentials; the controllers passed to the constructor play no part here.
        var mediaCatalogController = VELRITIX.AccessDevice.MediaCatalog.MediaCatalogController.GetController(pAdaptor.AdaptorSnmpParams, modelName, info, pAdaptor);

        // Whatever the controller returns, including null, is stored and returned unchanged;
        // Execute checks for both null and empty.
        mediaGroupObjs = mediaCatalogController.GetMediaGroupList();

        return mediaGroupObjs;
    }
    /// <summary>
    /// Copies device-side media groups into database items, one item per input entry, in input
    /// order. Returns null rather than an empty list when the input is empty, and a null input list
    /// throws at the foreach. Static and stateless, so it can be called without an instance.
    /// </summary>
    internal static List<MediaGroupItem> ConvertMediaGroupObjToMediaGroupItemForDb(List<MediaGroupObj> mediaGroupListRemote)
    {
        // Collects the results; its count decides at the end whether a list or null is returned.
        var mediaGroupItems = new List<MediaGroupItem>();
        foreach (var mediagroup in mediaGroupListRemote)
        {
            // A fresh item per group, so no nested object is shared between items.
            var mediaGroupItem = new MediaGroupItem();

            // The nested objects must exist before the assignments below, which all write through
            // them.
            mediaGroupItem.GroupInformation = new GroupInformation();
            mediaGroupItem.SizeProfileSettings = new SizeProfileItem();

            // MediaAttribute and EngineAttribute hang off SizeProfileSettings, not off the item,
            // so the size profile object has to be created before them.
            mediaGroupItem.SizeProfileSettings.MediaAttribute = new MediaAttribute();
            mediaGroupItem.SizeProfileSettings.EngineAttribute = new EngineAttribute();

            // Identity fields: the device's group id and its MediaXjmf value are copied as they
            // are.
            mediaGroupItem.ID = mediagroup.MediaGroupId;
            mediaGroupItem.Xjmf = mediagroup.MediaXjmf;

            // Group information copy: most fields come in pairs of a value and a matching
            // Supported flag. Many values are converted with ToString and the rest are assigned
            // directly; every Supported flag in this block is assigned directly.
            mediaGroupItem.GroupInformation.Id = mediagroup.GroupInformation.Id;

            mediaGroupItem.GroupInformation.Name = mediagroup.GroupInformation.Name;
            mediaGroupItem.GroupInformation.Description = mediagroup.GroupInformation.Description;
            // Weight is stored in its ToString form; the same holds for every ToString field
            // below, so their text depends on each source type's ToString.
            mediaGroupItem.GroupInformation.Weight = mediagroup.GroupInformation.Weight.ToString();
            mediaGroupItem.GroupInformation.WeightSupported = mediagroup.GroupInformation.WeightSupported;
            mediaGroupItem.GroupInformation.ColorName = mediagroup.GroupInformation.Color_name.ToString();
            mediaGroupItem.GroupInformation.ColorNameSupported = mediagroup.GroupInformation.Color_nameSupported;
            // Source and target names differ here: Paper_type_detail goes to Details, and further
            // down Paper_type goes to Type.
            mediaGroupItem.GroupInformation.Details = mediagroup.GroupInformation.Paper_type_detail.ToString();
            mediaGroupItem.GroupInformation.PaperTypeDetailSupported = mediagroup.GroupInformation.Paper_type_detailSupported;
            mediaGroupItem.GroupInformation.Texture = mediagroup.GroupInformation.Texture.ToString();
            mediaGroupItem.GroupInformation.TextureSupported = mediagroup.GroupInformation.TextureSupported;
            mediaGroupItem.GroupInformation.HoleType = mediagroup.GroupInformation.Hole_type.ToString();
            mediaGroupItem.GroupInformation.HoleTypeSupported = mediagroup.GroupInformation.Hole_typeSupported;
            mediaGroupItem.GroupInformation.Type = mediagroup.GroupInformation.Paper_type.ToString();
            mediaGroupItem.GroupInformation.TypeSupported = mediagroup.GroupInformation.Paper_typeSupported;
            // Pre_printed, Recycled_content (into PercentRecycledContent) and Tab_per_bank are
            // copied without conversion.
            mediaGroupItem.GroupInformation.PrePrinted = mediagroup.GroupInformation.Pre_printed;
            mediaGroupItem.GroupInformation.PrePrintedSupported = mediagroup.GroupInformation.Pre_printedSupported;
            mediaGroupItem.GroupInformation.PercentRecycledContent = mediagroup.GroupInformation.Recycled_content;
            mediaGroupItem.GroupInformation.PercentRecycledContentSupported = mediagroup.GroupInformation.Recycled_contentSupported;
            mediaGroupItem.GroupInformation.FrontCoating = mediagroup.GroupInformation.Front_coating.ToString();
            mediaGroupItem.GroupInformation.FrontCoatingSupported = mediagroup.GroupInformation.Front_coatingSupported;
            mediaGroupItem.GroupInformation.BackCoating = mediagroup.GroupInformation.Back_coating.ToString();
            mediaGroupItem.GroupInformation.BackCoatingSupported = mediagroup.GroupInformation.Back_coatingSupported;
            mediaGroupItem.GroupInformation.TabOffset = mediagroup.GroupInformation.Tab_offset.ToString();
            mediaGroupItem.GroupInformation.TabOffsetSupported = mediagroup.GroupInformation.Tab_offsetSupported;
            mediaGroupItem.GroupInformation.TabPerBank = mediagroup.GroupInformation.Tab_per_bank;
            mediaGroupItem.GroupInformation.TabPerBankSupported = mediagroup.GroupInformation.Tab_per_bankSupported;
            mediaGroupItem.GroupInformation.BrightnessSupported = mediagroup.GroupInformation.BrightnessSupported;

            // Brightness is set after its Supported flag; the order inside this block has no
            // effect, since each line sets a separate property.
            mediaGroupItem.GroupInformation.Brightness = mediagroup.GroupInformation.Brightness;
            mediaGroupItem.GroupInformation.PrintingTechnology = mediagroup.GroupInformation.Printing_technology.ToString();
            mediaGroupItem.GroupInformation.PrintingTechnologySupported = mediagroup.GroupInformation.Printing_technologySupported;
            mediaGroupItem.GroupInformation.TabCollationOrder = mediagroup.GroupInformation.Tab_collation_order.ToString();
            mediaGroupItem.GroupInformation.TabCollationOrderSupported = mediagroup.GroupInformation.Tab_collation_orderSupported;
            mediaGroupItem.GroupInformation.TabWidth = mediagroup.GroupInformation.Tab_width.ToString();
            mediaGroupItem.GroupInformation.TabWidthSupported = mediagroup.GroupInformation.Tab_widthSupported;

            mediaGroupItem.GroupInformation.TabEdge = mediagroup.GroupInformation.Tab_edge.ToString();
            mediaGroupItem.GroupInformation.TabEdgeSupported = mediagroup.GroupInformation.Tab_edgeSupported;
            mediaGroupItem.GroupInformation.TabExtensionDistance = mediagroup.GroupInformation.Tab_extension_distance.ToString();
            mediaGroupItem.GroupInformation.TabExtensionDistanceSupported = mediagroup.GroupInformation.Tab_extension_distanceSupported;
            mediaGroupItem.GroupInformation.SetCount = mediagroup.GroupInformation.Set_count;
            mediaGroupItem.GroupInformation.SetCountSupported = mediagroup.GroupInformation.Set_countSupported;
            // The two color profiles have no Supported flag and are copied directly.
            mediaGroupItem.GroupInformation.MediaFrontColorProfile = mediagroup.GroupInformation.Media_front_color_profile;
            mediaGroupItem.GroupInformation.MediaBackColorProfile = mediagroup.GroupInformation.Media_back_color_profile;
            mediaGroupItem.GroupInformation.Thickness = mediagroup.GroupInformation.Thickness;
            mediaGroupItem.GroupInformation.ThicknessSupported = mediagroup.GroupInformation.ThicknessSupported;
            mediaGroupItem.GroupInformation.InTray = mediagroup.GroupInformation.In_tray.ToString();
            mediaGroupItem.GroupInformation.InTraySupported = mediagroup.GroupInformation.In_traySupported;
            mediaGroupItem.GroupInformation.UsBasicSize = mediagroup.GroupInformation.Us_basic_size.ToString();
            mediaGroupItem.GroupInformation.UsBasicSizeSupported = mediagroup.GroupInformation.Us_basic_sizeSupported;
            mediaGroupItem.GroupInformation.ImageableSides = mediagroup.GroupInformation.Imageable_sides.ToString();
            mediaGroupItem.GroupInformation.ImageableSidesSupported = mediagroup.GroupInformation.Imageable_sidesSupported;
            mediaGroupItem.GroupInformation.Grade = mediagroup.GroupInformation.Grade.ToString();
            mediaGroupItem.GroupInformation.GradeSupported = mediagroup.GroupInformation.GradeSupported;
            mediaGroupItem.GroupInformation.Opacity = mediagroup.GroupInformation.Opacity.ToString();
            mediaGroupItem.GroupInformation.OpacitySupported = mediagroup.GroupInformation.OpacitySupported;
            mediaGroupItem.GroupInformation.OpacityLevel = mediagroup.GroupInformation.Opacity_level.ToString();
            mediaGroupItem.GroupInformation.OpacityLevelSupported = mediagroup.GroupInformation.Opacity_levelSupported;
            // The CIE tint and both gloss values are copied directly, while the three CIE Lab
            // components below go through ToString.
            mediaGroupItem.GroupInformation.CieTint = mediagroup.GroupInformation.Cie_tint;
            mediaGroupItem.GroupInformation.CieTintSupported = mediagroup.GroupInformation.Cie_tintSupported;
            mediaGroupItem.GroupInformation.FrontGlossValue = mediagroup.GroupInformation.Front_gloss_value;
            mediaGroupItem.GroupInformation.FrontGlossValueSupported = mediagroup.GroupInformation.Front_gloss_valueSupported;
            mediaGroupItem.GroupInformation.BackGlossValue = mediagroup.GroupInformation.Back_gloss_value;
            mediaGroupItem.GroupInformation.BackGlossValueSupported = mediagroup.GroupInformation.Back_gloss_valueSupported;
            mediaGroupItem.GroupInformation.CieLabColorL = mediagroup.GroupInformation.Cie_lab_color_l.ToString();
            mediaGroupItem.GroupInformation.CieLabColorLSupported = mediagroup.GroupInformation.Cie_lab_color_lSupported;
            mediaGroupItem.GroupInformation.CieLabColorA = mediagroup.GroupInformation.Cie_lab_color_a.ToString();
            mediaGroupItem.GroupInformation.CieLabColorASupported = mediagroup.GroupInformation.Cie_lab_color_aSupported;
            mediaGroupItem.GroupInformation.CieLabColorB = mediagroup.GroupInformation.Cie_lab_color_b.ToString();
            mediaGroupItem.GroupInformation.CieLabColorBSupported = mediagroup.GroupInformation.Cie_lab_color_bSupported;
            mediaGroupItem.GroupInformation.MediaUnit = mediagroup.GroupInformation.Media_unit.ToString();
            mediaGroupItem.GroupInformation.MediaUnitSupported = mediagroup.GroupInformation.Media_unitSupported;
            // Xjmf_attribute has no Supported flag and ends the group information block.
            mediaGroupItem.GroupInformation.XjmfAttribute = mediagroup.GroupInformation.Xjmf_attribute;            

            // Size profile copy: Size_list becomes the profile's Name, and, unlike the group
            // information block, the three dimension Supported flags are also converted with
            // ToString.
            mediaGroupItem.SizeProfileSettings.Name = mediagroup.SizeProfileAttribute.Size_list;
            mediaGroupItem.SizeProfileSettings.DimensionUnit = mediagroup.SizeProfileAttribute.Dimension_unit.ToString();
            mediaGroupItem.SizeProfileSettings.DimensionUnitSupported = mediagroup.SizeProfileAttribute.Dimension_unitSupported.ToString();
            mediaGroupItem.SizeProfileSettings.DimensionX = mediagroup.SizeProfileAttribute.Dimension_x.ToString();
            mediaGroupItem.SizeProfileSettings.DimensionXSupported = mediagroup.SizeProfileAttribute.Dimension_xSupported.ToString();
            mediaGroupItem.SizeProfileSettings.DimensionY = mediagroup.SizeProfileAttribute.Dimension_y.ToString();
            mediaGroupItem.SizeProfileSettings.DimensionYSupported = mediagroup.SizeProfileAttribute.Dimension_ySupported.ToString();

            // Media attribute copy; the paper size flag is named Specified on both sides rather
            // than Supported.
            mediaGroupItem.SizeProfileSettings.MediaAttribute.Name = mediagroup.MediaAttribute.Name;
            mediaGroupItem.SizeProfileSettings.MediaAttribute.PaperSize = mediagroup.MediaAttribute.Paper_size.ToString();
            mediaGroupItem.SizeProfileSettings.MediaAttribute.PaperSizeSpecified = mediagroup.MediaAttribute.Paper_sizeSpecified;
            mediaGroupItem.SizeProfileSettings.MediaAttribute.ProductId = mediagroup.MediaAttribute.Product_id;
            mediaGroupItem.SizeProfileSettings.MediaAttribute.FeedDirection = mediagroup.MediaAttribute.Feed_direction.ToString();
            mediaGroupItem.SizeProfileSettings.MediaAttribute.FeedDirectionSupported = mediagroup.MediaAttribute.Feed_directionSupported;
            mediaGroupItem.SizeProfileSettings.MediaAttribute.GrainDirection = mediagroup.MediaAttribute.Grain_direction.ToString();
            mediaGroupItem.SizeProfileSettings.MediaAttribute.GrainDirectionSupported = mediagroup.MediaAttribute.Grain_directionSupported;


            // Engine attribute copy, again as value and Supported flag pairs; ToString is used
            // only for the four zoom values, the two margin values, toner limit mode, emboss depth
            // and paper inversion match.
            mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontAdjust1 = mediagroup.EngineAttribute.Front_adjust_1;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontAdjust1Supported = mediagroup.EngineAttribute.Front_adjust_1Supported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontAdjust2 = mediagroup.EngineAttribute.Front_adjust_2;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontAdjust2Supported = mediagroup.EngineAttribute.Front_adjust_2Supported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.LeftAdjust1 = mediagroup.EngineAttribute.Left_adjust_1;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.LeftAdjust1Supported = mediagroup.EngineAttribute.Left_adjust_1Supported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.LeftAdjust2 = mediagroup.EngineAttribute.Left_adjust_2;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.LeftAdjust2Supported = mediagroup.EngineAttribute.Left_adjust_2Supported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom1X = mediagroup.EngineAttribute.Zoom_1_x.ToString();
            mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom1XSupported = mediagroup.EngineAttribute.Zoom_1_xSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom1Y = mediagroup.EngineAttribute.Zoom_1_y.ToString();
            mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom1YSupported = mediagroup.EngineAttribute.Zoom_1_ySupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom2X = mediagroup.EngineAttribute.Zoom_2_x.ToString();
            mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom2XSupported = mediagroup.EngineAttribute.Zoom_2_xSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom2Y = mediagroup.EngineAttribute.Zoom_2_y.ToString();
            mediaGroupItem.SizeProfileSettings.EngineAttribute.Zoom2YSupported = mediagroup.EngineAttribute.Zoom_2_ySupported;
            // Curl_correct_fu feeds CurlCorrect, while Curl_correct_fd feeds CurlCorrectFd.
            mediaGroupItem.SizeProfileSettings.EngineAttribute.CurlCorrect = mediagroup.EngineAttribute.Curl_correct_fu;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.CurlCorrectSupported = mediagroup.EngineAttribute.Curl_correct_fuSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.CurlCorrectFd = mediagroup.EngineAttribute.Curl_correct_fd;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.CurlCorrectFdSupported = mediagroup.EngineAttribute.Curl_correct_fdSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.AirVolume = mediagroup.EngineAttribute.Air_volume;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.AirVolumeSupported = mediagroup.EngineAttribute.Air_volumeSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.GlossAdjust = mediagroup.EngineAttribute.Gloss_adjust;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.GlossAdjustSupported = mediagroup.EngineAttribute.Gloss_adjustSupported;
            // Source names spelled margine map to Margin targets; the front flag goes to
            // FrontMarginSupported and the back flag to BackMarginAdjustSupported.
            mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontMarginAdjust = mediagroup.EngineAttribute.Front_margine_adjust.ToString();
            mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontMarginSupported = mediagroup.EngineAttribute.Front_margine_adjustSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.BackMarginAdjust = mediagroup.EngineAttribute.Back_margine_adjust.ToString();
            mediaGroupItem.SizeProfileSettings.EngineAttribute.BackMarginAdjustSupported = mediagroup.EngineAttribute.Back_margine_adjustSupported;
            // Wrinkle_corrent_1 and Wrinkle_corrent_2 map to WrinkleCorrect1 and WrinkleCorrect2.
            mediaGroupItem.SizeProfileSettings.EngineAttribute.WrinkleCorrect1 = mediagroup.EngineAttribute.Wrinkle_corrent_1;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.WrinkleCorrect1Supported = mediagroup.EngineAttribute.Wrinkle_corrent_1Supported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.WrinkleCorrect2 = mediagroup.EngineAttribute.Wrinkle_corrent_2;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.WrinkleCorrect2Supported = mediagroup.EngineAttribute.Wrinkle_corrent_2Supported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.TransVoltage1 = mediagroup.EngineAttribute.Trans_voltage_1;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.TransVoltage1Supported = mediagroup.EngineAttribute.Trans_voltage_1Supported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.TransVoltage2 = mediagroup.EngineAttribute.Trans_voltage_2;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.TransVoltage2Supported = mediagroup.EngineAttribute.Trans_voltage_2Supported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.TonerLimitMode = mediagroup.EngineAttribute.Toner_limit_mode.ToString();
            mediaGroupItem.SizeProfileSettings.EngineAttribute.TonerLimitModeSupported = mediagroup.EngineAttribute.Toner_limit_modeSupported;
            // Emboss_depth and its flag are stored under TransferPressure2, and Loop_adjust just
            // below goes under SkewCorrectAmount.
            mediaGroupItem.SizeProfileSettings.EngineAttribute.TransferPressure2 = mediagroup.EngineAttribute.Emboss_depth.ToString();
            mediaGroupItem.SizeProfileSettings.EngineAttribute.TransferPressure2Supported = mediagroup.EngineAttribute.Emboss_depthSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.SkewCorrectAmount = mediagroup.EngineAttribute.Loop_adjust;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.SkewCorrectAmountSupported = mediagroup.EngineAttribute.Loop_adjustSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.HotAirAssistFan = mediagroup.EngineAttribute.Hotair_assist_fan;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.HotAirAssistFanSupported = mediagroup.EngineAttribute.Hotair_assist_fanSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.PaperInversionMatch = mediagroup.EngineAttribute.Paper_inversion_match.ToString();
            mediaGroupItem.SizeProfileSettings.EngineAttribute.PaperInversionMatchSupported = mediagroup.EngineAttribute.Paper_inversion_matchSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.NegativePressureIntermediate = mediagroup.EngineAttribute.Negative_pressure_intermediate;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.NegativePressureIntermediateSupported = mediagroup.EngineAttribute.Negative_pressure_intermediateSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.HeadDistance = mediagroup.EngineAttribute.Head_distance;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.HeadDistanceSupported = mediagroup.EngineAttribute.Head_distanceSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.DecalDuplex = mediagroup.EngineAttribute.Decal_duplex;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.DecalDuplexSupported = mediagroup.EngineAttribute.Decal_duplexSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.DecalSimplexFacedown = mediagroup.EngineAttribute.Decal_simplex_facedown;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.DecalSimplexFacedownSupported = mediagroup.EngineAttribute.Decal_simplex_facedownSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontColCorrect = mediagroup.EngineAttribute.Front_col_correct;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.FrontColCorrectSupported = mediagroup.EngineAttribute.Front_col_correctSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.RearColCorrect = mediagroup.EngineAttribute.Rear_col_correct;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.RearColCorrectSupported = mediagroup.EngineAttribute.Rear_col_correctSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.DeckAdjust = mediagroup.EngineAttribute.Deck_adjust;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.DeckAdjustSupported = mediagroup.EngineAttribute.Deck_adjustSupported;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.NegativePressurePrint = mediagroup.EngineAttribute.Negative_pressure_print;
            mediaGroupItem.SizeProfileSettings.EngineAttribute.NegativePressurePrintSupported = mediagroup.EngineAttribute.Negative_pressure_printSupported;

            // The item is added only after all of its fields are set.
            mediaGroupItems.Add(mediaGroupItem);
        }

        // Example: three device groups give a list of three items, while zero give null. This is
        // why Execute calls the method only for a non-empty list.
        if (mediaGroupItems.Count>0)
        {
            return mediaGroupItems;
        }
        return null;
    }

    #endregion Methods
}
