/*
 * Holds two lists from the device-settings SOAP types, on/off values and custom media size
 * entries, on top of the XML-saving base type. Init registers no property names, so the base
 * class's XML save and load pass over both lists. Init only gives each list an empty starting
 * value.
 */
namespace VELRITIX.AccessDevice.DeviceController.Types
{
    using System.Collections.Generic;
    using OBROVIK.Utility.Common.Log;
    using System.Collections.Concurrent;
    using System.Diagnostics.CodeAnalysis;

    public class CustomPaperOriginalSetting : BaseDeviceControllerType
    {
        public List<Core.Services.Soap.DeviceSettingManagement.DeviceSettings.ON_OFF_TYPE> enabledList
        {
            get => this._enabledList;
            set => this._enabledList = value;
        }

        public List<Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CUSTOM_MEDIA_SIZE_ENTRY> sizeList
        {
            get => this._sizeList;
            set => this._sizeList = value;
        }
        
        private List<Core.Services.Soap.DeviceSettingManagement.DeviceSettings.ON_OFF_TYPE> _enabledList;

        private List<Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CUSTOM_MEDIA_SIZE_ENTRY> _sizeList;

        protected override void Init()
        {
            enabledList = new List<Core.Services.Soap.DeviceSettingManagement.DeviceSettings.ON_OFF_TYPE>();
            sizeList = new List<Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CUSTOM_MEDIA_SIZE_ENTRY>();
        }
    }
}
