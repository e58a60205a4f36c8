/*
 * Turns a device's original-size capability list into UI paper-size names, using a lookup table
 * read from XML. Initialize fills _vo2UI from the vo and ui attributes on each node. Vo2Ui then
 * maps each ORIGINAL_SIZE_TYPE through that table by its enum name, so Initialize must run first
 * or every size is logged and dropped. Ui2Vo has no reverse mapping and always returns null.
 */
using System;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using System.Collections.Generic;
using System.Xml;

using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.InformationManagement.DeviceInformation;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class PaperSizeEnumConvertor : IPropertyConvertor
    {
        private readonly Dictionary<string, string>
        _vo2UI = new Dictionary<string,string>();

        private static readonly ILogger<PaperSizeEnumConvertor> _log = OBROVIK.Utility.Common.Log.Logger.Create<PaperSizeEnumConvertor>();

        private KmwsProperty _aed = null;

        public void Initialize(List<XmlNode> c, KmwsProperty d)
        {

            // A node missing its vo or ui attribute throws inside the try, is logged and skipped,
            // and the loop goes on; a later node with the same vo value overwrites the earlier ui
            // text.
            for (int i = 0; i < c.Count; i++)
            {
                try
                {
                    XmlNode n = c[i];
                    // Attributes is null for nodes that are not elements, such as text or
                    // comments, so those are passed over silently.
                    if (n.Attributes != null)
                    {
                        string vo = n.Attributes.GetNamedItem("vo").Value;
                        string ui = n.Attributes.GetNamedItem("ui").Value;
                        _vo2UI[vo] = ui;
                    }
   
                }
                catch (Exception e)
                {
                    _log.LogError("Initialize Exception while initializing PaperSizeEnumConvertor", e);
                }
            }

            _aed = d;
        }

        public object Vo2Ui(object o)
        {
            // A null input or an entry of another type leaves this null, and null is then returned.
            ORIGINAL_SIZE_TYPE_CAPABILITY_ENTRY orinal_size_type_capability_entry = o as ORIGINAL_SIZE_TYPE_CAPABILITY_ENTRY;
            if (orinal_size_type_capability_entry == null)
            {
                return null;
            }
            List<string> retVal = new List<string>();
            return getList_ofAvailablePaperSizes(orinal_size_type_capability_entry.original_size);
        }


        private List<string> getList_ofAvailablePaperSizes(ORIGINAL_SIZE_TYPE[] in_parameter)
        {
            List<string> availablePaperSizes = new List<string>();
            // Output keeps the input order; sizes with no table entry are logged and left out, so
            // the list can be shorter than the input.
            foreach (var entry in in_parameter)
            {
                string s = entry.ToString();
                if (_vo2UI.ContainsKey(s))
                {
                    availablePaperSizes.Add(_vo2UI[s]);
                }
                else
                {
                    _log.LogError("getList_ofAvailablePaperSizes cannot find entry={0} in the _vo2UI array", s);
                }
            }
            return availablePaperSizes;
        }

        public object Ui2Vo(object o)
        {
            return (null);
        }

    
    }
}
