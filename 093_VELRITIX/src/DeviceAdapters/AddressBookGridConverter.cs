/*
 * Stores address book grid settings as a list of rows, held under the int key returned by the
 * abstract GetLogger, and converts them back out. Each known setting key maps to a shared array
 * convertor. LoadSetting either stores the element's raw value attribute or lets that convertor
 * parse the element, and in both cases the result becomes a new one-entry row. The ReadValue
 * overloads flatten rows into a key-to-value map or convert a single request result.
 */
using System.Collections.Generic;
using ArrayConvertors;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;

namespace DeviceAdapters
{
    internal abstract class AddressBookGridConverter : SettingsReaderBase
    {
        /// <summary>
        /// Despite its name, this returns the int key under which the row list is kept in the
        /// parent DeviceSettingsValues. Wherever logging is needed, base.GetLogger() is used
        /// instead.
        /// </summary>
        internal new abstract int GetLogger();

        /// <summary>
        /// Only keys present here are stored or converted. Any other key is logged and dropped on
        /// load, and ignored on read. Several keys share one convertor instance.
        /// </summary>
        Dictionary<int, ValueReaderBase> _convertors = new Dictionary<int, ValueReaderBase>();

        public AddressBookGridConverter()
        {
            var intArrayConvertor = new IntArrayTlsConverter();
            var encryptedConvertor = new EncryptedStringArrayConverter();
            var stringConvertor = new TlsStringArrayConverter();
            // Dictionary.Add throws on a repeated key, so each key may appear only once in this
            // table.
            _convertors.Add(10321, stringConvertor);
            _convertors.Add(10322, stringConvertor);
            _convertors.Add(10323, stringConvertor);
            _convertors.Add(10324, intArrayConvertor);
            _convertors.Add(10325, intArrayConvertor);
            _convertors.Add(10326, stringConvertor);
            _convertors.Add(10327, stringConvertor);
            _convertors.Add(10328, encryptedConvertor);
            _convertors.Add(10329, intArrayConvertor);
            _convertors.Add(10330, stringConvertor);
            _convertors.Add(10331, stringConvertor);
            _convertors.Add(10332, stringConvertor);
            _convertors.Add(10420, stringConvertor);
            _convertors.Add(10421, stringConvertor);
            _convertors.Add(10422, stringConvertor);
            _convertors.Add(10423, intArrayConvertor);
            _convertors.Add(10424, intArrayConvertor);
            _convertors.Add(10425, stringConvertor);
            _convertors.Add(10426, stringConvertor);
            _convertors.Add(10427, new EncryptedItemListConverter());
            _convertors.Add(10428, intArrayConvertor);
            _convertors.Add(10429, stringConvertor);
            _convertors.Add(10440, stringConvertor);
            _convertors.Add(10441, stringConvertor);
            _convertors.Add(10442, stringConvertor);
            _convertors.Add(10443, stringConvertor);
            _convertors.Add(10444, stringConvertor);
            _convertors.Add(10445, stringConvertor);
            _convertors.Add(10446, stringConvertor);
        }

        internal override void LoadSetting(XElement element, DeviceSettingsValues res, int key)
        {
            // When SetAccessOverride(element) is true, the value attribute text is stored
            // unparsed; otherwise the mapped convertor reads the element itself.
            if (SetAccessOverride(element))
            {
                var text = GetValueAttribute(element);
                ParceElementByKey(key, res, text);
            }
            else
            {
                ParceElement(element, res, key);
            }
        }
        void ParceElementByKey(int key, DeviceSettingsValues item, string data)
        {
            var parcedKey = GetLogger();
            item.TryGetValue(parcedKey, out var val);
            // A missing entry leaves val null, so the cast yields null and the list is created and
            // registered below when the first row arrives.
            var list = (List<DeviceSettingsValues>)val!;
            if (_convertors.ContainsKey(key))
            {
                var newItem = new DeviceSettingsValues();
                // Every loaded setting becomes its own row. For example, loading keys 10321 then
                // 10322 gives two rows of one entry each, not one row holding both.
                newItem.Add(key, data);
                if(val == null)
                {
                    list = new List<DeviceSettingsValues>();
                    item.Add(parcedKey, list);
                }
                list.Add(newItem);
            }
            else
            {
                base.GetLogger().LogError("ExternalAddressBookBaseGridConvertor cannot find convertor for {0}", key);
            }
        }
        void ParceElement(XElement element, DeviceSettingsValues item, int key)
        {
            var parcedKey = GetLogger();
            item.TryGetValue(parcedKey, out var val);
            var list = (List<DeviceSettingsValues>)val!;
            if (_convertors.ContainsKey(key))
            {
                var newItem = new DeviceSettingsValues();
                // The convertor fills the fresh row, so its result lands under the same key
                // without touching the parent values directly.
                _convertors[key].LoadSetting(element, newItem, key);
                if (val == null)
                {
                    list = new List<DeviceSettingsValues>();
                    item.Add(parcedKey, list);
                }
                list.Add(newItem);
            }
            else
            {
                base.GetLogger().LogError("ExternalAddressBookBaseGridConvertor cannot find convertor for {0}", key);
            }
        }
        internal override object ReadValue(object value, int propKey)
        { 
            Dictionary<int, object> res = new Dictionary<int, object>();
            if (value is List<DeviceSettingsValues> val)
            {
                foreach (var item in val)
                {
                    foreach (var item2 in item)
                    {
                        // Rows are flattened into one map. If two rows hold the same key, the
                        // later row's converted value replaces the earlier one.
                        if (_convertors.ContainsKey(item2.Key))
                        {
                            var v = _convertors[item2.Key].SetAccessOverride(item2.Value);
                            res[item2.Key] = v;
                        }
                    }
                }
            }else
            {
                base.GetLogger().LogError("CreateSetValue Cannot convert value to DeviceSettingsValues");
            }
            return res;
        }

        internal override string ReadValue(RequestResult result, int propKey)
        {
            if (_convertors.ContainsKey(propKey))
            {
                return _convertors[propKey].SetAccessOverride(result);
            }
            else
            {
                // Unmapped keys return null rather than throwing.
                return null!;
            }
        }
    }
}
