using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[Serializable]
[GeneratedCode("xsd", "4.0.30319.17929")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class COPY_JOB_SETTING_ENTRY
{
    private COPY_MODE_TYPE copy_modeField;

    private bool copy_modeFieldSpecified;

    private ON_OFF_TYPE auto_orientationField;

    private bool auto_orientationFieldSpecified;

    private ON_OFF_TYPE recopy_reservationField;

    private bool recopy_reservationFieldSpecified;

    private AUTO_ORIENTATION_ACTION_TYPE auto_orientation_actionField;

    private bool auto_orientation_actionFieldSpecified;

    private DOCUMENT_PROCESSOR_COPY_MODE_TYPE document_processor_copy_modeField;

    private bool document_processor_copy_modeFieldSpecified;

    private TABLE_COPY_MODE_TYPE table_copy_modeField;

    private bool table_copy_modeFieldSpecified;

    private PAGE_INSERT_FEEDER_TYPE page_insert_feederField;

    private bool page_insert_feederFieldSpecified;

    private ID_CARD_COPY_LAYOUT_TYPE id_card_copy_layoutField;

    private bool id_card_copy_layoutFieldSpecified;

    private ID_CARD_COPY_ORIGINAL_SIZE_TYPE id_card_copy_original_sizeField;

    private bool id_card_copy_original_sizeFieldSpecified;

    public COPY_MODE_TYPE copy_mode
    {
        get
        {
            return copy_modeField;
        }
        set
        {
            copy_modeField = value;
        }
    }

    [XmlIgnore]
    public bool copy_modeSpecified
    {
        get
        {
            return copy_modeFieldSpecified;
        }
        set
        {
            copy_modeFieldSpecified = value;
        }
    }

    public ON_OFF_TYPE auto_orientation
    {
        get
        {
            return auto_orientationField;
        }
        set
        {
            auto_orientationField = value;
        }
    }

    [XmlIgnore]
    public bool auto_orientationSpecified
    {
        get
        {
            return auto_orientationFieldSpecified;
        }
        set
        {
            auto_orientationFieldSpecified = value;
        }
    }

    public ON_OFF_TYPE recopy_reservation
    {
        get
        {
            return recopy_reservationField;
        }
        set
        {
            recopy_reservationField = value;
        }
    }

    [XmlIgnore]
    public bool recopy_reservationSpecified
    {
        get
        {
            return recopy_reservationFieldSpecified;
        }
        set
        {
            recopy_reservationFieldSpecified = value;
        }
    }

    public AUTO_ORIENTATION_ACTION_TYPE auto_orientation_action
    {
        get
        {
            return auto_orientation_actionField;
        }
        set
        {
            auto_orientation_actionField = value;
        }
    }

    [XmlIgnore]
    public bool auto_orientation_actionSpecified
    {
        get
        {
            return auto_orientation_actionFieldSpecified;
        }
        set
        {
            auto_orientation_actionFieldSpecified = value;
        }
    }

    public DOCUMENT_PROCESSOR_COPY_MODE_TYPE document_processor_copy_mode
    {
        get
        {
            return document_processor_copy_modeField;
        }
        set
        {
            document_processor_copy_modeField = value;
        }
    }

    [XmlIgnore]
    public bool document_processor_copy_modeSpecified
    {
        get
        {
            return document_processor_copy_modeFieldSpecified;
        }
        set
        {
            document_processor_copy_modeFieldSpecified = value;
        }
    }

    public TABLE_COPY_MODE_TYPE table_copy_mode
    {
        get
        {
            return table_copy_modeField;
        }
        set
        {
            table_copy_modeField = value;
        }
    }

    [XmlIgnore]
    public bool table_copy_modeSpecified
    {
        get
        {
            return table_copy_modeFieldSpecified;
        }
        set
        {
            table_copy_modeFieldSpecified = value;
        }
    }

    public PAGE_INSERT_FEEDER_TYPE page_insert_feeder
    {
        get
        {
            return page_insert_feederField;
        }
        set
        {
            page_insert_feederField = value;
        }
    }

    [XmlIgnore]
    public bool page_insert_feederSpecified
    {
        get
        {
            return page_insert_feederFieldSpecified;
        }
        set
        {
            page_insert_feederFieldSpecified = value;
        }
    }

    public ID_CARD_COPY_LAYOUT_TYPE id_card_copy_layout
    {
        get
        {
            return id_card_copy_layoutField;
        }
        set
        {
            id_card_copy_layoutField = value;
        }
    }

    [XmlIgnore]
    public bool id_card_copy_layoutSpecified
    {
        get
        {
            return id_card_copy_layoutFieldSpecified;
        }
        set
        {
            id_card_copy_layoutFieldSpecified = value;
        }
    }

    [XmlElement]
    public ID_CARD_COPY_ORIGINAL_SIZE_TYPE id_card_copy_original_size
    {
        get
        {
            return id_card_copy_original_sizeField;
        }
        set
        {
            id_card_copy_original_sizeField = value;
        }
    }

    [XmlIgnore]
    public bool id_card_copy_original_sizeSpecified
    {
        get
        {
            return id_card_copy_original_sizeFieldSpecified;
        }
        set
        {
            id_card_copy_original_sizeFieldSpecified = value;
        }
    }
}
