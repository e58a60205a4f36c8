/*
 * Routes loading and saving of size-profile and media-group lists to an XML or CSV reader/writer,
 * and defines plain data holders for profile lists, model capabilities and one media group's
 * attributes. The two Deserialize methods classify the path with GetFileType, record the result in
 * the shared static fileType field, and then hand the path and out list to XmlReaderWriter or
 * CsvReaderWriter. The two Store methods do not look at the file name: the caller passes the
 * FileType, and that alone picks the writer. ManageProfilesModeObj, MediaCatalogModel and
 * GroupInformation only store values, with no checks in their setters; most GroupInformation
 * values sit next to a companion bool Supported flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.MediaCatalog
{
    /// <summary>
    /// Stateless dispatcher over the two format-specific reader/writers; every member except
    /// IsValidFile is static, so callers use it without creating an instance.
    /// </summary>
    public class DocumentController
    {
       /// <summary>
       /// The Lazy wrapper produces its value only when _logger is first read, so the IoC lookup
       /// does not run when the type is initialised.
       /// </summary>
       static readonly Lazy<ILogger<DocumentController>> _lazyLogger = IoC.Instance().GetLazy<ILogger<DocumentController>>();
       private static ILogger<DocumentController> _logger => _lazyLogger.Value;

        /// <summary>
        /// Process-wide static, overwritten by each Deserialize call with the type detected for
        /// that call's path, so it holds the classification of the most recent read; the Store
        /// methods neither read nor set it.
        /// </summary>
        public static DocumentController.FileType fileType;
        
        /// <summary>
        /// XML is explicitly 0 and CSV implicitly 1, so default(FileType) is XML; every dispatch
        /// below tests only for XML and sends anything else to the CSV side.
        /// </summary>
        public enum FileType 
        { 
            XML = 0,
            CSV
        }
        /// <summary>
        /// Returns true for every argument, including null or a path that does not exist; the path
        /// is never examined.
        /// </summary>
        public bool IsValidFile(string path)
        {           
            return true;
        }

        /// <summary>
        /// Result and list come straight from the chosen reader, so their meaning on failure is
        /// whatever that reader returns; a null path throws NullReferenceException inside
        /// GetFileType before any reader is called.
        /// </summary>
        public static bool DeserializeSizeProfileFile(string path, 
            out List<SizeProfileObj> _deserializedSizeProfileListObj)
        {
            // The type is stored in the static field and then read back on the next line, so the
            // branch taken is whatever that field holds at the moment of the check.
            fileType = GetFileType(path);  
            // Only an exact XML match goes to XmlReaderWriter; .csv, any other extension and a
            // path with no extension all take the CSV branch.
            if(fileType == DocumentController.FileType.XML)
                return XmlReaderWriter.DeserializeSizeProfileFile(path, out _deserializedSizeProfileListObj);
            else
                return CsvReaderWriter.DeserializeSizeProfileFile(path, out _deserializedSizeProfileListObj);
        }

        /// <summary>
        /// Trims, lowercases, extracts the extension with Path.GetExtension and compares it with
        /// ".xml". For example, " Sizes.XML " becomes "sizes.xml", its extension is ".xml" and XML
        /// is returned. "sizes.csv", "sizes.txt" and "sizes" (empty extension) all return CSV.
        /// "sizes.xml.bak" has the extension ".bak" and also returns CSV.
        /// </summary>
        public static DocumentController.FileType GetFileType(string path)
        {
            // Trimming first matters: Path.GetExtension("a.xml ") yields ".xml " with the trailing
            // space, which would fail the comparison and fall through to CSV. ToLower uses the
            // current culture, and Equals is an ordinal comparison.
            if (Path.GetExtension(path.Trim().ToLower()).Equals(".xml"))
            {
                return DocumentController.FileType.XML;
            }
            return DocumentController.FileType.CSV;
        }

        /// <summary>
        /// Same flow as DeserializeSizeProfileFile, but it yields MediaGroupObj items and
        /// overwrites the same static fileType field.
        /// </summary>
        public static bool DeserializeMediaGroupFile(string path, 
            out List<MediaGroupObj> _deserializedMediaProfileListObj)
        {   
            fileType= GetFileType(path); 
            if (fileType == DocumentController.FileType.XML)
                return XmlReaderWriter.DeserializeMediaGroupFile(path, out _deserializedMediaProfileListObj);
            else
                return CsvReaderWriter.DeserializeMediaGroupFile(path, out _deserializedMediaProfileListObj);
        }

        /// <summary>
        /// Returns true for every argument; the path is neither opened nor inspected.
        /// </summary>
        public static bool CheckSum(string path)
        {
            return true;
        }

        /// <summary>
        /// The writer is chosen by ftype alone, so the extension of filename is ignored. Writing
        /// with XML to "groups.csv" puts XML content in that file, and DeserializeMediaGroupFile
        /// would later route it to the CSV reader because it goes by extension. To round-trip a
        /// file, keep ftype and the extension in agreement.
        /// </summary>
        public static bool MediaProfileStoreToFile(
            DocumentController.FileType ftype, string filename,
           List<MediaGroupObj> mediaProfileList)
        {

            // Any ftype other than XML, including an out-of-range value such as (FileType)7, goes
            // to the CSV writer.
            if (ftype == FileType.XML)
                return XmlReaderWriter.MediaProfileStoreToFile(filename, mediaProfileList);
            else
                return CsvReaderWriter.MediaProfileStoreToFile(filename, mediaProfileList);
        }

        /// <summary>
        /// Same dispatch as MediaProfileStoreToFile, applied to a list of SizeProfileObj; the
        /// writer's bool is returned unchanged.
        /// </summary>
        public static bool SizeProfileStoreToFile(
           DocumentController.FileType ftype, string filename,
           List<SizeProfileObj> sizeProfileList)
        {
            // As with the media writer, the name passed in filename has no effect on which format
            // is written.
            if (ftype == FileType.XML)
                return XmlReaderWriter.SizeProfileStoreToFile(filename, sizeProfileList);
            else
                return CsvReaderWriter.SizeProfileStoreToFile(filename, sizeProfileList);
        }
    }

    /// <summary>
    /// Holds the media-group list and the size-profile list together; both are null until assigned,
    /// and neither setter checks its value.
    /// </summary>
    public class ManageProfilesModeObj
    {
        /// <summary>
        /// Backing field for MediaProfileListObj; assignment keeps the caller's List reference, so
        /// later changes the caller makes to that list show up here too.
        /// </summary>
        private List<MediaGroupObj> _mediaProfileListObj;

        /// <summary>
        /// Despite its name, the elements are MediaGroupObj, the same type
        /// DeserializeMediaGroupFile fills and MediaProfileStoreToFile writes.
        /// </summary>
        public List<MediaGroupObj> MediaProfileListObj
        {
            get { return _mediaProfileListObj; }
            set { _mediaProfileListObj = value; }
        }
        private List<SizeProfileObj> _sizeProfileListObj;

        /// <summary>
        /// Uses the same element type as DeserializeSizeProfileFile and SizeProfileStoreToFile, so
        /// either list can be passed to or filled by those methods directly.
        /// </summary>
        public List<SizeProfileObj> SizeProfileListObj
        {
            get { return _sizeProfileListObj; }
            set { _sizeProfileListObj = value; }
        }

    }
 
    /// <summary>
    /// Per-model limits and capability flags held in plain fields. On construction ModelName is
    /// null, the three limits are 0 and every flag is false, so a model reports nothing as
    /// supported until each flag is set.
    /// </summary>
    public class MediaCatalogModel
    {
        private string _modelName;
        /// <summary>
        /// The three limit fields take any int; nothing here keeps them non-negative or relates
        /// MaxAssignedSizeProfile to MaxSizeProfile.
        /// </summary>
        private int _maxSizeProfile;
        private int _maxMediaProfile;
        private int _maxAssignedSizeProfile;
        /// <summary>
        /// Each Is...Supported flag is a separate field with no link to the others; setting one
        /// never changes another.
        /// </summary>
        private bool _isMediaProfileNameSupported;
        private bool _isDescriptionSupported;
        private bool _isMediaWeightSupported;
        private bool _isColorNameSupported;
        private bool _isTypeDetailsSupported;
        private bool _isTextureSupported;
        private bool _isGrainDirectionSupported;
        private bool _isHoleTypeSupported;
        private bool _isTypeSupported;
        private bool _isFeedDirectionSupported;
        private bool _isPrePrintedSupported;
        private bool _isRecycledContentSupported;
        private bool _isFrontCoatingSupported;
        private bool _isBackCoatingSupported;
        private bool _isMediaProfileDimensionalUnitSupported;

        /// <summary>
        /// The setter accepts null and stores the string as given.
        /// </summary>
        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }
        public int MaxSizeProfile
        {
            get { return _maxSizeProfile; }
            set { _maxSizeProfile = value; }
        }

        public int MaxMediaProfile
        {
            get { return _maxMediaProfile; }
            set { _maxMediaProfile = value; }
        }

        public int MaxAssignedSizeProfile
        {
            get { return _maxAssignedSizeProfile; }
            set { _maxAssignedSizeProfile = value; }
        }

        /// <summary>
        /// All the capability properties below only read or write their backing field; nothing in
        /// this class reads the flags.
        /// </summary>
        public bool IsMediaProfileNameSupported
        {
            get { return _isMediaProfileNameSupported; }
            set { _isMediaProfileNameSupported = value; }
        }

        public bool IsDescriptionSupported
        {
            get { return _isDescriptionSupported; }
            set { _isDescriptionSupported = value; }
        }

        public bool IsMediaWeightSupported
        {
            get { return _isMediaWeightSupported; }
            set { _isMediaWeightSupported = value; }
        }

        public bool IsColorNameSupported
        {
            get { return _isColorNameSupported; }
            set { _isColorNameSupported = value; }
        }

        public bool IsTypeDetailsSupported
        {
            get { return _isTypeDetailsSupported; }
            set { _isTypeDetailsSupported = value; }
        }

        public bool IsTextureSupported
        {
            get { return _isTextureSupported; }
            set { _isTextureSupported = value; }
        }

        public bool IsGrainDirectionSupported
        {
            get { return _isGrainDirectionSupported; }
            set { _isGrainDirectionSupported = value; }
        }

        public bool IsHoleTypeSupported
        {
            get { return _isHoleTypeSupported; }
            set { _isHoleTypeSupported = value; }
        }

        public bool IsTypeSupported
        {
            get { return _isTypeSupported; }
            set { _isTypeSupported = value; }
        }

        public bool IsFeedDirectionSupported
        {
            get { return _isFeedDirectionSupported; }
            set { _isFeedDirectionSupported = value; }
        }

        public bool IsPrePrintedSupported
        {
            get { return _isPrePrintedSupported; }
            set { _isPrePrintedSupported = value; }
        }

        public bool IsRecycledContentSupported
        {
            get { return _isRecycledContentSupported; }
            set { _isRecycledContentSupported = value; }
        }

        public bool IsFrontCoatingSupported
        {
            get { return _isFrontCoatingSupported; }
            set { _isFrontCoatingSupported = value; }
        }

        public bool IsBackCoatingSupported
        {
            get { return _isBackCoatingSupported; }
            set { _isBackCoatingSupported = value; }
        }

        public bool IsMediaProfileDimensionalUnitSupported
        {
            get { return _isMediaProfileDimensionalUnitSupported; }
            set { _isMediaProfileDimensionalUnitSupported = value; }
        }
    }

    /// <summary>
    /// Attributes of one media group. Most values have a companion bool named with a Supported
    /// suffix. Each value and its flag are separate fields, so setting a value leaves its flag
    /// unchanged and the reverse. Strings start as null, numbers as 0, flags as false and enums as
    /// their zero value.
    /// </summary>
    public class GroupInformation
    {
        /// <summary>
        /// Id, Xjmf_attribute, Name and Description have no Supported flag and accept null.
        /// </summary>
        private string _id;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _xjmf_attribute;

        public string Xjmf_attribute
        {
            get { return _xjmf_attribute; }
            set { _xjmf_attribute = value; }
        }
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _description;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// Weight starts at 0 and WeightSupported at false; the two are set independently, so a
        /// caller must set both.
        /// </summary>
        private int _weight;

        public int Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }
        private bool _weightSupported;

        public bool WeightSupported
        {
            get { return _weightSupported; }
            set { _weightSupported = value; }
        }
        /// <summary>
        /// The enum types come from the device-control SOAP namespace; an unassigned field holds
        /// the enum's zero value, whether or not that is a named member.
        /// </summary>
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_COLOR_NAME_TYPE _color_name;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_COLOR_NAME_TYPE Color_name
        {
            get { return _color_name; }
            set { _color_name = value; }
        }
        private bool _color_nameSupported;

        public bool Color_nameSupported
        {
            get { return _color_nameSupported; }
            set { _color_nameSupported = value; }
        }
        /// <summary>
        /// Custom_color_name has no Supported flag of its own, unlike Color_name, and is stored
        /// independently of it.
        /// </summary>
        private string _custom_color_name;

        public string Custom_color_name
        {
            get { return _custom_color_name; }
            set { _custom_color_name = value; }
        }
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_TAB_ORDER_TYPE _tab_collation_order;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_TAB_ORDER_TYPE Tab_collation_order
        {
            get { return _tab_collation_order; }
            set { _tab_collation_order = value; }
        }
        private bool _tab_collation_orderSupported;

        public bool Tab_collation_orderSupported
        {
            get { return _tab_collation_orderSupported; }
            set { _tab_collation_orderSupported = value; }
        }
        /// <summary>
        /// The tab measurements Tab_width, Tab_extension_distance and Tab_offset are doubles, while
        /// Tab_per_bank is an int, so it cannot hold a fraction.
        /// </summary>
        private double _tab_width;

        public double Tab_width
        {
            get { return _tab_width; }
            set { _tab_width = value; }
        }
        private bool _tab_widthSupported;

        public bool Tab_widthSupported
        {
            get { return _tab_widthSupported; }
            set { _tab_widthSupported = value; }
        }
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_TAB_EDGE_TYPE _tab_edge;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_TAB_EDGE_TYPE Tab_edge
        {
            get { return _tab_edge; }
            set { _tab_edge = value; }
        }
        private bool _tab_edgeSupported;

        public bool Tab_edgeSupported
        {
            get { return _tab_edgeSupported; }
            set { _tab_edgeSupported = value; }
        }
        private double _tab_extension_distance;

        public double Tab_extension_distance
        {
            get { return _tab_extension_distance; }
            set { _tab_extension_distance = value; }
        }
        private bool _tab_extension_distanceSupported;

        public bool Tab_extension_distanceSupported
        {
            get { return _tab_extension_distanceSupported; }
            set { _tab_extension_distanceSupported = value; }
        }
        private double _tab_offset;

        public double Tab_offset
        {
            get { return _tab_offset; }
            set { _tab_offset = value; }
        }
        private bool _tab_offsetSupported;

        public bool Tab_offsetSupported
        {
            get { return _tab_offsetSupported; }
            set { _tab_offsetSupported = value; }
        }
        private int _tab_per_bank;

        public int Tab_per_bank
        {
            get { return _tab_per_bank; }
            set { _tab_per_bank = value; }
        }
        private bool _tab_per_bankSupported;

        public bool Tab_per_bankSupported
        {
            get { return _tab_per_bankSupported; }
            set { _tab_per_bankSupported = value; }
        }
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_TEXTURE_TYPE _texture;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_TEXTURE_TYPE Texture
        {
            get { return _texture; }
            set { _texture = value; }
        }
        private bool _textureSupported;

        public bool TextureSupported
        {
            get { return _textureSupported; }
            set { _textureSupported = value; }
        }
        /// <summary>
        /// Brightness is stored as a whole number; the setter applies no range.
        /// </summary>
        private int _brightness;

        public int Brightness
        {
            get { return _brightness; }
            set { _brightness = value; }
        }
        private bool _brightnessSupported;

        public bool BrightnessSupported
        {
            get { return _brightnessSupported; }
            set { _brightnessSupported = value; }
        }
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_HOLE_TYPE _hole_type;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_HOLE_TYPE Hole_type
        {
            get { return _hole_type; }
            set { _hole_type = value; }
        }
        private bool _hole_typeSupported;

        public bool Hole_typeSupported
        {
            get { return _hole_typeSupported; }
            set { _hole_typeSupported = value; }
        }
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_PAPER_TYPE _paper_type;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_PAPER_TYPE Paper_type
        {
            get { return _paper_type; }
            set { _paper_type = value; }
        }
        private bool _paper_typeSupported;

        public bool Paper_typeSupported
        {
            get { return _paper_typeSupported; }
            set { _paper_typeSupported = value; }
        }
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_PAPER_DETAIL_TYPE _paper_type_detail;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_PAPER_DETAIL_TYPE Paper_type_detail
        {
            get { return _paper_type_detail; }
            set { _paper_type_detail = value; }
        }
        private bool _paper_type_detailSupported;

        public bool Paper_type_detailSupported
        {
            get { return _paper_type_detailSupported; }
            set { _paper_type_detailSupported = value; }
        }
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_PRINTING_TECHNOLOGY_TYPE _printing_technology;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_PRINTING_TECHNOLOGY_TYPE Printing_technology
        {
            get { return _printing_technology; }
            set { _printing_technology = value; }
        }
        private bool _printing_technologySupported;

        public bool Printing_technologySupported
        {
            get { return _printing_technologySupported; }
            set { _printing_technologySupported = value; }
        }
        private int _set_count;

        public int Set_count
        {
            get { return _set_count; }
            set { _set_count = value; }
        }
        private bool _set_countSupported;

        public bool Set_countSupported
        {
            get { return _set_countSupported; }
            set { _set_countSupported = value; }
        }
        /// <summary>
        /// The front and back colour profile strings have no Supported flags, unlike most other
        /// fields here.
        /// </summary>
        private string _media_front_color_profile;

        public string Media_front_color_profile
        {
            get { return _media_front_color_profile; }
            set { _media_front_color_profile = value; }
        }
        private string _media_back_color_profile;

        public string Media_back_color_profile
        {
            get { return _media_back_color_profile; }
            set { _media_back_color_profile = value; }
        }
        /// <summary>
        /// Thickness is an int, while the opacity level and CIE Lab fields further down are
        /// doubles.
        /// </summary>
        private int _thickness;

        public int Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }
        private bool _thicknessSupported;

        public bool ThicknessSupported
        {
            get { return _thicknessSupported; }
            set { _thicknessSupported = value; }
        }
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_IN_TRAY_TYPE _in_tray;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_IN_TRAY_TYPE In_tray
        {
            get { return _in_tray; }
            set { _in_tray = value; }
        }
        private bool _in_traySupported;

        public bool In_traySupported
        {
            get { return _in_traySupported; }
            set { _in_traySupported = value; }
        }
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_US_BASIC_SIZE_TYPE _us_basic_size;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_US_BASIC_SIZE_TYPE Us_basic_size
        {
            get { return _us_basic_size; }
            set { _us_basic_size = value; }
        }
        private bool _us_basic_sizeSupported;

        public bool Us_basic_sizeSupported
        {
            get { return _us_basic_sizeSupported; }
            set { _us_basic_sizeSupported = value; }
        }
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_IMAGEABLE_SIDE_TYPE _imageable_sides;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_IMAGEABLE_SIDE_TYPE Imageable_sides
        {
            get { return _imageable_sides; }
            set { _imageable_sides = value; }
        }
        private bool _imageable_sidesSupported;

        public bool Imageable_sidesSupported
        {
            get { return _imageable_sidesSupported; }
            set { _imageable_sidesSupported = value; }
        }
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_GRADE_TYPE _grade;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_GRADE_TYPE Grade
        {
            get { return _grade; }
            set { _grade = value; }
        }
        private bool _gradeSupported;

        public bool GradeSupported
        {
            get { return _gradeSupported; }
            set { _gradeSupported = value; }
        }
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_OPACITY_TYPE _opacity;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_OPACITY_TYPE Opacity
        {
            get { return _opacity; }
            set { _opacity = value; }
        }
        private bool _opacitySupported;

        public bool OpacitySupported
        {
            get { return _opacitySupported; }
            set { _opacitySupported = value; }
        }
        private double _opacity_level;

        public double Opacity_level
        {
            get { return _opacity_level; }
            set { _opacity_level = value; }
        }
        private bool _opacity_levelSupported;

        public bool Opacity_levelSupported
        {
            get { return _opacity_levelSupported; }
            set { _opacity_levelSupported = value; }
        }
        /// <summary>
        /// Pre_printed is an int rather than a bool, so values other than 0 and 1 are stored
        /// unchanged.
        /// </summary>
        private int _pre_printed;

        public int Pre_printed
        {
            get { return _pre_printed; }
            set { _pre_printed = value; }
        }
        private bool _pre_printedSupported;

        public bool Pre_printedSupported
        {
            get { return _pre_printedSupported; }
            set { _pre_printedSupported = value; }
        }
        /// <summary>
        /// Recycled_content takes any int; no range is enforced here.
        /// </summary>
        private int _recycled_content;

        public int Recycled_content
        {
            get { return _recycled_content; }
            set { _recycled_content = value; }
        }
        private bool _recycled_contentSupported;

        public bool Recycled_contentSupported
        {
            get { return _recycled_contentSupported; }
            set { _recycled_contentSupported = value; }
        }
        /// <summary>
        /// Front_coating and Back_coating share the MEDIA_PROFILE_COATING_TYPE enum, so a value can
        /// be copied from one side to the other without conversion.
        /// </summary>
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_COATING_TYPE _front_coating;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_COATING_TYPE Front_coating
        {
            get { return _front_coating; }
            set { _front_coating = value; }
        }
        private bool _front_coatingSupported;

        public bool Front_coatingSupported
        {
            get { return _front_coatingSupported; }
            set { _front_coatingSupported = value; }
        }
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_COATING_TYPE _back_coating;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_COATING_TYPE Back_coating
        {
            get { return _back_coating; }
            set { _back_coating = value; }
        }
        private bool _back_coatingSupported;

        public bool Back_coatingSupported
        {
            get { return _back_coatingSupported; }
            set { _back_coatingSupported = value; }
        }
        /// <summary>
        /// The CIE tint and whiteness values are ints, while the three CIE Lab components below are
        /// doubles.
        /// </summary>
        private int _cie_tint;

        public int Cie_tint
        {
            get { return _cie_tint; }
            set { _cie_tint = value; }
        }
        private bool _cie_tintSupported;

        public bool Cie_tintSupported
        {
            get { return _cie_tintSupported; }
            set { _cie_tintSupported = value; }
        }
        private int _cie_whiteness;

        public int Cie_whiteness
        {
            get { return _cie_whiteness; }
            set { _cie_whiteness = value; }
        }
        private bool _cie_whitenessSupported;

        public bool Cie_whitenessSupported
        {
            get { return _cie_whitenessSupported; }
            set { _cie_whitenessSupported = value; }
        }
        /// <summary>
        /// The front and back gloss values are separate ints with separate flags; setting one side
        /// does not affect the other.
        /// </summary>
        private int _front_gloss_value;

        public int Front_gloss_value
        {
            get { return _front_gloss_value; }
            set { _front_gloss_value = value; }
        }
        private bool _front_gloss_valueSupported;

        public bool Front_gloss_valueSupported
        {
            get { return _front_gloss_valueSupported; }
            set { _front_gloss_valueSupported = value; }
        }
        private int _back_gloss_value;

        public int Back_gloss_value
        {
            get { return _back_gloss_value; }
            set { _back_gloss_value = value; }
        }
        private bool _back_gloss_valueSupported;

        public bool Back_gloss_valueSupported
        {
            get { return _back_gloss_valueSupported; }
            set { _back_gloss_valueSupported = value; }
        }
        /// <summary>
        /// The backing field is spelled with an upper-case L, while the property Cie_lab_color_l
        /// and its flag use a lower-case l; a text search for this value needs both spellings.
        /// </summary>
        private double _cie_lab_color_L;

        public double Cie_lab_color_l
        {
            get { return _cie_lab_color_L; }
            set { _cie_lab_color_L = value; }
        }
        private bool _cie_lab_color_lSupported;

        public bool Cie_lab_color_lSupported
        {
            get { return _cie_lab_color_lSupported; }
            set { _cie_lab_color_lSupported = value; }
        }
        /// <summary>
        /// The a and b components follow the same value-plus-flag pattern as L, each with its own
        /// independent flag.
        /// </summary>
        private double _cie_lab_color_a;

        public double Cie_lab_color_a
        {
            get { return _cie_lab_color_a; }
            set { _cie_lab_color_a = value; }
        }
        private bool _cie_lab_color_aSupported;

        public bool Cie_lab_color_aSupported
        {
            get { return _cie_lab_color_aSupported; }
            set { _cie_lab_color_aSupported = value; }
        }
        private double _cie_lab_color_b;

        public double Cie_lab_color_b
        {
            get { return _cie_lab_color_b; }
            set { _cie_lab_color_b = value; }
        }
        private bool _cie_lab_color_bSupported;

        public bool Cie_lab_color_bSupported
        {
            get { return _cie_lab_color_bSupported; }
            set { _cie_lab_color_bSupported = value; }
        }
        /// <summary>
        /// Media_unit comes last and follows the same pattern: an enum value from the SOAP
        /// namespace plus an independent Supported flag.
        /// </summary>
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_MEDIA_UNIT_TYPE _media_unit;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.MEDIA_PROFILE_MEDIA_UNIT_TYPE Media_unit
        {
            get { return _media_unit; }
            set { _media_unit = value; }
        }
        private bool _media_unitSupported;

        public bool Media_unitSupported
        {
            get { return _media_unitSupported; }
            set { _media_unitSupported = value; }
        }
    }
}
