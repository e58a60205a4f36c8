using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public class MEDIA_PROFILE_GROUP_ATTRIBUTE_ENTRY
    {

        private string nameField;

        private string descriptionField;

        private int weightField;

        private bool weightFieldSpecified;

        private MEDIA_PROFILE_COLOR_NAME_TYPE color_nameField;

        private bool color_nameFieldSpecified;

        private string custom_color_nameField;

        private MEDIA_PROFILE_TAB_ORDER_TYPE tab_collation_orderField;

        private bool tab_collation_orderFieldSpecified;

        private double tab_widthField;

        private bool tab_widthFieldSpecified;

        private MEDIA_PROFILE_TAB_EDGE_TYPE tab_edgeField;

        private bool tab_edgeFieldSpecified;

        private double tab_extension_distanceField;

        private bool tab_extension_distanceFieldSpecified;

        private double tab_offsetField;

        private bool tab_offsetFieldSpecified;

        private int tab_per_bankField;

        private bool tab_per_bankFieldSpecified;

        private MEDIA_PROFILE_TEXTURE_TYPE textureField;

        private bool textureFieldSpecified;

        private int brightnessField;

        private bool brightnessFieldSpecified;

        private MEDIA_PROFILE_HOLE_TYPE hole_typeField;

        private bool hole_typeFieldSpecified;

        private MEDIA_PROFILE_PAPER_TYPE paper_typeField;

        private bool paper_typeFieldSpecified;

        private MEDIA_PROFILE_PAPER_DETAIL_TYPE paper_type_detailField;

        private bool paper_type_detailFieldSpecified;

        private MEDIA_PROFILE_PRINTING_TECHNOLOGY_TYPE printing_technologyField;

        private bool printing_technologyFieldSpecified;

        private int set_countField;

        private bool set_countFieldSpecified;

        private string media_front_color_profileField;

        private string media_back_color_profileField;

        private int thicknessField;

        private bool thicknessFieldSpecified;

        private MEDIA_PROFILE_IN_TRAY_TYPE in_trayField;

        private bool in_trayFieldSpecified;

        private MEDIA_PROFILE_US_BASIC_SIZE_TYPE us_basic_sizeField;

        private bool us_basic_sizeFieldSpecified;

        private MEDIA_PROFILE_IMAGEABLE_SIDE_TYPE imageable_sidesField;

        private bool imageable_sidesFieldSpecified;

        private MEDIA_PROFILE_GRADE_TYPE gradeField;

        private bool gradeFieldSpecified;

        private MEDIA_PROFILE_OPACITY_TYPE opacityField;

        private bool opacityFieldSpecified;

        private double opacity_levelField;

        private bool opacity_levelFieldSpecified;

        private int pre_printedField;

        private bool pre_printedFieldSpecified;

        private int recycled_contentField;

        private bool recycled_contentFieldSpecified;

        private MEDIA_PROFILE_COATING_TYPE front_coatingField;

        private bool front_coatingFieldSpecified;

        private MEDIA_PROFILE_COATING_TYPE back_coatingField;

        private bool back_coatingFieldSpecified;

        private int cie_tintField;

        private bool cie_tintFieldSpecified;

        private int cie_whitenessField;

        private bool cie_whitenessFieldSpecified;

        private int front_gloss_valueField;

        private bool front_gloss_valueFieldSpecified;

        private int back_gloss_valueField;

        private bool back_gloss_valueFieldSpecified;

        private double cie_lab_color_lField;

        private bool cie_lab_color_lFieldSpecified;

        private double cie_lab_color_aField;

        private bool cie_lab_color_aFieldSpecified;

        private double cie_lab_color_bField;

        private bool cie_lab_color_bFieldSpecified;

        private MEDIA_PROFILE_MEDIA_UNIT_TYPE media_unitField;

        private bool media_unitFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int weight
        {
            get
            {
                return this.weightField;
            }
            set
            {
                this.weightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weightSpecified
        {
            get
            {
                return this.weightFieldSpecified;
            }
            set
            {
                this.weightFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_COLOR_NAME_TYPE color_name
        {
            get
            {
                return this.color_nameField;
            }
            set
            {
                this.color_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool color_nameSpecified
        {
            get
            {
                return this.color_nameFieldSpecified;
            }
            set
            {
                this.color_nameFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string custom_color_name
        {
            get
            {
                return this.custom_color_nameField;
            }
            set
            {
                this.custom_color_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_TAB_ORDER_TYPE tab_collation_order
        {
            get
            {
                return this.tab_collation_orderField;
            }
            set
            {
                this.tab_collation_orderField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tab_collation_orderSpecified
        {
            get
            {
                return this.tab_collation_orderFieldSpecified;
            }
            set
            {
                this.tab_collation_orderFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double tab_width
        {
            get
            {
                return this.tab_widthField;
            }
            set
            {
                this.tab_widthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tab_widthSpecified
        {
            get
            {
                return this.tab_widthFieldSpecified;
            }
            set
            {
                this.tab_widthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_TAB_EDGE_TYPE tab_edge
        {
            get
            {
                return this.tab_edgeField;
            }
            set
            {
                this.tab_edgeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tab_edgeSpecified
        {
            get
            {
                return this.tab_edgeFieldSpecified;
            }
            set
            {
                this.tab_edgeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double tab_extension_distance
        {
            get
            {
                return this.tab_extension_distanceField;
            }
            set
            {
                this.tab_extension_distanceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tab_extension_distanceSpecified
        {
            get
            {
                return this.tab_extension_distanceFieldSpecified;
            }
            set
            {
                this.tab_extension_distanceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double tab_offset
        {
            get
            {
                return this.tab_offsetField;
            }
            set
            {
                this.tab_offsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tab_offsetSpecified
        {
            get
            {
                return this.tab_offsetFieldSpecified;
            }
            set
            {
                this.tab_offsetFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int tab_per_bank
        {
            get
            {
                return this.tab_per_bankField;
            }
            set
            {
                this.tab_per_bankField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tab_per_bankSpecified
        {
            get
            {
                return this.tab_per_bankFieldSpecified;
            }
            set
            {
                this.tab_per_bankFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_TEXTURE_TYPE texture
        {
            get
            {
                return this.textureField;
            }
            set
            {
                this.textureField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool textureSpecified
        {
            get
            {
                return this.textureFieldSpecified;
            }
            set
            {
                this.textureFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int brightness
        {
            get
            {
                return this.brightnessField;
            }
            set
            {
                this.brightnessField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool brightnessSpecified
        {
            get
            {
                return this.brightnessFieldSpecified;
            }
            set
            {
                this.brightnessFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_HOLE_TYPE hole_type
        {
            get
            {
                return this.hole_typeField;
            }
            set
            {
                this.hole_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hole_typeSpecified
        {
            get
            {
                return this.hole_typeFieldSpecified;
            }
            set
            {
                this.hole_typeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_PAPER_TYPE paper_type
        {
            get
            {
                return this.paper_typeField;
            }
            set
            {
                this.paper_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paper_typeSpecified
        {
            get
            {
                return this.paper_typeFieldSpecified;
            }
            set
            {
                this.paper_typeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_PAPER_DETAIL_TYPE paper_type_detail
        {
            get
            {
                return this.paper_type_detailField;
            }
            set
            {
                this.paper_type_detailField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paper_type_detailSpecified
        {
            get
            {
                return this.paper_type_detailFieldSpecified;
            }
            set
            {
                this.paper_type_detailFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_PRINTING_TECHNOLOGY_TYPE printing_technology
        {
            get
            {
                return this.printing_technologyField;
            }
            set
            {
                this.printing_technologyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool printing_technologySpecified
        {
            get
            {
                return this.printing_technologyFieldSpecified;
            }
            set
            {
                this.printing_technologyFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int set_count
        {
            get
            {
                return this.set_countField;
            }
            set
            {
                this.set_countField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool set_countSpecified
        {
            get
            {
                return this.set_countFieldSpecified;
            }
            set
            {
                this.set_countFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string media_front_color_profile
        {
            get
            {
                return this.media_front_color_profileField;
            }
            set
            {
                this.media_front_color_profileField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string media_back_color_profile
        {
            get
            {
                return this.media_back_color_profileField;
            }
            set
            {
                this.media_back_color_profileField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int thickness
        {
            get
            {
                return this.thicknessField;
            }
            set
            {
                this.thicknessField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool thicknessSpecified
        {
            get
            {
                return this.thicknessFieldSpecified;
            }
            set
            {
                this.thicknessFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_IN_TRAY_TYPE in_tray
        {
            get
            {
                return this.in_trayField;
            }
            set
            {
                this.in_trayField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool in_traySpecified
        {
            get
            {
                return this.in_trayFieldSpecified;
            }
            set
            {
                this.in_trayFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_US_BASIC_SIZE_TYPE us_basic_size
        {
            get
            {
                return this.us_basic_sizeField;
            }
            set
            {
                this.us_basic_sizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool us_basic_sizeSpecified
        {
            get
            {
                return this.us_basic_sizeFieldSpecified;
            }
            set
            {
                this.us_basic_sizeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_IMAGEABLE_SIDE_TYPE imageable_sides
        {
            get
            {
                return this.imageable_sidesField;
            }
            set
            {
                this.imageable_sidesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool imageable_sidesSpecified
        {
            get
            {
                return this.imageable_sidesFieldSpecified;
            }
            set
            {
                this.imageable_sidesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_GRADE_TYPE grade
        {
            get
            {
                return this.gradeField;
            }
            set
            {
                this.gradeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gradeSpecified
        {
            get
            {
                return this.gradeFieldSpecified;
            }
            set
            {
                this.gradeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_OPACITY_TYPE opacity
        {
            get
            {
                return this.opacityField;
            }
            set
            {
                this.opacityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool opacitySpecified
        {
            get
            {
                return this.opacityFieldSpecified;
            }
            set
            {
                this.opacityFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double opacity_level
        {
            get
            {
                return this.opacity_levelField;
            }
            set
            {
                this.opacity_levelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool opacity_levelSpecified
        {
            get
            {
                return this.opacity_levelFieldSpecified;
            }
            set
            {
                this.opacity_levelFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int pre_printed
        {
            get
            {
                return this.pre_printedField;
            }
            set
            {
                this.pre_printedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pre_printedSpecified
        {
            get
            {
                return this.pre_printedFieldSpecified;
            }
            set
            {
                this.pre_printedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int recycled_content
        {
            get
            {
                return this.recycled_contentField;
            }
            set
            {
                this.recycled_contentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recycled_contentSpecified
        {
            get
            {
                return this.recycled_contentFieldSpecified;
            }
            set
            {
                this.recycled_contentFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_COATING_TYPE front_coating
        {
            get
            {
                return this.front_coatingField;
            }
            set
            {
                this.front_coatingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool front_coatingSpecified
        {
            get
            {
                return this.front_coatingFieldSpecified;
            }
            set
            {
                this.front_coatingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_COATING_TYPE back_coating
        {
            get
            {
                return this.back_coatingField;
            }
            set
            {
                this.back_coatingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool back_coatingSpecified
        {
            get
            {
                return this.back_coatingFieldSpecified;
            }
            set
            {
                this.back_coatingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int cie_tint
        {
            get
            {
                return this.cie_tintField;
            }
            set
            {
                this.cie_tintField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cie_tintSpecified
        {
            get
            {
                return this.cie_tintFieldSpecified;
            }
            set
            {
                this.cie_tintFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int cie_whiteness
        {
            get
            {
                return this.cie_whitenessField;
            }
            set
            {
                this.cie_whitenessField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cie_whitenessSpecified
        {
            get
            {
                return this.cie_whitenessFieldSpecified;
            }
            set
            {
                this.cie_whitenessFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int front_gloss_value
        {
            get
            {
                return this.front_gloss_valueField;
            }
            set
            {
                this.front_gloss_valueField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool front_gloss_valueSpecified
        {
            get
            {
                return this.front_gloss_valueFieldSpecified;
            }
            set
            {
                this.front_gloss_valueFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public int back_gloss_value
        {
            get
            {
                return this.back_gloss_valueField;
            }
            set
            {
                this.back_gloss_valueField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool back_gloss_valueSpecified
        {
            get
            {
                return this.back_gloss_valueFieldSpecified;
            }
            set
            {
                this.back_gloss_valueFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double cie_lab_color_l
        {
            get
            {
                return this.cie_lab_color_lField;
            }
            set
            {
                this.cie_lab_color_lField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cie_lab_color_lSpecified
        {
            get
            {
                return this.cie_lab_color_lFieldSpecified;
            }
            set
            {
                this.cie_lab_color_lFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double cie_lab_color_a
        {
            get
            {
                return this.cie_lab_color_aField;
            }
            set
            {
                this.cie_lab_color_aField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cie_lab_color_aSpecified
        {
            get
            {
                return this.cie_lab_color_aFieldSpecified;
            }
            set
            {
                this.cie_lab_color_aFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public double cie_lab_color_b
        {
            get
            {
                return this.cie_lab_color_bField;
            }
            set
            {
                this.cie_lab_color_bField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cie_lab_color_bSpecified
        {
            get
            {
                return this.cie_lab_color_bFieldSpecified;
            }
            set
            {
                this.cie_lab_color_bFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public MEDIA_PROFILE_MEDIA_UNIT_TYPE media_unit
        {
            get
            {
                return this.media_unitField;
            }
            set
            {
                this.media_unitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool media_unitSpecified
        {
            get
            {
                return this.media_unitFieldSpecified;
            }
            set
            {
                this.media_unitFieldSpecified = value;
            }
        }
    }
}
