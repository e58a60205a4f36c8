/*
 * Connects a device's media catalog to in-memory profile objects and local files, talking to the
 * device through a SOAP DeviceControlService. Each device operation calls Login inside a try and
 * Logout in a finally block, so the session token sits on the service only for the length of one
 * call. Reads open an enumeration on the device, poll it until a result code ends the loop,
 * convert the wire entries into MediaGroupObj or SizeProfileObj values, and destroy the
 * enumeration. Imports run paired converters the other way and send the whole batch in one
 * request. ICC color profiles travel through fixed files in the system temp folder, and saving or
 * loading profile lists is handed to DocumentController.
 */
using System;
using DocumentController = VELRITIX.AccessDevice.MediaCatalog.DocumentController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.MediaCatalog.ModelHandling;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.MessageBroker;
using VELRITIX.AccessDevice.DeviceController.DeviceInfoMgt;
using Microsoft.Extensions.Logging;
using IDeviceController = VELRITIX.AccessDevice.DeviceController.IDeviceController;
using VELRITIX.AccessDevice.MediaCatalog.Abstract;
using System.Collections.Generic;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController;
using ModelHandler = VELRITIX.AccessDevice.MediaCatalog.ModelHandling.ModelHandler;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.RESULT_CODE_TYPE;

namespace VELRITIX.AccessDevice.MediaCatalog
{
    /// <summary>
    /// Holds one device session's state: the SOAP service created by InitializeDevice, the login
    /// and device controllers chosen by model name, the last deserialized profile lists and the ICC
    /// exchange failure flag.
    /// </summary>
    public class MediaCatalogController : IMediaCatalogController
    {


        /// <summary>
        /// Resolved from the IoC container on first use and shared by all instances, including the
        /// static GetController and Check methods.
        /// </summary>
        private readonly static Lazy<ILogger<MediaCatalogController>> _logger =
                    IoC.Instance().GetLazy<ILogger<MediaCatalogController>>();


        /// <summary>
        /// Created only by InitializeDevice; Login, Logout and every SOAP call read it, and its
        /// UserToken property carries the session token from Login to Logout.
        /// </summary>
        private DeviceControlService service;
        /// <summary>
        /// Taken from adaptorParams; InitializeDevice reads its Uri and SoapTimeout.
        /// </summary>
        private readonly SoapParams soapParams;
        private USERTOKEN_ENTRY userToken;
        private readonly AdaptorParams adaptorParams;
        private string modelName;
        /// <summary>
        /// Chosen by model name in both constructors; the ICC support checks fetch their own
        /// controllers through DeviceController.GetController instead.
        /// </summary>
        private readonly IDeviceController deviceController;
        /// <summary>
        /// Set by Cancel.
        /// </summary>
        private bool IsCancel;
        /// <summary>
        /// Set by ImportICCProfileData when its outer try catches an exception, reset at the start
        /// of each import, and reported by CheckLoginAuth.
        /// </summary>
        private bool exhange_failure;

        /// <summary>
        /// Last temp path built by AreTempFilesExisting or DeleteTempFiles from the three fixed
        /// names in tempPathName; each loop pass overwrites it, so it holds only the most recent
        /// path checked.
        /// </summary>
        string tempPath;
        #region Temporary Path Name
        /// <summary>
        /// temporary path name of information file.
        /// </summary>
        private readonly string[] tempPathName = new string[] { "IEP_MED_S1", "IEP_MED_S2", "IEP_MED_S3" };
        #endregion
        /// <summary>
        /// Obtained per model name and adaptor parameters; Login and Logout go through it, while
        /// the token it hands back is stored on service.
        /// </summary>
        private readonly ILoginController loginController;
        private List<SizeProfileObj> _sizeProfileList;
        /// <summary>
        /// Set only by the model-name constructor from the model handler; GetMediaCatalog returns
        /// it, and it stays null for instances built by the other constructor.
        /// </summary>
        private MediaCatalogModel mediaCatalogModel;
        /// <summary>
        /// Filled by DeserializeMediaProfiles through DocumentController's out parameter; null
        /// until that has run.
        /// </summary>
        private List<MediaGroupObj> _mediaGroupDeserialzizedList;
        /// <summary>
        /// Filled by DeserializeSizeProfiles the same way; null until that has run.
        /// </summary>
        private List<SizeProfileObj> _sizeGroupDeserialzizedList;

        /// <summary>
        /// Constructor
        /// </summary>
        public MediaCatalogController(String modelName, AdaptorParams adaptorParams)
        {
            
            // This constructor never calls InitializeDevice, so service stays null and Login,
            // which every device operation calls first, throws
            // DeviceControllerAuthenticationException on such an instance.
            this.adaptorParams = adaptorParams;
            this.soapParams = adaptorParams.AdaptorSoapParams;
            this.modelName = modelName;
            this.loginController = DeviceController.LoginController.LoginController.GetLoginController(adaptorParams,modelName,string.Empty);
            this.deviceController = DeviceController.DeviceController.GetController(this.modelName, adaptorParams);
            this.soapParams = adaptorParams.AdaptorSoapParams;
            _logger.Value.LogDebug("MediaCatalogController(): Started");
            // The catalog model is looked up once here by model name and cached for
            // GetMediaCatalog.
            mediaCatalogModel = ModelHandler.GetModelHandler().GetMediaCatalogModelGroupHandler().GetMediaCatalogModel(modelName);
        }


        /// <summary>
        /// Builds a controller ready for device work; GetController reaches the device only through
        /// this constructor.
        /// </summary>
        public MediaCatalogController(System.Collections.Hashtable parameters, string realModelName, string[] credentials,AdaptorParams adaptorParams)
        {
            
            _logger.Value.LogDebug("MediaCatalogController(): Started");
            this.adaptorParams = adaptorParams; 
            this.soapParams = adaptorParams.AdaptorSoapParams;
            this.modelName = realModelName;
            this.loginController = DeviceController.LoginController.LoginController.GetLoginController(adaptorParams,realModelName,string.Empty);
            this.deviceController = DeviceController.DeviceController.GetController(this.modelName, adaptorParams);
            
            // InitializeDevice must run before Login, because Login throws as long as service is
            // null.
            InitializeDevice();
            // Logging in here makes construction fail at once with the authentication, timeout or
            // connection exception Login throws; each later operation logs in again and its
            // finally Logout clears the token.
            Login();           
            _logger.Value.LogDebug("MediaCatalogController(): Finished");
        }

        /// <summary>
        /// Checks the arguments before any connection is made, then builds a connected instance
        /// through the four-argument constructor, which logs in.
        /// </summary>
        static public IMediaCatalogController GetController(DeviceController.Core.Adaptors.Snmp.SnmpParams snmpParams, String realModelName, String[] credentials, AdaptorParams adaptorParamss)
        {
            
            if (snmpParams == null)
            {
                throw new ArgumentNullException("snmpParams");
            }

            // A null or empty model name is rejected; a name made only of spaces passes this
            // check.
            if (realModelName == null || realModelName.Equals(String.Empty))
            {
                throw new DeviceControllerException("Cannot get Model");
            }

            // credentials must hold exactly two elements; null, one element or three elements all
            // fail with Illegal Credentials.
            if (credentials == null || credentials.Length != 2)
            {
                throw new DeviceControllerException("Illegal Credentials");
            }
            _logger.Value.LogInformation("MediaCatalogController.GetController(): modelName = {0}", realModelName);
            // The SNMP parameters are converted to a Hashtable for the constructor; the device
            // connection itself comes from adaptorParamss.
            return new MediaCatalogController(snmpParams.ToHashtable(), realModelName, credentials,adaptorParamss);
        }

		#region DeviceInfoMgt

        // ## Section: Media Profile ##

        /// <summary>
        /// Convert Object into size profile value format of IC Module
        /// </summary>
        private SizeProfileObj SizeProfileEntryToValue(SIZE_PROFILE_ENTRY profile_entry)
        {
            // Only the size name and the three dimension values are copied; the attribute's
            // Supported flags stay at their defaults, unlike MediaProfileSizeAttributeEntryToObj,
            // which copies each Specified flag.
            SizeProfileAttribute sizeAttribute = new SizeProfileAttribute();
            sizeAttribute.Size_list = profile_entry.size_attribute.size_name;
            sizeAttribute.Dimension_x = profile_entry.size_attribute.dimension_x;
            sizeAttribute.Dimension_y = profile_entry.size_attribute.dimension_y;
            sizeAttribute.Dimension_unit = profile_entry.size_attribute.dimension_unit;

            // The wire id string becomes SizeProfileId unchanged;
            // FilterOutFixedSizeProfilesFromUserSizeProfiles later parses it as an integer.
            SizeProfileObj profileValue = new SizeProfileObj() { SizeProfileId = profile_entry.id, SizeProfileAttribute = sizeAttribute };
            return profileValue;
        }
        /// <summary>
        /// Convert Object into media profile value format of IC Module
        /// </summary>
        private MediaGroupObj MediaProfileEntryToValue(MEDIA_PROFILE_ENTRY profile_entry)
        {

            // Each nested part of the entry goes through its own converter; a null part such as
            // group_information makes that converter throw NullReferenceException, which
            // GetMediaGroupList turns into UNEXPECTED_RESPONSE.
            MediaGroupObj retMediaGroupObj = new MediaGroupObj
            {
                MediaGroupId = profile_entry.id,
                MediaXjmf = profile_entry.xjmf_attribute
            };
            SizeProfileAttribute sizeAttribute = MediaProfileSizeAttributeEntryToObj(profile_entry.size_attribute);
            retMediaGroupObj.SizeProfileAttribute = sizeAttribute;
            GroupInformation groupInfo = MediaProfileGroupEntryToObj(profile_entry.group_information);
            retMediaGroupObj.GroupInformation = groupInfo;
            MediaAttribute mediaAttribute = MediaAttributeEntryToObj(profile_entry.media_attribute);
            retMediaGroupObj.MediaAttribute = mediaAttribute;
            EngineAttribute engineAttribulte = EngineAttributeEntryToObj(profile_entry.engine_attribute);
            retMediaGroupObj.EngineAttribute = engineAttribulte;
            return retMediaGroupObj;
        }

        /// <summary>
        /// Every field follows one pattern: the wire entry's Specified flag becomes the object's
        /// Supported flag, and the value is copied only when that flag is true, so an unspecified
        /// field keeps EngineAttribute's default value. EngineAttributeObjToEngineEntry reverses
        /// the pattern, so a field read as unspecified is left out again on import.
        /// </summary>
        public EngineAttribute EngineAttributeEntryToObj(MEDIA_PROFILE_ENGINE_ATTRIBUTE_ENTRY engineAttributeEntry)
        {
            EngineAttribute engineAttribute = new EngineAttribute();

            // For example, when front_adjust_1Specified is false, Front_adjust_1Supported becomes
            // false and front_adjust_1 is never read, whatever value the entry holds.
            engineAttribute.Front_adjust_1Supported = engineAttributeEntry.front_adjust_1Specified;
            if (engineAttribute.Front_adjust_1Supported)
            {
                engineAttribute.Front_adjust_1 = engineAttributeEntry.front_adjust_1;
            }

            engineAttribute.Front_adjust_2Supported = engineAttributeEntry.front_adjust_2Specified;
            if (engineAttribute.Front_adjust_2Supported)
            {
                engineAttribute.Front_adjust_2 = engineAttributeEntry.front_adjust_2;
            }

            engineAttribute.Left_adjust_1Supported = engineAttributeEntry.left_adjust_1Specified;
            if (engineAttribute.Left_adjust_1Supported)
            {
                engineAttribute.Left_adjust_1 = engineAttributeEntry.left_adjust_1;
            }

            engineAttribute.Left_adjust_2Supported = engineAttributeEntry.left_adjust_2Specified;
            if (engineAttribute.Left_adjust_2Supported)
            {
                engineAttribute.Left_adjust_2 = engineAttributeEntry.left_adjust_2;
            }

            engineAttribute.Curl_correct_fuSupported = engineAttributeEntry.curl_correct_fuSpecified;
            if (engineAttribute.Curl_correct_fuSupported)
            {
                engineAttribute.Curl_correct_fu = engineAttributeEntry.curl_correct_fu;
            }

            engineAttribute.Curl_correct_fdSupported = engineAttributeEntry.curl_correct_fdSpecified;
            if (engineAttribute.Curl_correct_fdSupported)
            {
                engineAttribute.Curl_correct_fd = engineAttributeEntry.curl_correct_fd;
            }

            engineAttribute.Air_volumeSupported = engineAttributeEntry.air_volumeSpecified;
            if (engineAttribute.Air_volumeSupported)
            {
                engineAttribute.Air_volume = engineAttributeEntry.air_volume;
            }

            engineAttribute.Gloss_adjustSupported = engineAttributeEntry.gloss_adjustSpecified;
            if (engineAttribute.Gloss_adjustSupported)
            {
                engineAttribute.Gloss_adjust = engineAttributeEntry.gloss_adjust;
            }

            engineAttribute.Front_margine_adjustSupported = engineAttributeEntry.front_margine_adjustSpecified;
            if (engineAttribute.Front_margine_adjustSupported)
            {
                engineAttribute.Front_margine_adjust = engineAttributeEntry.front_margine_adjust;
            }

            engineAttribute.Back_margine_adjustSupported = engineAttributeEntry.back_margine_adjustSpecified;
            if (engineAttribute.Back_margine_adjustSupported)
            {
                engineAttribute.Back_margine_adjust = engineAttributeEntry.back_margine_adjust;
            }

            engineAttribute.Wrinkle_corrent_1Supported = engineAttributeEntry.wrinkle_corrent_1Specified;
            if (engineAttribute.Wrinkle_corrent_1Supported)
            {
                engineAttribute.Wrinkle_corrent_1 = engineAttributeEntry.wrinkle_corrent_1;
            }

            engineAttribute.Wrinkle_corrent_2Supported = engineAttributeEntry.wrinkle_corrent_2Specified;
            if (engineAttribute.Wrinkle_corrent_2Supported)
            {
                engineAttribute.Wrinkle_corrent_2 = engineAttributeEntry.wrinkle_corrent_2;
            }

            engineAttribute.Trans_voltage_1Supported = engineAttributeEntry.trans_voltage_1Specified;
            if (engineAttribute.Trans_voltage_1Supported)
            {
                engineAttribute.Trans_voltage_1 = engineAttributeEntry.trans_voltage_1;
            }

            engineAttribute.Trans_voltage_2Supported = engineAttributeEntry.trans_voltage_2Specified;
            if (engineAttribute.Trans_voltage_2Supported)
            {
                engineAttribute.Trans_voltage_2 = engineAttributeEntry.trans_voltage_2;
            }

            engineAttribute.Toner_limit_modeSupported = engineAttributeEntry.toner_limit_modeSpecified;
            if (engineAttribute.Toner_limit_modeSupported)
            {
                engineAttribute.Toner_limit_mode = engineAttributeEntry.toner_limit_mode;
            }

            engineAttribute.Emboss_depthSupported = engineAttributeEntry.emboss_depthSpecified;
            if (engineAttribute.Emboss_depthSupported)
            {
                engineAttribute.Emboss_depth = engineAttributeEntry.emboss_depth;
            }

            engineAttribute.Loop_adjustSupported = engineAttributeEntry.loop_adjustSpecified;
            if (engineAttribute.Loop_adjustSupported)
            {
                engineAttribute.Loop_adjust = engineAttributeEntry.loop_adjust;
            }

            engineAttribute.Zoom_1_xSupported = engineAttributeEntry.zoom_1_xSpecified;
            if (engineAttribute.Zoom_1_xSupported)
            {
                engineAttribute.Zoom_1_x = engineAttributeEntry.zoom_1_x;
            }

            engineAttribute.Zoom_1_ySupported = engineAttributeEntry.zoom_1_ySpecified;
            if (engineAttribute.Zoom_1_ySupported)
            {
                engineAttribute.Zoom_1_y = engineAttributeEntry.zoom_1_y;
            }

            engineAttribute.Zoom_2_xSupported = engineAttributeEntry.zoom_2_xSpecified;
            if (engineAttribute.Zoom_2_xSupported)
            {
                engineAttribute.Zoom_2_x = engineAttributeEntry.zoom_2_x;
            }

            engineAttribute.Zoom_2_ySupported = engineAttributeEntry.zoom_2_ySpecified;
            if (engineAttribute.Zoom_2_ySupported)
            {
                engineAttribute.Zoom_2_y = engineAttributeEntry.zoom_2_y;
            }

            engineAttribute.Head_distanceSupported = engineAttributeEntry.head_distanceSpecified;
            if (engineAttribute.Head_distanceSupported)
            {
                engineAttribute.Head_distance = engineAttributeEntry.head_distance;
            }

            engineAttribute.Decal_duplexSupported = engineAttributeEntry.decal_duplexSpecified;
            if (engineAttribute.Decal_duplexSupported)
            {
                engineAttribute.Decal_duplex = engineAttributeEntry.decal_duplex;
            }

            engineAttribute.Decal_simplex_facedownSupported = engineAttributeEntry.decal_simplex_facedownSpecified;
            if (engineAttribute.Decal_simplex_facedownSupported)
            {
                engineAttribute.Decal_simplex_facedown = engineAttributeEntry.decal_simplex_facedown;
            }

            engineAttribute.Front_col_correctSupported = engineAttributeEntry.front_col_correctSpecified;
            if (engineAttribute.Front_col_correctSupported)
            {
                engineAttribute.Front_col_correct = engineAttributeEntry.front_col_correct;
            }

            engineAttribute.Rear_col_correctSupported = engineAttributeEntry.rear_col_correctSpecified;
            if (engineAttribute.Rear_col_correctSupported)
            {
                engineAttribute.Rear_col_correct = engineAttributeEntry.rear_col_correct;
            }

            engineAttribute.Deck_adjustSupported = engineAttributeEntry.deck_adjustSpecified;
            if (engineAttribute.Deck_adjustSupported)
            {
                engineAttribute.Deck_adjust = engineAttributeEntry.deck_adjust;
            }

            engineAttribute.Negative_pressure_printSupported = engineAttributeEntry.negative_pressure_printSpecified;
            if (engineAttribute.Negative_pressure_printSupported)
            {
                engineAttribute.Negative_pressure_print = engineAttributeEntry.negative_pressure_print;
            }

            engineAttribute.Negative_pressure_intermediateSupported = engineAttributeEntry.negative_pressure_intermediateSpecified;
            if (engineAttribute.Negative_pressure_intermediateSupported)
            {
                engineAttribute.Negative_pressure_intermediate = engineAttributeEntry.negative_pressure_intermediate;
            }

            engineAttribute.Hotair_assist_fanSupported = engineAttributeEntry.hotair_assist_fanSpecified;
            if (engineAttribute.Hotair_assist_fanSupported)
            {
                engineAttribute.Hotair_assist_fan = engineAttributeEntry.hotair_assist_fan;
            }

            engineAttribute.Paper_inversion_matchSupported = engineAttributeEntry.paper_inversion_matchSpecified;
            if (engineAttribute.Paper_inversion_matchSupported)
            {
                engineAttribute.Paper_inversion_match = engineAttributeEntry.paper_inversion_match;
            }

            return engineAttribute;
        }

        /// <summary>
        /// Unlike the other entry-to-object converters, copies every value and flag
        /// unconditionally, so a dimension whose Specified flag is false still carries whatever
        /// value the entry held.
        /// </summary>
        public SizeProfileAttribute MediaProfileSizeAttributeEntryToObj(MEDIA_PROFILE_SIZE_ATTRIBUTE_ENTRY sizeAttributeEntry)
        {
            SizeProfileAttribute sizeAttribute = new SizeProfileAttribute
            {
                Size_list = sizeAttributeEntry.size_name,
                Dimension_unit = sizeAttributeEntry.dimension_unit,
                Dimension_unitSupported = sizeAttributeEntry.dimension_unitSpecified,
                Dimension_x = sizeAttributeEntry.dimension_x,
                Dimension_xSupported = sizeAttributeEntry.dimension_xSpecified,
                Dimension_y = sizeAttributeEntry.dimension_y,
                Dimension_ySupported = sizeAttributeEntry.dimension_ySpecified
            };
            return sizeAttribute;
        }

        /// <summary>
        /// The id is copied without looking at idSpecified, and groupEntry.attribute must be
        /// non-null for all the attribute reads that follow.
        /// </summary>
        public GroupInformation MediaProfileGroupEntryToObj(MEDIA_PROFILE_GROUP_ENTRY groupEntry)
        {
            GroupInformation groupInformation = new GroupInformation();

            groupInformation.Id = groupEntry.id;
            // Free-text fields pass through ConvertToNotNullString, so a missing XML element
            // becomes an empty string rather than null.
            groupInformation.Xjmf_attribute = ConvertToNotNullString(groupEntry.xjmf_attribute);
            groupInformation.Name = ConvertToNotNullString(groupEntry.attribute.name);
            groupInformation.Description = ConvertToNotNullString(groupEntry.attribute.description);

            // The Supported/Specified pattern of EngineAttributeEntryToObj repeats for each
            // optional attribute below; these blocks must stay in step with
            // GroupInfoObjToGroupEntry for a read-then-import round trip to keep every value.
            groupInformation.WeightSupported = groupEntry.attribute.weightSpecified;
            if (groupInformation.WeightSupported)
            {
                groupInformation.Weight = groupEntry.attribute.weight;
            }

            groupInformation.Color_nameSupported = groupEntry.attribute.color_nameSpecified;
            if (groupInformation.Color_nameSupported)
            {
                groupInformation.Color_name = groupEntry.attribute.color_name;
            }

            // custom_color_name is copied without null normalization and has no Specified flag, so
            // it may remain null.
            groupInformation.Custom_color_name = groupEntry.attribute.custom_color_name;

            groupInformation.Tab_collation_orderSupported = groupEntry.attribute.tab_collation_orderSpecified;
            if (groupInformation.Tab_collation_orderSupported)
            {
                groupInformation.Tab_collation_order = groupEntry.attribute.tab_collation_order;
            }

            groupInformation.Tab_widthSupported = groupEntry.attribute.tab_widthSpecified;
            if (groupInformation.Tab_widthSupported)
            {
                groupInformation.Tab_width = groupEntry.attribute.tab_width;
            }

            groupInformation.Tab_edgeSupported = groupEntry.attribute.tab_edgeSpecified;
            if (groupInformation.Tab_edgeSupported)
            {
                groupInformation.Tab_edge = groupEntry.attribute.tab_edge;
            }

            groupInformation.Tab_extension_distanceSupported = groupEntry.attribute.tab_extension_distanceSpecified;
            if (groupInformation.Tab_extension_distanceSupported)
            {
                groupInformation.Tab_extension_distance = groupEntry.attribute.tab_extension_distance;
            }

            groupInformation.Tab_offsetSupported = groupEntry.attribute.tab_offsetSpecified;
            if (groupInformation.Tab_offsetSupported)
            {
                groupInformation.Tab_offset = groupEntry.attribute.tab_offset;
            }

            groupInformation.Tab_per_bankSupported = groupEntry.attribute.tab_per_bankSpecified;
            if (groupInformation.Tab_per_bankSupported)
            {
                groupInformation.Tab_per_bank = groupEntry.attribute.tab_per_bank;
            }

            groupInformation.TextureSupported = groupEntry.attribute.textureSpecified;
            if (groupInformation.TextureSupported)
            {
                groupInformation.Texture = groupEntry.attribute.texture;
            }

            groupInformation.BrightnessSupported = groupEntry.attribute.brightnessSpecified;
            if (groupInformation.BrightnessSupported)
            {
                groupInformation.Brightness = groupEntry.attribute.brightness;
            }

            groupInformation.Hole_typeSupported = groupEntry.attribute.hole_typeSpecified;
            if (groupInformation.Hole_typeSupported)
            {
                groupInformation.Hole_type = groupEntry.attribute.hole_type;
            }

            groupInformation.Paper_typeSupported = groupEntry.attribute.paper_typeSpecified;
            if (groupInformation.Paper_typeSupported)
            {
                groupInformation.Paper_type = groupEntry.attribute.paper_type;
            }

            groupInformation.Paper_type_detailSupported = groupEntry.attribute.paper_type_detailSpecified;
            if (groupInformation.Paper_type_detailSupported)
            {
                groupInformation.Paper_type_detail = groupEntry.attribute.paper_type_detail;
            }

            groupInformation.Printing_technologySupported = groupEntry.attribute.printing_technologySpecified;
            if (groupInformation.Printing_technologySupported)
            {
                groupInformation.Printing_technology = groupEntry.attribute.printing_technology;
            }

            groupInformation.Set_countSupported = groupEntry.attribute.set_countSpecified;
            if (groupInformation.Set_countSupported)
            {
                groupInformation.Set_count = groupEntry.attribute.set_count;
            }

            // Both color-profile names are normalized to empty strings, like the name and
            // description above.
            groupInformation.Media_front_color_profile = ConvertToNotNullString(groupEntry.attribute.media_front_color_profile);
            groupInformation.Media_back_color_profile = ConvertToNotNullString(groupEntry.attribute.media_back_color_profile);

            groupInformation.ThicknessSupported = groupEntry.attribute.thicknessSpecified;
            if (groupInformation.ThicknessSupported)
            {
                groupInformation.Thickness = groupEntry.attribute.thickness;
            }

            groupInformation.In_traySupported = groupEntry.attribute.in_traySpecified;
            if (groupInformation.In_traySupported)
            {
                groupInformation.In_tray = groupEntry.attribute.in_tray;
            }

            groupInformation.Us_basic_sizeSupported = groupEntry.attribute.us_basic_sizeSpecified;
            if (groupInformation.Us_basic_sizeSupported)
            {
                groupInformation.Us_basic_size = groupEntry.attribute.us_basic_size;
            }

            groupInformation.Imageable_sidesSupported = groupEntry.attribute.imageable_sidesSpecified;
            if (groupInformation.Imageable_sidesSupported)
            {
                groupInformation.Imageable_sides = groupEntry.attribute.imageable_sides;
            }

            groupInformation.GradeSupported = groupEntry.attribute.gradeSpecified;
            if (groupInformation.GradeSupported)
            {
                groupInformation.Grade = groupEntry.attribute.grade;
            }

            groupInformation.OpacitySupported = groupEntry.attribute.opacitySpecified;
            if (groupInformation.OpacitySupported)
            {
                groupInformation.Opacity = groupEntry.attribute.opacity;
            }

            groupInformation.Opacity_levelSupported = groupEntry.attribute.opacity_levelSpecified;
            if (groupInformation.Opacity_levelSupported)
            {
                groupInformation.Opacity_level = groupEntry.attribute.opacity_level;
            }

            groupInformation.Pre_printedSupported = groupEntry.attribute.pre_printedSpecified;
            if (groupInformation.Pre_printedSupported)
            {
                groupInformation.Pre_printed = groupEntry.attribute.pre_printed;
            }

            groupInformation.Recycled_contentSupported = groupEntry.attribute.recycled_contentSpecified;
            if (groupInformation.Recycled_contentSupported)
            {
                groupInformation.Recycled_content = groupEntry.attribute.recycled_content;
            }

            groupInformation.Front_coatingSupported = groupEntry.attribute.front_coatingSpecified;
            if (groupInformation.Front_coatingSupported)
            {
                groupInformation.Front_coating = groupEntry.attribute.front_coating;
            }

            groupInformation.Back_coatingSupported = groupEntry.attribute.back_coatingSpecified;
            if (groupInformation.Back_coatingSupported)
            {
                groupInformation.Back_coating = groupEntry.attribute.back_coating;
            }

            groupInformation.Cie_tintSupported = groupEntry.attribute.cie_tintSpecified;
            if (groupInformation.Cie_tintSupported)
            {
                groupInformation.Cie_tint = groupEntry.attribute.cie_tint;
            }

            groupInformation.Cie_whitenessSupported = groupEntry.attribute.cie_whitenessSpecified;
            if (groupInformation.Cie_whitenessSupported)
            {
                groupInformation.Cie_whiteness = groupEntry.attribute.cie_whiteness;
            }

            groupInformation.Front_gloss_valueSupported = groupEntry.attribute.front_gloss_valueSpecified;
            if (groupInformation.Front_gloss_valueSupported)
            {
                groupInformation.Front_gloss_value = groupEntry.attribute.front_gloss_value;
            }

            groupInformation.Back_gloss_valueSupported = groupEntry.attribute.back_gloss_valueSpecified;
            if (groupInformation.Back_gloss_valueSupported)
            {
                groupInformation.Back_gloss_value = groupEntry.attribute.back_gloss_value;
            }

            groupInformation.Cie_lab_color_lSupported = groupEntry.attribute.cie_lab_color_lSpecified;
            if (groupInformation.Cie_lab_color_lSupported)
            {
                groupInformation.Cie_lab_color_l = groupEntry.attribute.cie_lab_color_l;
            }

            groupInformation.Cie_lab_color_aSupported = groupEntry.attribute.cie_lab_color_aSpecified;
            if (groupInformation.Cie_lab_color_aSupported)
            {
                groupInformation.Cie_lab_color_a = groupEntry.attribute.cie_lab_color_a;
            }

            groupInformation.Cie_lab_color_bSupported = groupEntry.attribute.cie_lab_color_bSpecified;
            if (groupInformation.Cie_lab_color_bSupported)
            {
                groupInformation.Cie_lab_color_b = groupEntry.attribute.cie_lab_color_b;
            }

            groupInformation.Media_unitSupported = groupEntry.attribute.media_unitSpecified;
            if (groupInformation.Media_unitSupported)
            {
                groupInformation.Media_unit = groupEntry.attribute.media_unit;
            }

            return groupInformation;
        }

        /// <summary>
        /// Name and Product_id are copied without null normalization; paper size uses a
        /// Paper_sizeSpecified flag on the object side as well, which MediaAttributeObjToMediaEntry
        /// reads back.
        /// </summary>
        public MediaAttribute MediaAttributeEntryToObj(MEDIA_PROFILE_MEDIA_ATTRIBUTE_ENTRY mediaAttributeEntry)
        {
            MediaAttribute mediaAttribute = new MediaAttribute();

            mediaAttribute.Name = mediaAttributeEntry.name;

            mediaAttribute.Paper_sizeSpecified = mediaAttributeEntry.paper_sizeSpecified;
            if (mediaAttribute.Paper_sizeSpecified)
            {
                mediaAttribute.Paper_size = mediaAttributeEntry.paper_size;
            }
            
            mediaAttribute.Grain_directionSupported = mediaAttributeEntry.grain_directionSpecified;
            if (mediaAttribute.Grain_directionSupported)
            {
                mediaAttribute.Grain_direction = mediaAttributeEntry.grain_direction;
            }

            mediaAttribute.Product_id = mediaAttributeEntry.product_id;

            mediaAttribute.Feed_directionSupported = mediaAttributeEntry.feed_directionSpecified;
            if (mediaAttribute.Feed_directionSupported)
            {
                mediaAttribute.Feed_direction = mediaAttributeEntry.feed_direction;
            }

            return mediaAttribute;
        }


        /// <summary>
        /// Returns value unchanged unless it is null, in which case string.Empty is returned; empty
        /// and whitespace strings are kept as they are.
        /// </summary>
        public static string ConvertToNotNullString(string value)
        {
            return value != null ? value : string.Empty;
        }
        

        /// <summary>
        /// Always marks x, y and unit as specified, whatever the Supported flags on the attribute
        /// say, so every imported size profile sends all three dimension fields. Only
        /// size_attribute is filled; the caller sets id, idSpecified and state.
        /// </summary>
        public SIZE_PROFILE_ENTRY SizeProfileValueToSizeEntry(SizeProfileObj sizeProfileValue)
        {

            SIZE_PROFILE_ENTRY sizeProfileEntry = new SIZE_PROFILE_ENTRY();
            SIZE_PROFILE_SIZE_ATTRIBUTE_ENTRY sizeAttributeEntry = new SIZE_PROFILE_SIZE_ATTRIBUTE_ENTRY();
            // A null SizeProfileAttribute makes the next line throw NullReferenceException, which
            // ImportSizeProfile reports as UNEXPECTED_RESPONSE.
            SizeProfileAttribute sizeAttribute = sizeProfileValue.SizeProfileAttribute;
            sizeAttributeEntry.size_name = sizeAttribute.Size_list;
            sizeAttributeEntry.dimension_xSpecified = true;
            sizeAttributeEntry.dimension_x = sizeAttribute.Dimension_x;
            sizeAttributeEntry.dimension_ySpecified = true;
            sizeAttributeEntry.dimension_y = sizeAttribute.Dimension_y;
            sizeAttributeEntry.dimension_unit = sizeAttribute.Dimension_unit;
            sizeAttributeEntry.dimension_unitSpecified = true;
            sizeProfileEntry.size_attribute = sizeAttributeEntry;
            return sizeProfileEntry;
        }

        // <!-- Cancel -->
        /// <summary>Cancel the submission of Media Catalog</summary>
        /// <returns>void</returns>
        public void Cancel()
        {
            // Sets IsCancel and logs; the method returns at once and makes no device call.
            IsCancel = true;
            _logger.Value.LogDebug("MediaCatalogController.CancelSubmit(): Started");
        }


        /// <summary>
        /// Failures of the device logout are only logged, so the finally blocks that call this
        /// method never replace the operation's own exception with a logout error.
        /// </summary>
        private void Logout()
        {
            _logger.Value.LogDebug("MediaCatalogController.Logout(): Started");
            // An instance built without InitializeDevice has no service and therefore nothing to
            // log out.
            if (service == null)
            {
                return;
            }
            try
            {
                if (service.UserToken != null)
                {
                    loginController.Logout(service.UserToken);
                }
            }
            catch (Exception logoutExc)
            {
                _logger.Value.LogError("MediaCatalogController.Logout(): Exception caught:", logoutExc);
            }
            // The token is cleared even when the device logout failed, so the next Login always
            // stores a fresh token.
            service.UserToken = null; //remove user token ( until re-login )
            _logger.Value.LogDebug("MediaCatalogController.Logout(): Finished");

        }

        /// <summary>
        /// Keeps, in input order, only profiles whose id parses as an integer of 8000 or more; ids
        /// "7999", "8000" and "A1" give a list holding only the "8000" profile. A null, non-numeric
        /// or out-of-range id makes int.Parse throw; the exception is logged at debug level and
        /// only that profile is dropped, not the batch.
        /// </summary>
        private List<SizeProfileObj> FilterOutFixedSizeProfilesFromUserSizeProfiles(List<SizeProfileObj> listObjs)
        {
            List<SizeProfileObj> nonFixedSizeProfilesObj = new List<SizeProfileObj>();
            // A null listObjs throws here, outside the per-item try, and ImportSizeProfile reports
            // it as UNEXPECTED_RESPONSE.
            foreach (SizeProfileObj sizeProfile in listObjs)
            {
                try
                {
                    int sizeProfileId = int.Parse(sizeProfile.SizeProfileId);
                    if (sizeProfileId >= 8000)
                    {
                        nonFixedSizeProfilesObj.Add(sizeProfile);
                    }
                }
                catch (Exception error)
                {
                    _logger.Value.LogDebug("MediaCatalogController.GetValidSizeProfiles() error: " + error.StackTrace);
                }

            }
            return nonFixedSizeProfilesObj;
        }
        #region <!-- AddSizeProfile -->
        /// This operation adds the size profile in user space in MediaCatalogDB. This operation is allowed to Administrator.
        ///<exception cref="DeviceControllerException"> Condition for invalid parameters</exception>
        ///<exception cref="DeviceControllerAuthenticationException"> Condition for invalid authentication credentials</exception>
        public void ImportSizeProfile(List<SizeProfileObj> sizeProfileListObj)
        {
            _logger.Value.LogDebug("MediaCatalogController.AddSizeProfile(): Started");
            try
            {
                // Login runs inside the try, so its exceptions pass through the catch below and
                // the finally Logout runs either way.
                this.Login();
                add_size_profile_informationRequest request = new add_size_profile_informationRequest();
                //Filter out fixed profiles
                List<SizeProfileObj> nonFixedSizeProfilesObj = FilterOutFixedSizeProfilesFromUserSizeProfiles(sizeProfileListObj);
                // When filtering leaves nothing, no request is sent and the method returns
                // normally after Logout.
                if (nonFixedSizeProfilesObj.Count > 0)
                {
                    // The array is sized from the filtered count and profileListIndex walks it in
                    // the same order, so each slot is filled exactly once.
                    SIZE_PROFILE_ENTRY[] profileList = new SIZE_PROFILE_ENTRY[nonFixedSizeProfilesObj.Count];
                    int profileListIndex = 0;
                    foreach (SizeProfileObj sizeProfileValue in nonFixedSizeProfilesObj)
                    {
                        profileList[profileListIndex] = new SIZE_PROFILE_ENTRY();
                        // Every size profile is sent with state USER and an explicit id, whatever
                        // state it had when it was read.
                        profileList[profileListIndex].state = PROFILE_STATE_TYPE.USER;
                        profileList[profileListIndex].id = sizeProfileValue.SizeProfileId;
                        profileList[profileListIndex].idSpecified = true;
                        profileList[profileListIndex].size_attribute = new SIZE_PROFILE_SIZE_ATTRIBUTE_ENTRY();
                        profileList[profileListIndex].size_attribute = this.SizeProfileValueToSizeEntry(sizeProfileValue).size_attribute;
                        profileListIndex++;
                    }
                    request.profile_information = profileList;
                    add_size_profile_informationResponse response = service.add_size_profile_information(profileList);
                    // value_overflow_partial is accepted together with success, so a device that
                    // stored only part of the batch raises no error here.
                    if (response.result != RESULT_CODE_TYPE.success && response.result != RESULT_CODE_TYPE.value_overflow_partial)
                    {
                        _logger.Value.LogError("MediaCatalogController.ImportSizeProfile(): add_deviceResponse.result = {0}",
                                new object[] { response.result });
                        throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                    }
                }


            }
            catch (Exception e)
            {
                _logger.Value.LogError("MediaCatalog.AddSizeProfile(): Exception caught:", e);
                // DeviceControllerException instances, including the UNEXPECTED_RESPONSE thrown
                // just above, are rethrown; any other exception, such as a SOAP fault or
                // NullReferenceException, becomes a new DeviceControllerException with
                // UNEXPECTED_RESPONSE.
                if (e is DeviceControllerException)
                {
                    throw e;
                }
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            }
            finally
            {
                this.Logout();
            }
        }
        #endregion
        #region <!-- ImportMediaProfile -->
        /// <summary>
        /// This operation adds the media profile in user space in MediaCatalogDB. This operation is allowed to Administrator.
        /// </summary>
        /// <param name="mediaProfileList">mediaProfileList</param>
        public void ImportMediaProfile(List<MediaGroupObj> mediaProfileList)
        {

            _logger.Value.LogDebug("MediaCatalogController.ImportMediaProfile(): Started");
            try
            {
                this.Login();
                add_media_profile_informationRequest request = new add_media_profile_informationRequest();
                // Unlike ImportSizeProfile, no id filter is applied: every profile in the list is
                // sent, and an empty list sends a zero-length array.
                MEDIA_PROFILE_ENTRY[] profileList = new MEDIA_PROFILE_ENTRY[mediaProfileList.Count];
                int profileListIndex = 0;
                foreach (MediaGroupObj mediaProfileValue in mediaProfileList)
                {

                    // Each nested part goes through its object-to-entry converter, which marks a
                    // field specified only when its Supported flag is set; a null
                    // GroupInformation, MediaAttribute or EngineAttribute throws here, while a
                    // null SizeProfileAttribute is logged by SizeAttributeObjToSizeEntry and sent
                    // as an empty size entry.
                    profileList[profileListIndex] = new MEDIA_PROFILE_ENTRY();
                    profileList[profileListIndex].idSpecified = true;
                    profileList[profileListIndex].id = mediaProfileValue.MediaGroupId;
                    profileList[profileListIndex].state = PROFILE_STATE_TYPE.USER;
                    profileList[profileListIndex].xjmf_attribute = mediaProfileValue.MediaXjmf;
                    profileList[profileListIndex].group_information = this.GroupInfoObjToGroupEntry(mediaProfileValue.GroupInformation);
                    profileList[profileListIndex].size_attribute = this.SizeAttributeObjToSizeEntry(mediaProfileValue.SizeProfileAttribute);
                    profileList[profileListIndex].media_attribute = this.MediaAttributeObjToMediaEntry(mediaProfileValue.MediaAttribute);
                    profileList[profileListIndex].engine_attribute = this.EngineAttributeObjToEngineEntry(mediaProfileValue.EngineAttribute);

                    profileListIndex++;

                }
                request.profile_information = profileList;
                add_media_profile_informationResponse response = service.add_media_profile_information(profileList);
                // As for size profiles, value_overflow_partial counts as an accepted result.
                if (response.result != RESULT_CODE_TYPE.success && response.result != RESULT_CODE_TYPE.value_overflow_partial)
                {
                    _logger.Value.LogError("MediaCatalogController.ImportMediaProfile(): add_deviceResponse.result = {0}",
                            new object[] { response.result });

                    // This exception reaches the catch below, where it is rethrown only if it is a
                    // DeviceControllerException; otherwise it is replaced by a
                    // DeviceControllerException with the same message.
                    throw new MediaCatalog.Exceptions.MediaCatalogControllerException("UNEXPECTED_RESPONSE");
                }



            }
            catch (Exception e)
            {
                _logger.Value.LogError("MediaCatalog.ImportMediaProfile(): Exception caught:", e);
                if (e is DeviceControllerException)
                {
                    throw e;
                }
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            }
            finally
            {
                this.Logout();
            }

        }
        #endregion
        #region <!-- Reinitialize -->
        /// <summary>Reinitialize operation; only logs the call.</summary>
        public void Reinitialize()
        {
            _logger.Value.LogDebug("MediaCatalogController.Reinitialize(): Started");
        }
        #endregion

        /// <summary>
        /// Returns the field itself, as set by the last DeserializeMediaProfiles call; it is null
        /// before any deserialization.
        /// </summary>
        public List<MediaGroupObj> GetDeserializedMediaProfileList()
        {
            return _mediaGroupDeserialzizedList;
        }

        /// <summary>
        /// Returns the list set by the last DeserializeSizeProfiles call, or null before any.
        /// </summary>
        public List<SizeProfileObj> GetDeserializedSizeProfileList()
        {
            return _sizeGroupDeserialzizedList;
        }


        #region SaveDocument

        /// <summary>
        /// The two media-profile store overloads differ only in the FileType passed; the result is
        /// whatever DocumentController reports.
        /// </summary>
        public bool StoreToXMLFile(string filename, List<MediaGroupObj> mediaProfileList)
        {
            return DocumentController.MediaProfileStoreToFile(DocumentController.FileType.XML, filename, mediaProfileList);
        }

        public bool StoreToCSVFile(string filename, List<MediaGroupObj> mediaProfileList)
        {
            return DocumentController.MediaProfileStoreToFile(DocumentController.FileType.CSV, filename, mediaProfileList);
        }

        /// <summary>
        /// Overloaded on the element type: size-profile lists go to
        /// DocumentController.SizeProfileStoreToFile.
        /// </summary>
        public bool StoreToXMLFile(string filename, List<SizeProfileObj> sizeProfileList)
        {
            return DocumentController.SizeProfileStoreToFile(DocumentController.FileType.XML, filename, sizeProfileList);
        }

        public bool StoreToCSVFile(string filename, List<SizeProfileObj> sizeProfileList)
        {
            return DocumentController.SizeProfileStoreToFile(DocumentController.FileType.CSV, filename, sizeProfileList);
        }

        #endregion
        #region LoadDocument
        /// <summary>
        /// The out argument replaces _mediaGroupDeserialzizedList whenever the DocumentController
        /// call returns, whether it reports success or not; only an exception leaves the previous
        /// list in place.
        /// </summary>
        public bool DeserializeMediaProfiles(string path)
        {
            return DocumentController.DeserializeMediaGroupFile(path, out _mediaGroupDeserialzizedList);
        }

        /// <summary>
        /// Same contract as DeserializeMediaProfiles, replacing _sizeGroupDeserialzizedList.
        /// </summary>
        public bool DeserializeSizeProfiles(string path)
        {
            return DocumentController.DeserializeSizeProfileFile(path, out _sizeGroupDeserialzizedList);
        }
        #endregion
        #region <!-- GetMediaGroupList -->
        /// <summary>
        /// This operation gets the media profile list in MediaCatalogDB
        /// </summary>
        /// <returns>List of media profilevalues</returns>
        ///<exception cref="DeviceControllerException"> Condition for invalid parameters</exception>
        ///<exception cref="DeviceControllerAuthenticationException"> Condition for invalid authentication credentials</exception>
        public List<MediaGroupObj> GetMediaGroupList()
        {
            _logger.Value.LogDebug("MediaCatalogController.GetMediaGroupList(): Started");
            DeviceController.Core.Services.Messaging.EventManagerFactory.GetEventManager();
            List<MediaGroupObj> profileValues = new List<MediaGroupObj>();
            try
            {
                // Login stores the token on service, which the SOAP calls below need; the finally
                // Logout clears it again.
                Login();

                //<!-- create_media_profile_enumeration -->
                create_media_profile_enumerationRequest enumMediaProfileRequest = new create_media_profile_enumerationRequest();
                // The request carries number 0 and sort and filter key objects that are created
                // empty rather than left null.
                enumMediaProfileRequest.number = 0;
                MEDIA_PROFILE_SORT_KEY_ENTRY sortKey = new MEDIA_PROFILE_SORT_KEY_ENTRY();
                enumMediaProfileRequest.sort_key = sortKey;
                MEDIA_PROFILE_FILTER_KEY_ENTRY filterKey = new MEDIA_PROFILE_FILTER_KEY_ENTRY();
                enumMediaProfileRequest.filter_key = filterKey;

                create_media_profile_enumerationResponse enumMediaProfiletResponse = service.create_media_profile_enumeration(enumMediaProfileRequest);
                // no_valid_profile is accepted alongside the two success codes, so a device with
                // no media profiles still yields an enumeration handle and goes on to the polling
                // loop.
                if (enumMediaProfiletResponse.result != RESULT_CODE_TYPE.success && enumMediaProfiletResponse.result != RESULT_CODE_TYPE.success_sequence_end
                        && enumMediaProfiletResponse.result != RESULT_CODE_TYPE.no_valid_profile)
                {
                    _logger.Value.LogError("MediaCatalogController.GetMediaGroupList(): enumerationResponse.result = {0}",
                            new object[] { enumMediaProfiletResponse.result });
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }
                int enumeration = enumMediaProfiletResponse.enumeration;
                
                
                #region <!-- GET Loop -->
                profileValues = new List<MediaGroupObj>();
                int loopCount = 0;

                get_media_profile_informationResponse response = new get_media_profile_informationResponse();
                // The seed only matters when every response is null: loopInitialValue then never
                // changes and the loop runs until the ten-call limit throws.
                RESULT_CODE_TYPE loopInitialValue = RESULT_CODE_TYPE.invalid_parameter;
                //<!-- Get media_profile_information of a device -->
                do
                {
                    // Each pass sends one get request on the same enumeration and keeps only this
                    // response; entries from earlier passes are not gathered.
                    response = this.GetMediaProfileInformation(enumeration);
                    if (response != null)
                        loopInitialValue = response.result;
                    // The one-second sleep follows every call, including the one that returns
                    // success_sequence_end, so even an immediate answer takes about a second.
                    System.Threading.Thread.Sleep(1000 * 1);

                    loopCount++;
                    _logger.Value.LogInformation("MediaCatalogController.GetMediaGroupList() retries: {0}", new object[] { loopCount });

                    // The count is tested before the loop condition: if the tenth call returns
                    // success_sequence_end, loopCount is already 10 and the method throws, so only
                    // calls one to nine can end the loop normally, after about nine seconds at
                    // most.
                    if (loopCount == 10)
                    {
                        
                        throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                    }

                }
                while (loopInitialValue != RESULT_CODE_TYPE.success_sequence_end);
                #endregion

                //Set media_profile_information_response
                if (response.profile_information != null)
                {
                    // Only the final response, the one that returned success_sequence_end, is
                    // converted; a null profile_information gives an empty list.
                    foreach (MEDIA_PROFILE_ENTRY profile_entry in response.profile_information)
                    {
                        MediaGroupObj mediaProfileValue = MediaProfileEntryToValue(profile_entry);
                        profileValues.Add(mediaProfileValue);
                    }
                }
                //<!-- destroy_media_profile_enumeration -->
                destroy_media_profile_enumerationRequest destroyMediaProfileRequest = new destroy_media_profile_enumerationRequest();
                // The enumeration is destroyed only on this normal path; when the loop or a
                // conversion throws, control goes straight to the catch and the finally Logout.
                destroyMediaProfileRequest.enumeration = enumeration;

                service.destroy_media_profile_enumeration(destroyMediaProfileRequest);
                _logger.Value.LogDebug("MediaCatalogController.GetMediaGroupList(): Finished");
                return profileValues;
            }
            catch (DeviceControllerAuthenticationException error)
            {
					
                // Authentication failures from Login keep their type, so callers can tell bad
                // credentials apart from other failures.
                throw error;
            }
            catch (Exception e)
            {
                // Every other exception, including the UNEXPECTED_RESPONSE thrown inside the try,
                // is logged and replaced with a fresh UNEXPECTED_RESPONSE
                // DeviceControllerException.
                _logger.Value.LogError("MediaCatalogController.GetMediaGroupList(): Exception caught:", e);
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");

            }
            finally
            {
                this.Logout();

            }
        }

        /// <summary>
        /// One get_media_profile_information call per poll of GetMediaGroupList; the response
        /// carries both the entries and the result code the loop inspects.
        /// </summary>
        private get_media_profile_informationResponse GetMediaProfileInformation(int enumeration)
        {
            get_media_profile_informationRequest request = new get_media_profile_informationRequest();
            request.enumeration = enumeration;
            return service.get_media_profile_information(request);
        }
        #endregion

        #region <!-- LOGIN -->
        /// <summary>
        /// Login operation to device service
        /// </summary>
        /// <returns>void</returns>
        ///<exception cref="DeviceControllerAuthenticationException"> Condition for invalid authentication credentials</exception>
        ///<exception cref="DeviceControllerException">Condition for invalid parameters, timeout, unexpected response etc.</exception>
        private void Login()
        {
            
            _logger.Value.LogDebug("MediaCatalogController.Login(): Started");
            // Without a service, which only InitializeDevice creates, login fails at once with an
            // exc_timeout authentication exception rather than a DeviceControllerTimeoutException.
            if (service == null)
            {
                _logger.Value.LogError("MediaCatalogController.Login(): service == null.");
                throw new DeviceControllerAuthenticationException("exc_timeout", OperationStatusInfo.FATAL);
            }

            try
            {

                // The result code decides the outcome; only Success stores the token on service
                // for the SOAP calls that follow.
                LoginResult loginResult = loginController.Login(true);

                switch (loginResult.ResultCode)
				{
                    // The exceptions thrown from this switch are inside the try, so the catch
                    // below handles them too and turns them into auth_fail; an InternalError
                    // result therefore reaches the caller as auth_fail, not UNEXPECTED_RESPONSE.
                    case LoginResult.LoginResultCodeType.InternalError:
                        throw new DeviceControllerAuthenticationException("UNEXPECTED_RESPONSE", OperationStatusInfo.FATAL);
                    case LoginResult.LoginResultCodeType.AuthenticationError:
                        throw new DeviceControllerAuthenticationException("auth_fail", OperationStatusInfo.FATAL);
                    case LoginResult.LoginResultCodeType.Success:
                        service.UserToken = loginResult.UserToken;
                        break;
                    default:
                        throw new DeviceControllerAuthenticationException("UNEXPECTED_RESPONSE", OperationStatusInfo.FATAL);

                }

            }
            catch (Exception e)
            {
                // The token is cleared on any failure, so no stale session stays on the service.
                service.UserToken = null;
                _logger.Value.LogError("MediaCatalogController.Login(): Exeption caught:", e);
                // Only a WebException with status Timeout or ConnectFailure becomes
                // DeviceControllerTimeoutException; other WebException statuses fall through to
                // auth_fail.
                if (e is System.Net.WebException)
                {
                    if ((e as System.Net.WebException).Status == System.Net.WebExceptionStatus.Timeout ||
                        (e as System.Net.WebException).Status == System.Net.WebExceptionStatus.ConnectFailure)
                    {
                        throw new DeviceControllerTimeoutException("exc_timeout");
                    }
                }
                // A ProtocolViolationException is reported as connection_error; every remaining
                // exception becomes a fatal auth_fail.
                if (e is System.Net.ProtocolViolationException)
                {
                    throw new DeviceControllerException("connection_error");
                }
                throw new DeviceControllerAuthenticationException("auth_fail", OperationStatusInfo.FATAL);

            }
            _logger.Value.LogDebug("MediaCatalogController.Login(): Finished");
        }
        #endregion

        #region GetModelName
        /// <summary>
        /// Method to CheckSupportedModelSizeProfile
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static bool CheckSupportedModelSizeProfile(String modelName)
        {
            // Answers false rather than throwing: a null model handler and any exception from the
            // lookup both give false, the same answer as an unsupported model.
            try
            {
                _logger.Value.LogDebug("MediaCatalogController.CheckSupportedModelSizeProfile(): Started");
                _logger.Value.LogInformation("MediaCatalogController.CheckSupportedModelSizeProfile(): modelName = {0}", new object[] { modelName });

                ModelHandler handler = ModelHandler.GetModelHandler();
                if (handler == null)
                {
                    return false;
                }
                return handler.GetMediaCatalogModelGroupHandler().SizeProfileCheckModel(modelName);

            }
            catch (Exception error)
            {

                return false;
            }
        }

        /// <summary>
        /// Method to CheckSupportedModelMediaProfile
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static bool CheckSupportedModelMediaProfile(String modelName)
        {
            // Same contract as CheckSupportedModelSizeProfile, but the answer comes from
            // MediaProfileCheckModel.
            try
            {
                _logger.Value.LogDebug("MediaCatalogController.CheckSupportedModelSizeProfile(): Started");
                _logger.Value.LogInformation("MediaCatalogController.CheckSupportedModelSizeProfile(): modelName = {0}", new object[] { modelName });

                ModelHandler handler = ModelHandler.GetModelHandler();
                if (handler == null)
                {
                    return false;
                }
                return handler.GetMediaCatalogModelGroupHandler().MediaProfileCheckModel(modelName);

            }
            catch (Exception error)
            {
                
                return false;
            }
        }
        #endregion

        #region MediaCatalog
        /// <summary>
        /// Returns the model cached by the model-name constructor; null for instances built through
        /// GetController.
        /// </summary>
        public MediaCatalogModel GetMediaCatalog()
        {
            return mediaCatalogModel;
        }
        #endregion

        #region InitializeDevice
        private void InitializeDevice()
        {
            // Creates a new SOAP client on each call; only the four-argument constructor calls
            // this method.
            service = new DeviceControlService();
            // The generated client's default URL starts with a fixed local host and port; that
            // prefix is swapped for soapParams.Uri and the rest of the path is kept. If the
            // default URL lacks that prefix, Replace leaves it unchanged.
            service.Url = service.Url.Replace("http://127.0.0.1:9090", soapParams.Uri);
            // SoapTimeout applies to every call made through this service, including the login
            // exchange's effect on it.
            service.Timeout = soapParams.SoapTimeout;
        }
        #endregion

        #region ICC

        /// <summary>
        /// CheckLoginAuth - To confirm sent the login information.
        /// </summary>
        /// <param name="deviceId">deviceId</param>
        /// <returns>bool</returns>
        public bool CheckLoginAuth(string deviceId)
        {
            // Returns the flag left by the last ImportICCProfileData call: true only when that
            // call's outer try caught an exception, such as a failed login or SOAP call; false
            // before any import.
            return exhange_failure;
        }

        /// <summary>
        /// CheckImportExportSupport -Check if the model support import/export the ICC files
        /// </summary>
        /// <param name="modelName">Model name</param>
        /// <param name="adaptorParams">Adaptor parameters</param>
        /// <returns></returns>
        public bool CheckImportExportSupport(string modelName, AdaptorParams adaptorParams)
        {
            // A new device controller is fetched for the given model and parameters instead of the
            // instance's deviceController. The feature counts as supported when a RequestResult
            // comes back without an ErrorObject; a null result or one with an error gives false,
            // and a result of another type makes the cast throw InvalidCastException.
            RequestResult result = (RequestResult)DeviceController.DeviceController.GetController(modelName, adaptorParams).GetProperty((int)DeviceProperty.PropertyIDs.GetImportExportFileSupport, null);
            bool supportStatus = false;
            if (result != null && result.ErrorObject == null)
            {
                supportStatus = true;
            }
            return supportStatus;
        }

        /// <summary>
        /// CheckICCSupport -Check if the model support ICC color profile
        /// </summary>
        /// <param name="modelName">Model name</param>
        /// <returns></returns>
        public bool CheckICCSupport(string modelName)
        {
            // Same test as CheckImportExportSupport, asking for GetICCProfileInfo, with null
            // passed as the adaptor parameters.
            RequestResult result = (RequestResult)DeviceController.DeviceController.GetController(modelName,null).GetProperty((int)DeviceProperty.PropertyIDs.GetICCProfileInfo, null);
            bool supportStatus = false;
            if (result != null && result.ErrorObject == null)
            {
                supportStatus = true;
            }
            return supportStatus;
        }

        /// <summary>
        /// Import the selected ICC profile to the device
        /// </summary>
        /// <returns></returns>
        public bool ImportICCProfileData()
        {
            // Returns true only when at least one temp file was read and the device answered
            // success; every other path, including no temp files at all, returns false.
            bool importStatus = false;
            // Reset here so CheckLoginAuth reports on this call only.
            exhange_failure = false;
            try
            {
                // A login failure lands in the outer catch, which sets exhange_failure, and the
                // method returns false after Logout.
                this.Login();


                string path;

                System.IO.FileStream fstream;
                int count;
                byte[] buffer;
                List<EXPORT_FILE_INFORMATION_ENTRY> list = new List<EXPORT_FILE_INFORMATION_ENTRY>();
                EXPORT_FILE_INFORMATION_ENTRY entry;

                // When none of the three temp files exists, the list stays empty and no request is
                // sent.
                bool result = this.AreTempFilesExisting();

                try
                {
                    if (result == true)
                    {
                        // Files are visited in tempPathName order and missing ones are skipped, so
                        // the request carries one to three entries.
                        foreach (string fileName in tempPathName)
                        {

                            // GetTempPath ends with a directory separator, so plain concatenation
                            // gives a full path inside the temp folder.
                            path = System.IO.Path.GetTempPath() + fileName;

                            if (System.IO.File.Exists(path) == true)
                            {
                                fstream = System.IO.File.OpenRead(path);
                                // The buffer is sized to the whole file, and the loop keeps
                                // reading until Read returns 0 at end of file.
                                buffer = new byte[fstream.Length];

                                while ((count = fstream.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                }
                                fstream.Close();

                                entry = new EXPORT_FILE_INFORMATION_ENTRY();
                                // The bare temp file name is sent, not its full path.
                                entry.file_name = fileName;
                                entry.data = new BINARY_DATA_TYPE();
                                entry.data.Value = buffer;

                                list.Add(entry);
                            }
                        }

                    }
                }
                catch (Exception error)
                {
                    // A read failure deletes all three temp files and returns false; the finally
                    // Logout still runs, and exhange_failure stays false because this inner catch
                    // handles the error.
                    _logger.Value.LogDebug("MediaCatalog: importICCprofileData(): ", error.Message );
                    this.DeleteTempFiles();
                    return importStatus;
                }

                if (list.Count != 0)
                {
                    send_export_fileRequest request = new send_export_fileRequest();
                    // ExportICCprofileData requests files of this same cht category.
                    request.category = IMPORT_EXPORT_DATA_CATEGORY_TYPE.cht;
                    request.categorySpecified = true;
                    request.binary_data = list.ToArray();
                    // Every file read above goes to the device in this one request.
                    send_export_fileResponse response = service.send_export_file(request);

                    if (request != null)
                    {
                        // Result codes are compared by their enum names; only success counts, so
                        // any other code gives false without setting exhange_failure.
                        if (response.result.ToString() == RESULT_CODE_TYPE.success.ToString())
                            importStatus = true;
                    }
                }
            }
            catch (Exception error)
            {
                // Any exception from login or the SOAP call is swallowed; the caller gets false
                // and CheckLoginAuth then returns true.
                exhange_failure = true;
            }
            finally
            {
                this.Logout();
            }
            return importStatus;
        }
        /// <summary>
        /// Export the ICC profile from the device
        /// </summary>
        /// <returns></returns>
        public List<string> ExportICCprofileData()
        {

            // Stays null unless the device answers success, so null covers a login failure, a
            // non-success result or an exception before the list is created, all of which are
            // swallowed.
            List<string> ICCListFiles = null;
            try
            {

                this.Login();

                get_export_fileRequest request = new get_export_fileRequest();
                request.category = IMPORT_EXPORT_DATA_CATEGORY_TYPE.cht;
                request.categorySpecified = true;


                get_export_fileResponse response = service.get_export_file(request);
                if (request != null)
                {
                    // With success but null binary_data, the foreach throws, the exception is
                    // swallowed and an empty list is returned.
                    if (response.result.ToString() == RESULT_CODE_TYPE.success.ToString())
                    {

                        ICCListFiles = new List<string>();

                        foreach (EXPORT_FILE_INFORMATION_ENTRY entry in response.binary_data)
                        {
                            // Only a plain file name is accepted: when GetFileName changes the
                            // name, it held directory parts, so "sub/a.icc" is skipped, as are
                            // empty names, "." and "..".
                            string fileName = System.IO.Path.GetFileName(entry.file_name);
                            if (string.IsNullOrEmpty(fileName) || fileName != entry.file_name || fileName == "." || fileName == "..")
                            {
                                _logger.Value.LogDebug("MediaCatalog: ExportICCprofileData(): invalid file name: {0}", entry.file_name);
                                continue;
                            }
                            string path = System.IO.Path.GetTempPath() + fileName;
                            // A file left from an earlier export with the same name is deleted
                            // first, because FileInfo.CopyTo without the overwrite argument throws
                            // when the target exists.
                            if (System.IO.File.Exists(path))
                            {
                                System.IO.File.Delete(path);
                            }
                            // The path is added before writing, so it stays in the result even
                            // when both write attempts fail and the exception ends the loop.
                            ICCListFiles.Add(path);
                            try
                            {
                                // The data is first read as UTF-8 text naming a local file; when
                                // that file can be copied, it is moved into the temp path by copy
                                // and delete.
                                string src = System.Text.Encoding.UTF8.GetString(entry.data.Value);
                                var info = new System.IO.FileInfo(src);
                                info.CopyTo(path);
                                System.IO.File.Delete(src);
                            }
                            catch (Exception)
                            {
                                // When the data is not a usable path, or the copy or delete fails,
                                // the raw bytes are written to the temp path through the writer's
                                // base stream, replacing anything the copy left there.
                                System.IO.StreamWriter sw = new System.IO.StreamWriter(path);
                                sw.BaseStream.Write(entry.data.Value, 0, entry.data.Value.Length);
                                sw.Close();
                            }
                        }
                    }
                }

            }
            catch (Exception error)
            {
            }
            finally
            {
                this.Logout();
            }

            return ICCListFiles;
        }
        #endregion

        // <!-- GetSizeProfileList -->
        /// This operation gets the size profilelist in MediaCatalogDB
        /// <returns>List of size profile values</returns>
        ///<exception cref="DeviceControllerException"> Condition for invalid parameters</exception>
        ///<exception cref="DeviceControllerAuthenticationException"> Condition for invalid authentication credentials</exception>
        public List<SizeProfileObj> GetSizeProfileList()
        {

            _logger.Value.LogDebug("MediaCatalogController.GetSizeProfileList(): Started");
            DeviceController.Core.Services.Messaging.EventManagerFactory.GetEventManager();
            List<SizeProfileObj> sizeProfileValues = new List<SizeProfileObj>();
            try
            {
                Login();
                //<!-- create_size_profile_enumeration -->
                create_size_profile_enumerationRequest enumSizeProfileRequest = new create_size_profile_enumerationRequest();
                // No filter key is set here, unlike GetMediaGroupList.
                enumSizeProfileRequest.number = 0;
                SIZE_PROFILE_SORT_KEY_ENTRY sortKey = new SIZE_PROFILE_SORT_KEY_ENTRY();
                enumSizeProfileRequest.sort_key = sortKey;
                create_size_profile_enumerationResponse enumSizeProfileResponse = service.create_size_profile_enumeration(enumSizeProfileRequest);
                // As for media profiles, no_valid_profile is accepted so an empty catalog still
                // goes on to polling.
                if (enumSizeProfileResponse.result != RESULT_CODE_TYPE.success && enumSizeProfileResponse.result != RESULT_CODE_TYPE.success_sequence_end
                        && enumSizeProfileResponse.result != RESULT_CODE_TYPE.no_valid_profile)
                {
                    _logger.Value.LogError("MediaCatalogController.GetSizeProfileList(): enumerationResponse.result = {0}",
                            new object[] { enumSizeProfileResponse.result });
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }
                int enumeration = enumSizeProfileResponse.enumeration;
                //Get size_profile_information of a device
                sizeProfileValues = new List<SizeProfileObj>();
                int retryCount = 0;
                get_size_profile_informationResponse response = new get_size_profile_informationResponse();
                // Seeding with invalid_parameter makes the while loop run at least once.
                RESULT_CODE_TYPE result = RESULT_CODE_TYPE.invalid_parameter;
                // Unlike the media loop, this one ends on success as well as success_sequence_end,
                // so it stops after the first response with either code.
                while (result != RESULT_CODE_TYPE.success && result != RESULT_CODE_TYPE.success_sequence_end)
                {
                    response = this.SendGetSizeProfileInformation(enumeration);
                    // A null response throws NullReferenceException here, which the catch below
                    // reports as UNEXPECTED_RESPONSE.
                    result = response.result;
                    retryCount++;
                    System.Threading.Thread.Sleep(1000 * 1);
                    // The limit is tested before the response is used: a tenth response is
                    // discarded and the method throws even when it carries success, so entries
                    // come only from calls one to nine.
                    if (retryCount == 10)
                    {
                        
                        throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                    }
                    //<!-- Set size_profile_information_response -->
                    switch (result)
                    {
                        case RESULT_CODE_TYPE.success:
                        case RESULT_CODE_TYPE.success_sequence_end:
                            if (response.profile_information == null)
                            {
                                break;
                            }
                            // Because the loop ends on the first success code, this runs for at
                            // most one response; earlier passes went through the invalid_parameter
                            // or default branches, which add nothing.
                            foreach (SIZE_PROFILE_ENTRY profile_entry in response.profile_information)
                            {
                                SizeProfileObj sizeProfileValue = SizeProfileEntryToValue(profile_entry);
                                sizeProfileValues.Add(sizeProfileValue);
                            }
                            break;
                        case RESULT_CODE_TYPE.invalid_parameter:
                            break;
                        default:
                            break;
                    }

                }
                //Destroy enumeration
                destroy_size_profile_enumerationRequest destroySizeProfileRequest = new destroy_size_profile_enumerationRequest();
                destroySizeProfileRequest.enumeration = enumeration;

                // Reached only when the loop ends normally; a throw skips this destroy call and
                // goes to the catch and the finally Logout.
                service.destroy_size_profile_enumeration(destroySizeProfileRequest);

                _logger.Value.LogDebug("MediaCatalogController.GetSizeProfileList(): Finished");
                return sizeProfileValues;
            }

            catch (DeviceControllerAuthenticationException error)
            {
                
                // Authentication failures from Login keep their type; all other exceptions are
                // logged and replaced below.
                throw error;
            }
            catch (Exception e)
            {
                // Any other failure, including the ten-call limit above, is reported as
                // UNEXPECTED_RESPONSE.
                _logger.Value.LogError("MediaCatalogController.GetSizeProfileList(): Exception caught:", e);
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");

            }
            finally
            {
                this.Logout();
            }
        }


        #region DeleteTempFiles
        /// <summary>
        /// Removes whichever of the three fixed temp files exist and skips missing ones;
        /// File.Delete errors, such as a locked file, propagate to the caller.
        /// </summary>
        public void DeleteTempFiles()
        {
            foreach (string fileName in tempPathName)
            {
                tempPath = System.IO.Path.GetTempPath() + fileName;
                if (System.IO.File.Exists(tempPath) == true)
                {
                    System.IO.File.Delete(tempPath);
                }
            }
        }

        /// <summary>
        /// Gets Profile XML Files Existing On local Drive
        /// </summary>
        public bool AreTempFilesExisting()
        {
            // Returns true at the first of the three names found in the temp folder and false only
            // when none exists; tempPath is left holding the last path checked.
            bool retVal = false;
            foreach (string fileName in tempPathName)
            {
                tempPath = System.IO.Path.GetTempPath() + fileName;
                if (System.IO.File.Exists(tempPath) == true)
                {
                    retVal = true;
                    return retVal;
                }
            }

            return retVal;
        }
        #endregion

        #region Member Function
        
        private MEDIA_PROFILE_GROUP_ENTRY GroupInfoObjToGroupEntry(GroupInformation groupInfoObj)
        {

            // Reverses MediaProfileGroupEntryToObj: idSpecified is always set, strings are copied
            // as they are, and each optional value is written with its Specified flag only when
            // the matching Supported flag is true. A null groupInfoObj throws
            // NullReferenceException, which ImportMediaProfile turns into UNEXPECTED_RESPONSE.
            MEDIA_PROFILE_GROUP_ENTRY entry = new MEDIA_PROFILE_GROUP_ENTRY();
            entry.idSpecified = true;
            entry.id = groupInfoObj.Id;
            entry.xjmf_attribute = groupInfoObj.Xjmf_attribute;
            entry.attribute = new MEDIA_PROFILE_GROUP_ATTRIBUTE_ENTRY();
            entry.attribute.name = groupInfoObj.Name;
            entry.attribute.description = groupInfoObj.Description;
            // A Specified flag left false marks that optional value as absent from the request, so
            // unsupported values read from a device are not sent back.
            if (groupInfoObj.WeightSupported)
            {
                entry.attribute.weightSpecified = true;
                entry.attribute.weight = groupInfoObj.Weight;
            }
            if (groupInfoObj.Color_nameSupported)
            {
                entry.attribute.color_nameSpecified = true;
                entry.attribute.color_name = groupInfoObj.Color_name;
            }
            entry.attribute.custom_color_name = groupInfoObj.Custom_color_name;
            if (groupInfoObj.Tab_collation_orderSupported)
            {
                entry.attribute.tab_collation_orderSpecified = true;
                entry.attribute.tab_collation_order = groupInfoObj.Tab_collation_order;
            }
            if (groupInfoObj.Tab_widthSupported)
            {
                entry.attribute.tab_widthSpecified = true;
                entry.attribute.tab_width = groupInfoObj.Tab_width;
            }
            if (groupInfoObj.Tab_edgeSupported)
            {
                entry.attribute.tab_edgeSpecified = true;
                entry.attribute.tab_edge = groupInfoObj.Tab_edge;
            }
            if (groupInfoObj.Tab_extension_distanceSupported)
            {
                entry.attribute.tab_extension_distanceSpecified = true;
                entry.attribute.tab_extension_distance = groupInfoObj.Tab_extension_distance;
            }
            if (groupInfoObj.Tab_offsetSupported)
            {
                entry.attribute.tab_offsetSpecified = true;
                entry.attribute.tab_offset = groupInfoObj.Tab_offset;
            }
            if (groupInfoObj.Tab_per_bankSupported)
            {
                entry.attribute.tab_per_bankSpecified = true;
                entry.attribute.tab_per_bank = groupInfoObj.Tab_per_bank;
            }
            if (groupInfoObj.TextureSupported)
            {
                entry.attribute.textureSpecified = true;
                entry.attribute.texture = groupInfoObj.Texture;
            }
            if (groupInfoObj.BrightnessSupported)
            {
                entry.attribute.brightnessSpecified = true;
                entry.attribute.brightness = groupInfoObj.Brightness;
            }
            if (groupInfoObj.Hole_typeSupported)
            {
                entry.attribute.hole_typeSpecified = true;
                entry.attribute.hole_type = groupInfoObj.Hole_type;
            }
            if (groupInfoObj.Paper_typeSupported)
            {
                entry.attribute.paper_typeSpecified = true;
                entry.attribute.paper_type = groupInfoObj.Paper_type;
            }
            if (groupInfoObj.Paper_type_detailSupported)
            {
                entry.attribute.paper_type_detailSpecified = true;
                entry.attribute.paper_type_detail = groupInfoObj.Paper_type_detail;
            }
            if (groupInfoObj.Printing_technologySupported)
            {
                entry.attribute.printing_technologySpecified = true;
                entry.attribute.printing_technology = groupInfoObj.Printing_technology;
            }
            if (groupInfoObj.Set_countSupported)
            {
                entry.attribute.set_countSpecified = true;
                entry.attribute.set_count = groupInfoObj.Set_count;
            }
            entry.attribute.media_front_color_profile = groupInfoObj.Media_front_color_profile;
            entry.attribute.media_back_color_profile = groupInfoObj.Media_back_color_profile;
            if (groupInfoObj.ThicknessSupported)
            {
                entry.attribute.thicknessSpecified = true;
                entry.attribute.thickness = groupInfoObj.Thickness;
            }
            if (groupInfoObj.In_traySupported)
            {
                entry.attribute.in_traySpecified = true;
                entry.attribute.in_tray = groupInfoObj.In_tray;
            }
            if (groupInfoObj.Us_basic_sizeSupported)
            {
                entry.attribute.us_basic_sizeSpecified = true;
                entry.attribute.us_basic_size = groupInfoObj.Us_basic_size;
            }
            if (groupInfoObj.Imageable_sidesSupported)
            {
                entry.attribute.imageable_sidesSpecified = true;
                entry.attribute.imageable_sides = groupInfoObj.Imageable_sides;
            }
            if (groupInfoObj.GradeSupported)
            {
                entry.attribute.gradeSpecified = true;
                entry.attribute.grade = groupInfoObj.Grade;
            }
            if (groupInfoObj.OpacitySupported)
            {
                entry.attribute.opacitySpecified = true;
                entry.attribute.opacity = groupInfoObj.Opacity;
            }
            if (groupInfoObj.Opacity_levelSupported)
            {
                entry.attribute.opacity_levelSpecified = true;
                entry.attribute.opacity_level = groupInfoObj.Opacity_level;
            }
            if (groupInfoObj.Pre_printedSupported)
            {
                entry.attribute.pre_printedSpecified = true;
                entry.attribute.pre_printed = groupInfoObj.Pre_printed;
            }
            if (groupInfoObj.Recycled_contentSupported)
            {
                entry.attribute.recycled_contentSpecified = true;
                entry.attribute.recycled_content = groupInfoObj.Recycled_content;
            }
            if (groupInfoObj.Front_coatingSupported)
            {
                entry.attribute.front_coatingSpecified = true;
                entry.attribute.front_coating = groupInfoObj.Front_coating;
            }
            if (groupInfoObj.Back_coatingSupported)
            {
                entry.attribute.back_coatingSpecified = true;
                entry.attribute.back_coating = groupInfoObj.Back_coating;
            }
            if (groupInfoObj.Cie_tintSupported)
            {
                entry.attribute.cie_tintSpecified = true;
                entry.attribute.cie_tint = groupInfoObj.Cie_tint;
            }
            if (groupInfoObj.Cie_whitenessSupported)
            {
                entry.attribute.cie_whitenessSpecified = true;
                entry.attribute.cie_whiteness = groupInfoObj.Cie_whiteness;
            }
            if (groupInfoObj.Front_gloss_valueSupported)
            {
                entry.attribute.front_gloss_valueSpecified = true;
                entry.attribute.front_gloss_value = groupInfoObj.Front_gloss_value;
            }
            if (groupInfoObj.Back_gloss_valueSupported)
            {
                entry.attribute.back_gloss_valueSpecified = true;
                entry.attribute.back_gloss_value = groupInfoObj.Back_gloss_value;
            }
            if (groupInfoObj.Cie_lab_color_lSupported)
            {
                entry.attribute.cie_lab_color_lSpecified = true;
                entry.attribute.cie_lab_color_l = groupInfoObj.Cie_lab_color_l;
            }
            if (groupInfoObj.Cie_lab_color_aSupported)
            {
                entry.attribute.cie_lab_color_aSpecified = true;
                entry.attribute.cie_lab_color_a = groupInfoObj.Cie_lab_color_a;
            }
            if (groupInfoObj.Cie_lab_color_bSupported)
            {
                entry.attribute.cie_lab_color_bSpecified = true;
                entry.attribute.cie_lab_color_b = groupInfoObj.Cie_lab_color_b;
            }
            if (groupInfoObj.Media_unitSupported)
            {
                entry.attribute.media_unitSpecified = true;
                entry.attribute.media_unit = groupInfoObj.Media_unit;
            }
            return entry;
        }

        /// <summary>
        /// Each dimension value is sent only when its Supported flag is true, unlike
        /// SizeProfileValueToSizeEntry, which always marks all three specified.
        /// </summary>
        private MEDIA_PROFILE_SIZE_ATTRIBUTE_ENTRY SizeAttributeObjToSizeEntry(SizeProfileAttribute sizeAttributeobj)
        {
            MEDIA_PROFILE_SIZE_ATTRIBUTE_ENTRY SizeAttributeEntry = new MEDIA_PROFILE_SIZE_ATTRIBUTE_ENTRY();
            try
            {
                SizeAttributeEntry.size_name = sizeAttributeobj.Size_list;
                if (sizeAttributeobj.Dimension_unitSupported)
                {
                    SizeAttributeEntry.dimension_unitSpecified = true;
                    SizeAttributeEntry.dimension_unit = sizeAttributeobj.Dimension_unit;
                }
                if (sizeAttributeobj.Dimension_xSupported)
                {
                    SizeAttributeEntry.dimension_xSpecified = true;
                    SizeAttributeEntry.dimension_x = sizeAttributeobj.Dimension_x;
                }
                if (sizeAttributeobj.Dimension_ySupported)
                {
                    SizeAttributeEntry.dimension_ySpecified = true;
                    SizeAttributeEntry.dimension_y = sizeAttributeobj.Dimension_y;
                }

            }
            catch (Exception e)
            {
                // Any exception, such as a null sizeAttributeobj, is only logged, and the partly
                // filled entry is still returned, so the import goes on without those size values.
                _logger.Value.LogError("MediaCatalog.SizeAttributeObjToSizeEntry(): Exception caught:", e);
            }
            return SizeAttributeEntry;
        }

        private MEDIA_PROFILE_MEDIA_ATTRIBUTE_ENTRY MediaAttributeObjToMediaEntry(MediaAttribute mediaAttrObj)
        {
            // Name and product_id are always copied; paper size, grain direction and feed
            // direction go out only when flagged, mirroring MediaAttributeEntryToObj.
            MEDIA_PROFILE_MEDIA_ATTRIBUTE_ENTRY entry = new MEDIA_PROFILE_MEDIA_ATTRIBUTE_ENTRY();

            entry.name = mediaAttrObj.Name;
            if (mediaAttrObj.Paper_sizeSpecified)
            {
                entry.paper_sizeSpecified = true;
                entry.paper_size = mediaAttrObj.Paper_size;
            }
            if (mediaAttrObj.Grain_directionSupported)
            {
                entry.grain_directionSpecified = true;
                entry.grain_direction = mediaAttrObj.Grain_direction;
            }
            entry.product_id = mediaAttrObj.Product_id;
            if (mediaAttrObj.Feed_directionSupported)
            {
                entry.feed_directionSpecified = true;
                entry.feed_direction = mediaAttrObj.Feed_direction;
            }
            return entry;
        }

        private MEDIA_PROFILE_ENGINE_ATTRIBUTE_ENTRY EngineAttributeObjToEngineEntry(EngineAttribute engineAttrObj)
        {
            // Reverses EngineAttributeEntryToObj: an engine value is sent only when its Supported
            // flag is set, so a profile read from a device and imported again carries exactly the
            // engine fields the device reported.
            MEDIA_PROFILE_ENGINE_ATTRIBUTE_ENTRY entry = new MEDIA_PROFILE_ENGINE_ATTRIBUTE_ENTRY();
            if (engineAttrObj.Front_adjust_1Supported)
            {
                entry.front_adjust_1Specified = true;
                entry.front_adjust_1 = engineAttrObj.Front_adjust_1;
            }
            if (engineAttrObj.Front_adjust_2Supported)
            {
                entry.front_adjust_2Specified = true;
                entry.front_adjust_2 = engineAttrObj.Front_adjust_2;
            }
            if (engineAttrObj.Left_adjust_1Supported)
            {
                entry.left_adjust_1Specified = true;
                entry.left_adjust_1 = engineAttrObj.Left_adjust_1;
            }
            if (engineAttrObj.Left_adjust_2Supported)
            {
                entry.left_adjust_2Specified = true;
                entry.left_adjust_2 = engineAttrObj.Left_adjust_2;
            }
            if (engineAttrObj.Curl_correct_fuSupported)
            {
                entry.curl_correct_fuSpecified = true;
                entry.curl_correct_fu = engineAttrObj.Curl_correct_fu;
            }
            if (engineAttrObj.Curl_correct_fdSupported)
            {
                entry.curl_correct_fdSpecified = true;
                entry.curl_correct_fd = engineAttrObj.Curl_correct_fd;
            }
            if (engineAttrObj.Air_volumeSupported)
            {
                entry.air_volumeSpecified = true;
                entry.air_volume = engineAttrObj.Air_volume;
            }
            if (engineAttrObj.Gloss_adjustSupported)
            {
                entry.gloss_adjustSpecified = true;
                entry.gloss_adjust = engineAttrObj.Gloss_adjust;
            }
            if (engineAttrObj.Front_margine_adjustSupported)
            {
                entry.front_margine_adjustSpecified = true;
                entry.front_margine_adjust = engineAttrObj.Front_margine_adjust;
            }
            if (engineAttrObj.Back_margine_adjustSupported)
            {
                entry.back_margine_adjustSpecified = true;
                entry.back_margine_adjust = engineAttrObj.Back_margine_adjust;
            }
            if (engineAttrObj.Wrinkle_corrent_1Supported)
            {
                entry.wrinkle_corrent_1Specified = true;
                entry.wrinkle_corrent_1 = engineAttrObj.Wrinkle_corrent_1;
            }
            if (engineAttrObj.Wrinkle_corrent_2Supported)
            {
                entry.wrinkle_corrent_2Specified = true;
                entry.wrinkle_corrent_2 = engineAttrObj.Wrinkle_corrent_2;
            }
            if (engineAttrObj.Trans_voltage_1Supported)
            {
                entry.trans_voltage_1Specified = true;
                entry.trans_voltage_1 = engineAttrObj.Trans_voltage_1;
            }
            if (engineAttrObj.Trans_voltage_2Supported)
            {
                entry.trans_voltage_2Specified = true;
                entry.trans_voltage_2 = engineAttrObj.Trans_voltage_2;
            }
            if (engineAttrObj.Toner_limit_modeSupported)
            {
                entry.toner_limit_modeSpecified = true;
                entry.toner_limit_mode = engineAttrObj.Toner_limit_mode;
            }
            if (engineAttrObj.Emboss_depthSupported)
            {
                entry.emboss_depthSpecified = true;
                entry.emboss_depth = engineAttrObj.Emboss_depth;
            }
            if (engineAttrObj.Loop_adjustSupported)
            {
                entry.loop_adjustSpecified = true;
                entry.loop_adjust = engineAttrObj.Loop_adjust;
            }
            if (engineAttrObj.Zoom_1_xSupported)
            {
                entry.zoom_1_xSpecified = true;
                entry.zoom_1_x = engineAttrObj.Zoom_1_x;
            }
            if (engineAttrObj.Zoom_1_ySupported)
            {
                entry.zoom_1_ySpecified = true;
                entry.zoom_1_y = engineAttrObj.Zoom_1_y;
            }
            if (engineAttrObj.Zoom_2_xSupported)
            {
                entry.zoom_2_xSpecified = true;
                entry.zoom_2_x = engineAttrObj.Zoom_2_x;
            }
            if (engineAttrObj.Zoom_2_ySupported)
            {
                entry.zoom_2_ySpecified = true;
                entry.zoom_2_y = engineAttrObj.Zoom_2_y;
            }
            if (engineAttrObj.Head_distanceSupported)
            {
                entry.head_distanceSpecified = true;
                entry.head_distance = engineAttrObj.Head_distance;
            }
            if (engineAttrObj.Decal_duplexSupported)
            {
                entry.decal_duplexSpecified = true;
                entry.decal_duplex = engineAttrObj.Decal_duplex;
            }
            if (engineAttrObj.Decal_simplex_facedownSupported)
            {
                entry.decal_simplex_facedownSpecified = true;
                entry.decal_simplex_facedown = engineAttrObj.Decal_simplex_facedown;
            }
            if (engineAttrObj.Front_col_correctSupported)
            {
                entry.front_col_correctSpecified = true;
                entry.front_col_correct = engineAttrObj.Front_col_correct;
            }
            if (engineAttrObj.Rear_col_correctSupported)
            {
                entry.rear_col_correctSpecified = true;
                entry.rear_col_correct = engineAttrObj.Rear_col_correct;
            }
            if (engineAttrObj.Deck_adjustSupported)
            {
                entry.deck_adjustSpecified = true;
                entry.deck_adjust = engineAttrObj.Deck_adjust;
            }
            if (engineAttrObj.Negative_pressure_printSupported)
            {
                entry.negative_pressure_printSpecified = true;
                entry.negative_pressure_print = engineAttrObj.Negative_pressure_print;
            }
            if (engineAttrObj.Negative_pressure_intermediateSupported)
            {
                entry.negative_pressure_intermediateSpecified = true;
                entry.negative_pressure_intermediate = engineAttrObj.Negative_pressure_intermediate;
            }
            if (engineAttrObj.Hotair_assist_fanSupported)
            {
                entry.hotair_assist_fanSpecified = true;
                entry.hotair_assist_fan = engineAttrObj.Hotair_assist_fan;
            }
            if (engineAttrObj.Paper_inversion_matchSupported)
            {
                entry.paper_inversion_matchSpecified = true;
                entry.paper_inversion_match = engineAttrObj.Paper_inversion_match;
            }
            return entry;
        }

        /// <summary>
        /// Sends one get request on the handle from create_size_profile_enumeration;
        /// GetSizeProfileList calls it once per poll.
        /// </summary>
        private get_size_profile_informationResponse SendGetSizeProfileInformation(int enumeration)
        {
            get_size_profile_informationRequest request = new get_size_profile_informationRequest();
            request.enumeration = enumeration;

            return service.get_size_profile_information(request);
        }
        #endregion

        #endregion
    }
}
