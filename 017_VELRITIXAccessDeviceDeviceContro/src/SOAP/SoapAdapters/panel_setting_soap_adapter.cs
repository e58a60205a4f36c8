/*
 * Plain data holders that XmlSerializer maps to and from the SOAP messages for reading and writing
 * the operation panel's home-menu layout and the message board list. They hold no logic: callers
 * fill the properties and the serializer reads and writes them. Each response carries a result
 * code, and the alias binds RESULT_CODE_TYPE to the DeviceSettings type. Optional enum values
 * travel with a paired ...Specified flag, and the two set requests carry a type entry in place of
 * a result code.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using VELRITIX.AccessDevice.DeviceController.SOAP.DeviceSettings;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.SOAP.DeviceSettings.RESULT_CODE_TYPE;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.SOAP.SoapAdapters;

/// <summary>
/// Reply to a read of the panel settings; the serializer creates it through the implicit public
/// parameterless constructor.
/// </summary>
public sealed class get_customize_operation_panel_settingsResponse {
    
    private FunctionalityItemCollection _mainFunctionalityArea;
    
    private HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] _utilityArea;
    
    private HOME_MENU_UTILITY_ITEM_TYPE _utilityAreaAlwaysDisplayed;
    
    private HOME_MENU_BACKGROUND_IMAGE_TYPE _backgroundImage;
    
    /// <summary>
    /// Stays false unless assigned, so a response built without setting it leaves background_image
    /// out of the XML even when _backgroundImage holds a value.
    /// </summary>
    private bool _backgroundImageSpecified;
    
    private bool _utilityAreaAlwaysDisplayedSpecified;
    
    private RESULT_CODE_TYPE _result;
    
    /// <summary>
    /// Each collection element is written as a main_functionality_area_item child inside
    /// main_functionality_area; IsNullable false means no xsi:nil marker is emitted for an item.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("main_functionality_area_item", IsNullable=false)]
    public VELRITIX.AccessDevice.DeviceController.Types.FunctionalityItemCollection main_functionality_area {
        get {
            return this._mainFunctionalityArea;
        }
        set {
            this._mainFunctionalityArea = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("utility_area_item", IsNullable=false)]
    public HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] utility_area {
        get {
            return _utilityArea;
        }
        set {
            _utilityArea = value;
        }
    }
    
    /// <summary>
    /// An enum cannot be null, so whether it is sent depends only on
    /// utility_area_always_displayedSpecified.
    /// </summary>
    public HOME_MENU_UTILITY_ITEM_TYPE utility_area_always_displayed {
        get {
            return _utilityAreaAlwaysDisplayed;
        }
        set {
            _utilityAreaAlwaysDisplayed = value;
        }
    }
    
    public HOME_MENU_BACKGROUND_IMAGE_TYPE background_image {
        get {
            return _backgroundImage;
        }
        set {
            _backgroundImage = value;
        }
    }
    
    /// <summary>
    /// XmlIgnore keeps the flag itself out of the XML, while XmlSerializer still finds it by its
    /// name to decide whether background_image is written, and sets it to true when that element is
    /// read.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool background_imageSpecified {
        get {
            return _backgroundImageSpecified;
        }
        set {
            _backgroundImageSpecified = value;
        }
    }
    
    /// <summary>
    /// Paired with utility_area_always_displayed by the same name pattern; leave it false and the
    /// enum value is not written, whatever it holds.
    /// </summary>
    public bool utility_area_always_displayedSpecified {
        get {
            return this._utilityAreaAlwaysDisplayedSpecified;
        }
        set {
            this._utilityAreaAlwaysDisplayedSpecified = value;
        }
    }
    
    /// <summary>
    /// Result code of the read, set by the producer of the response.
    /// </summary>
    public RESULT_CODE_TYPE result {
        get {
            return _result;
        }
        set {
            _result = value;
        }
    }
}

/// <summary>
/// Reply to a panel settings write; Information is typed object, so whatever is assigned to it must
/// be a type the serializer can handle.
/// </summary>
public sealed class set_customize_operation_panel_settingsResponse {
    
    private object _information;
    
    private RESULT_CODE_TYPE _result;
    
    public object Information {
        get {
            return this._information;
        }
        set {
            this._information = value;
        }
    }
    
    public RESULT_CODE_TYPE result {
        get {
            return _result;
        }
        set {
            _result = value;
        }
    }
}

/// <summary>
/// Mirrors the get response field by field, except that main_functionality_area is typed object and
/// a type entry takes the place of the result code.
/// </summary>
public sealed class set_customize_operation_panel_settingsRequest {
    
    private object _mainFunctionalityArea;
    
    private HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] _utilityArea;
    
    private HOME_MENU_UTILITY_ITEM_TYPE _utilityAreaAlwaysDisplayed;
    
    private HOME_MENU_BACKGROUND_IMAGE_TYPE _backgroundImage;
    
    private bool _backgroundImageSpecified;
    
    private bool _utilityAreaAlwaysDisplayedSpecified;
    
    /// <summary>
    /// Has no Specified partner, so it is always serialized, holding the enum's zero value when
    /// never assigned.
    /// </summary>
    private PANEL_SETTING_ADAPTER_ENTRY_TYPE _type;
    
    [System.Xml.Serialization.XmlArrayItemAttribute("main_functionality_area_item", IsNullable=false)]
    public object main_functionality_area {
        get {
            return this._mainFunctionalityArea;
        }
        set {
            this._mainFunctionalityArea = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("utility_area_item", IsNullable=false)]
    public HOME_MENU_UTILITY_AREA_ITEM_ENTRY[] utility_area {
        get {
            return _utilityArea;
        }
        set {
            _utilityArea = value;
        }
    }
    
    public HOME_MENU_UTILITY_ITEM_TYPE utility_area_always_displayed {
        get {
            return _utilityAreaAlwaysDisplayed;
        }
        set {
            _utilityAreaAlwaysDisplayed = value;
        }
    }
    
    public HOME_MENU_BACKGROUND_IMAGE_TYPE background_image {
        get {
            return _backgroundImage;
        }
        set {
            _backgroundImage = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool background_imageSpecified {
        get {
            return _backgroundImageSpecified;
        }
        set {
            _backgroundImageSpecified = value;
        }
    }
    
    public bool utility_area_always_displayedSpecified {
        get {
            return this._utilityAreaAlwaysDisplayedSpecified;
        }
        set {
            this._utilityAreaAlwaysDisplayedSpecified = value;
        }
    }
    
    public PANEL_SETTING_ADAPTER_ENTRY_TYPE type {
        get {
            return _type;
        }
        set {
            _type = value;
        }
    }
}

/// <summary>
/// Request for the message board list; its only payload is the untyped Information.
/// </summary>
public sealed class get_message_board_listRequest {
    
    private object _information;
    
    public object Information {
        get {
            return this._information;
        }
        set {
            this._information = value;
        }
    }
}

public sealed class get_message_board_listResponse {
    
    /// <summary>
    /// Left null when no list is assigned, in which case the serializer writes no Information
    /// element.
    /// </summary>
    private VELRITIX.AccessDevice.DeviceController.Types.MessageBoard[] _information;
    
    private RESULT_CODE_TYPE _result;
    
    public VELRITIX.AccessDevice.DeviceController.Types.MessageBoard[] Information {
        get {
            return this._information;
        }
        set {
            this._information = value;
        }
    }
    
    public RESULT_CODE_TYPE result {
        get {
            return _result;
        }
        set {
            _result = value;
        }
    }
}

/// <summary>
/// Write request for the message board list, pairing the untyped Information payload with a type
/// entry.
/// </summary>
public sealed class set_message_board_listRequest {
    
    private object _information;
    
    private PANEL_SETTING_ADAPTER_ENTRY_TYPE _type;
    
    public object Information {
        get {
            return this._information;
        }
        set {
            this._information = value;
        }
    }
    
    public PANEL_SETTING_ADAPTER_ENTRY_TYPE type {
        get {
            return _type;
        }
        set {
            _type = value;
        }
    }
}

/// <summary>
/// Reply to a message board write, with an untyped Information payload and a result code.
/// </summary>
public sealed class set_message_board_listResponse {
    
    private object _information;
    
    private RESULT_CODE_TYPE _result;
    
    public object Information {
        get {
            return this._information;
        }
        set {
            this._information = value;
        }
    }
    
    public RESULT_CODE_TYPE result {
        get {
            return _result;
        }
        set {
            _result = value;
        }
    }
}
