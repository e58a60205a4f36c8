/*
 * Converts visible-signature device settings between device value objects and values shown in the
 * UI. Initialize must run first to store the property whose propertyInfo picks the conversion in
 * both directions. Vo2Ui turns numeric capability entries into a [min, max] list and signature
 * method codes into display names, and Ui2Vo maps those names back to the enum. Other properties
 * pass through unchanged, and a null value yields null.
 */
using System.Collections.Generic;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using DeviceSettings = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

namespace VELRITIX.AccessDevice.DeviceController.Convertors;

/// <summary>
/// 시각적 서명 변환기
/// </summary>
internal class VisibleSignatureConvertor : IPropertyConvertor
{
    private const int SignatureMethod = 60486;
    private const int SignatureImageWidth = 60489;
    private const int SignatureImageHeight = 60491;
    private const int SignaturePage = 60564;
    private const int SignaturePositionX = 60565;
    private const int SignaturePositionY = 60566;

    /// <summary>
    /// Set only by Initialize; Vo2Ui and Ui2Vo read its propertyInfo for any non-null value.
    /// </summary>
    private KmwsDeviceController.KmwsProperty property;

    /// <summary>
    /// nodeList is ignored; only the property is kept.
    /// </summary>
    public void Initialize(List<XmlNode> nodeList, KmwsDeviceController.KmwsProperty property)
    {
        this.property = property;
    }

    public object Vo2Ui(object value)
    {
        var intList = new List<int>();

        if (value == null)
        {
            return null;
        }

        switch (property.propertyInfo)
        {
            case SignatureImageWidth:                        // 숫자 범위
            case SignatureImageHeight:
            case SignaturePage:
            case SignaturePositionX:
            case SignaturePositionY:
                // For these range properties, a value of any other type yields null instead of
                // passing through.
                var entry = value as DeviceSettings.VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY;
                if (entry == null)
                {
                    return null;
                }
                // Min comes first, then max: an entry with min 1 and max 10 gives [1, 10].
                intList.Add(entry.min_value);
                intList.Add(entry.max_value);
                break;

            case SignatureMethod:                            // 서명 방식
                // The value's string form, e.g. "IMAGE2", becomes "Graphic 2".
                return ToDisplayName(value.ToString());

            default:                                         // 그 외
                return value;
        }

        return intList;
    }

    public object Ui2Vo(object value)
    {
        var intList = new List<int>();

        if (value == null)
        {
            return null;
        }

        switch (property.propertyInfo)
        {
            case SignatureMethod:                            // 서명 타입
                // Reverses ToDisplayName for its four known names.
                return ToSignatureMethodType(value.ToString());

            default:                                         // 그 외
                return value;
        }
    }

    public string ToDisplayName(string method)
    {
        switch (method)
        {
            case "NAME":
                return "Name on certificate";
            case "IMAGE1":
                return "Graphic 1";
            case "IMAGE2":
                return "Graphic 2";
            case "IMAGE3":
                return "Graphic 3";
            default:
                // Unrecognized codes are shown unchanged.
                return method;
        }
    }

    public DeviceSettings.SIGNATURE_METHOD_TYPE ToSignatureMethodType(string displayName)
    {
        switch (displayName)
        {
            case "Name on certificate":
                return DeviceSettings.SIGNATURE_METHOD_TYPE.NAME;
            case "Graphic 1":
                return DeviceSettings.SIGNATURE_METHOD_TYPE.IMAGE1;
            case "Graphic 2":
                return DeviceSettings.SIGNATURE_METHOD_TYPE.IMAGE2;
            case "Graphic 3":
                return DeviceSettings.SIGNATURE_METHOD_TYPE.IMAGE3;
            // Any other string maps to NAME, including a raw code that ToDisplayName passed
            // through.
            default:
                return DeviceSettings.SIGNATURE_METHOD_TYPE.NAME;
        }
    }
}
