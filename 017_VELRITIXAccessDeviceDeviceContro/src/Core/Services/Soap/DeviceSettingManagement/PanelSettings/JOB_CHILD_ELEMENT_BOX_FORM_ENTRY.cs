namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class JOB_CHILD_ELEMENT_BOX_FORM_ENTRY {
    private string passwordField;
    private uint document_page_idField;
    private bool document_page_idFieldSpecified;
    private BOX_TYPE box_typeField;
    private bool box_typeFieldSpecified;
    private uint box_idField;
    private bool box_idFieldSpecified;
    private uint document_idField;
    private bool document_idFieldSpecified;
    private string file_nameField;
    public string password {
      get {
        return this.passwordField;
      }
      set {
        this.passwordField = value;
      }
    }
    public uint document_page_id {
      get {
        return this.document_page_idField;
      }
      set {
        this.document_page_idField = value;
      }
    }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool document_page_idSpecified {
      get {
        return this.document_page_idFieldSpecified;
      }
      set {
        this.document_page_idFieldSpecified = value;
      }
    }
    public BOX_TYPE box_type {
      get {
        return this.box_typeField;
      }
      set {
        this.box_typeField = value;
      }
    }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool box_typeSpecified {
      get {
        return this.box_typeFieldSpecified;
      }
      set {
        this.box_typeFieldSpecified = value;
      }
    }
    public uint box_id {
      get {
        return this.box_idField;
      }
      set {
        this.box_idField = value;
      }
    }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool box_idSpecified {
      get {
        return this.box_idFieldSpecified;
      }
      set {
        this.box_idFieldSpecified = value;
      }
    }
    public uint document_id {
      get {
        return this.document_idField;
      }
      set {
        this.document_idField = value;
      }
    }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool document_idSpecified {
      get {
        return this.document_idFieldSpecified;
      }
      set {
        this.document_idFieldSpecified = value;
      }
    }
    public string file_name {
      get {
        return this.file_nameField;
      }
      set {
        this.file_nameField = value;
      }
    }
  }
}
