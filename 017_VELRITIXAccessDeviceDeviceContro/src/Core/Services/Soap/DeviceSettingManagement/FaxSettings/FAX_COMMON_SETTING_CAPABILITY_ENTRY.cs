namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class FAX_COMMON_SETTING_CAPABILITY_ENTRY {
    
    private LOCAL_FAX_NAME_FOR_COMMUNICATION_CAPABILITY_ENTRY local_fax_name_for_communicationField;
    
    private LOCAL_FAX_NAME_CAPABILITY_ENTRY local_fax_nameField;
    
    private FAX_MEDIA_TYPE_CAPABILITY_ENTRY fax_media_typeField;
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY use_mp_trayField;
    
    private REDUCE_RX_SIZE_TYPE_CAPABILITY_ENTRY reduce_rx_sizeField;
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY _2in1_receiveField;
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY duplex_receiveField;
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY receive_date_timeField;
    
    private TTI_SETTING_CAPABILITY_ENTRY tti_settingField;
    
    private OUTPUT_SETTING_CAPABILITY_ENTRY output_settingField;
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY using_department_nameField;
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY receive_bulk_printField;
    
    public LOCAL_FAX_NAME_FOR_COMMUNICATION_CAPABILITY_ENTRY local_fax_name_for_communication {
        get {
            return this.local_fax_name_for_communicationField;
        }
        set {
            this.local_fax_name_for_communicationField = value;
        }
    }
    
    public LOCAL_FAX_NAME_CAPABILITY_ENTRY local_fax_name {
        get {
            return this.local_fax_nameField;
        }
        set {
            this.local_fax_nameField = value;
        }
    }
    
    public FAX_MEDIA_TYPE_CAPABILITY_ENTRY fax_media_type {
        get {
            return this.fax_media_typeField;
        }
        set {
            this.fax_media_typeField = value;
        }
    }
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY use_mp_tray {
        get {
            return this.use_mp_trayField;
        }
        set {
            this.use_mp_trayField = value;
        }
    }
    
    public REDUCE_RX_SIZE_TYPE_CAPABILITY_ENTRY reduce_rx_size {
        get {
            return this.reduce_rx_sizeField;
        }
        set {
            this.reduce_rx_sizeField = value;
        }
    }
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY _2in1_receive {
        get {
            return this._2in1_receiveField;
        }
        set {
            this._2in1_receiveField = value;
        }
    }
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY duplex_receive {
        get {
            return this.duplex_receiveField;
        }
        set {
            this.duplex_receiveField = value;
        }
    }
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY receive_date_time {
        get {
            return this.receive_date_timeField;
        }
        set {
            this.receive_date_timeField = value;
        }
    }
    
    public TTI_SETTING_CAPABILITY_ENTRY tti_setting {
        get {
            return this.tti_settingField;
        }
        set {
            this.tti_settingField = value;
        }
    }
    
    public OUTPUT_SETTING_CAPABILITY_ENTRY output_setting {
        get {
            return this.output_settingField;
        }
        set {
            this.output_settingField = value;
        }
    }
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY using_department_name {
        get {
            return this.using_department_nameField;
        }
        set {
            this.using_department_nameField = value;
        }
    }
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY receive_bulk_print {
        get {
            return this.receive_bulk_printField;
        }
        set {
            this.receive_bulk_printField = value;
        }
    }
}
