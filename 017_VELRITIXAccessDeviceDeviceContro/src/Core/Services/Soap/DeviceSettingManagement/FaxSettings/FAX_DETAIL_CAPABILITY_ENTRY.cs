namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/fax_setting")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class FAX_DETAIL_CAPABILITY_ENTRY {
    
    private LOCAL_PHONE_NUMBER_SETTING_CAPABILITY_ENTRY local_phone_numberField;
    
    private FAX_LINE_SETTING_CAPABILITY_ENTRY fax_lineField;
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY local_fax_idField;
    
    private FAX_VOLUME_TYPE_CAPABILITY_ENTRY speaker_volumeField;
    
    private FAX_VOLUME_TYPE_CAPABILITY_ENTRY monitor_volumeField;
    
    private BELL_SETTING_CAPABILITY_ENTRY bell_settingField;
    
    private RECEIVE_MODE_TYPE_CAPABILITY_ENTRY receive_modeField;
    
    private DRD_PATTERN_TYPE_CAPABILITY_ENTRY drd_patternField;
    
    private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY remote_switch_dial_numberField;
    
    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY redial_frequencyField;
    
    private DIAL_IN_SETTING_CAPABILITY_ENTRY dial_inField;
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY f_netField;
    
    private RECEIVE_PORT_TYPE_CAPABILITY_ENTRY receive_portField;
    
    private UNUSABLE_TIME_SETTING_CAPABILITY_ENTRY unusable_time_settingField;
    
    private ENCRYPT_RECEIVE_CAPABILITY_ENTRY encrypt_receiveField;
    
    private ENCRYPTION_KEY_CAPABILITY_ENTRY encryption_key_settingField;
    
    private NUMBER_DISPLAY_CAPABILITY_ENTRY number_displayField;
    
    private ECM_TX_CAPABILITY_ENTRY ecm_txField;
    
    private TX_START_SPEED_CAPABILITY_ENTRY tx_start_speedField;
    
    private ECM_RX_CAPABILITY_ENTRY ecm_rxField;
    
    private CASSETTE_TYPE_CAPABILITY_ENTRY paper_feeder_for_faxField;
    
    private RX_START_SPEED_CAPABILITY_ENTRY rx_start_speedField;
    
    private TABLE_SCAN_SETTING_TYPE_CAPABILITY_ENTRY table_scan_settingField;

    public CASSETTE_TYPE_CAPABILITY_ENTRY paper_feeder_for_fax {
        get {
            return this.paper_feeder_for_faxField;
        }
        set {
            this.paper_feeder_for_faxField = value;
        }
    }
    
    public LOCAL_PHONE_NUMBER_SETTING_CAPABILITY_ENTRY local_phone_number {
        get {
            return this.local_phone_numberField;
        }
        set {
            this.local_phone_numberField = value;
        }
    }
    
    public FAX_LINE_SETTING_CAPABILITY_ENTRY fax_line {
        get {
            return this.fax_lineField;
        }
        set {
            this.fax_lineField = value;
        }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY local_fax_id {
        get {
            return this.local_fax_idField;
        }
        set {
            this.local_fax_idField = value;
        }
    }
    
    public FAX_VOLUME_TYPE_CAPABILITY_ENTRY speaker_volume {
        get {
            return this.speaker_volumeField;
        }
        set {
            this.speaker_volumeField = value;
        }
    }
    
    public FAX_VOLUME_TYPE_CAPABILITY_ENTRY monitor_volume {
        get {
            return this.monitor_volumeField;
        }
        set {
            this.monitor_volumeField = value;
        }
    }
    
    public BELL_SETTING_CAPABILITY_ENTRY bell_setting {
        get {
            return this.bell_settingField;
        }
        set {
            this.bell_settingField = value;
        }
    }
    
    public RECEIVE_MODE_TYPE_CAPABILITY_ENTRY receive_mode {
        get {
            return this.receive_modeField;
        }
        set {
            this.receive_modeField = value;
        }
    }
    
    public DRD_PATTERN_TYPE_CAPABILITY_ENTRY drd_pattern {
        get {
            return this.drd_patternField;
        }
        set {
            this.drd_patternField = value;
        }
    }
    
    public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY remote_switch_dial_number {
        get {
            return this.remote_switch_dial_numberField;
        }
        set {
            this.remote_switch_dial_numberField = value;
        }
    }
    
    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY redial_frequency {
        get {
            return this.redial_frequencyField;
        }
        set {
            this.redial_frequencyField = value;
        }
    }
    
    public DIAL_IN_SETTING_CAPABILITY_ENTRY dial_in {
        get {
            return this.dial_inField;
        }
        set {
            this.dial_inField = value;
        }
    }
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY f_net {
        get {
            return this.f_netField;
        }
        set {
            this.f_netField = value;
        }
    }
    
    public RECEIVE_PORT_TYPE_CAPABILITY_ENTRY receive_port {
        get {
            return this.receive_portField;
        }
        set {
            this.receive_portField = value;
        }
    }
    
    public UNUSABLE_TIME_SETTING_CAPABILITY_ENTRY unusable_time_setting {
        get {
            return this.unusable_time_settingField;
        }
        set {
            this.unusable_time_settingField = value;
        }
    }
    
    public ENCRYPT_RECEIVE_CAPABILITY_ENTRY encrypt_receive {
        get {
            return this.encrypt_receiveField;
        }
        set {
            this.encrypt_receiveField = value;
        }
    }
    
    public ENCRYPTION_KEY_CAPABILITY_ENTRY encryption_key_setting {
        get {
            return this.encryption_key_settingField;
        }
        set {
            this.encryption_key_settingField = value;
        }
    }
    
    public NUMBER_DISPLAY_CAPABILITY_ENTRY number_display {
        get {
            return this.number_displayField;
        }
        set {
            this.number_displayField = value;
        }
    }
    
    public ECM_TX_CAPABILITY_ENTRY ecm_tx {
        get {
            return this.ecm_txField;
        }
        set {
            this.ecm_txField = value;
        }
    }
    
    public TX_START_SPEED_CAPABILITY_ENTRY tx_start_speed {
        get {
            return this.tx_start_speedField;
        }
        set {
            this.tx_start_speedField = value;
        }
    }
    
    public ECM_RX_CAPABILITY_ENTRY ecm_rx {
        get {
            return this.ecm_rxField;
        }
        set {
            this.ecm_rxField = value;
        }
    }
    
    public RX_START_SPEED_CAPABILITY_ENTRY rx_start_speed {
        get {
            return this.rx_start_speedField;
        }
        set {
            this.rx_start_speedField = value;
        }
    }
    
    public TABLE_SCAN_SETTING_TYPE_CAPABILITY_ENTRY table_scan_setting {
        get {
            return this.table_scan_settingField;
        }
        set {
            this.table_scan_settingField = value;
        }
    }
}

public class CASSETTE_TYPE_CAPABILITY_ENTRY {
    
    private CASSETTE_TYPE[] cassetteField;
    
    private READ_WRITE_TYPE read_writeField;
    
    private int max_occurrenceField;
    
    [System.Xml.Serialization.XmlElementAttribute("cassette", Order=0)]
    public CASSETTE_TYPE[] cassette {
        get {
            return this.cassetteField;
        }
        set {
            this.cassetteField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public READ_WRITE_TYPE read_write {
        get {
            return this.read_writeField;
        }
        set {
            this.read_writeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public int max_occurrence {
        get {
            return this.max_occurrenceField;
        }
        set {
            this.max_occurrenceField = value;
        }
    }
}
