/*
 * Translates cassette tray group settings between device values and UI values, using a two-way
 * string map loaded from configuration nodes. Initialize must run before either conversion; it
 * fills ui2vo and vo2ui from each node's "vo" and "ui" attributes. Both conversions then look up
 * every string in these instance dictionaries. Vo2Ui turns a CASSETTE_GROUP_SETTING_ENTRY array
 * into an ArrayList that holds one ArrayList of UI strings per cassette, and Ui2Vo reverses that
 * shape. Any exception inside a conversion, including an unmapped value, is logged, and the whole
 * result becomes null.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using OBROVIK.Utility.Common.Log;

using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class TrayGroupModeConvertor : IPropertyConvertor
    {
        private static readonly ILogger<TrayGroupModeConvertor> Logger = OBROVIK.Utility.Common.Log.Logger.Create<TrayGroupModeConvertor>();        
        /// <summary>
        /// The two maps are filled together, but they are exact inverses only while both the vo and
        /// the ui values are unique. For example, nodes (vo A, ui X) and (vo B, ui X) leave
        /// ui2vo[X] = B, while vo2ui maps both A and B to X.
        /// </summary>
        private Dictionary<string, string> ui2vo = new Dictionary<string, string>();
        private Dictionary<string, string> vo2ui = new Dictionary<string, string>();


        #region IPropertyConvertor Interface Member
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="convertors"></param>
        /// <param name="kmProperty"></param>
        public void Initialize(List<XmlNode> convertors, KmwsProperty kmProperty)
        {
            for (int i = 0; i < convertors.Count; i++)
            {
                // Each node gets its own try block. If a node lacks a vo or ui attribute,
                // GetNamedItem returns null and reading .Value throws; that node is logged and
                // skipped, and the remaining nodes still load.
                try
                {
                    XmlNode node = convertors[i];
                    string vo = node.Attributes.GetNamedItem("vo").Value;
                    string ui = node.Attributes.GetNamedItem("ui").Value;
                    ui2vo[ui] = vo;
                    vo2ui[vo] = ui;
                }
                catch (Exception e)
                {
                    Logger.LogError("Initialize(): " + "Exception caught while initializing TrayGroupModeConvertor:", e);
                }
            }
        }
        #endregion

        /// <summary>
        /// Convert VO to UI value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public object Vo2Ui(object value)
        {
            try
            {
                if (value == null)
                {
                    Logger.LogError("Vo2Ui(): Value is null");
                    return null;
                }

                // The 'as' cast accepts only an actual CASSETTE_GROUP_SETTING_ENTRY[]; a List or
                // any other collection is logged and returns null.
                CASSETTE_GROUP_SETTING_ENTRY[] cassetteArray = value as CASSETTE_GROUP_SETTING_ENTRY[];
                if (cassetteArray == null)
                {
                    Logger.LogError("Vo2Ui(): Entry is null");
                    return null;
                }

                ArrayList cassettes = new ArrayList();
                foreach(CASSETTE_GROUP_SETTING_ENTRY cassetteEntry in cassetteArray)
                {
                    ArrayList cassetGroups = new ArrayList();
                    // A null group_setting still adds an empty inner list, so the output keeps one
                    // position per cassette.
                    if (cassetteEntry.group_setting != null)
                    {
                        foreach (string val in cassetteEntry.group_setting)
                        {
                            if (val != null)
                            {
                                // Null values are skipped with only a warning. A value missing
                                // from vo2ui makes the indexer throw KeyNotFoundException, and the
                                // outer catch then returns null for the whole array, not just for
                                // this cassette.
                                cassetGroups.Add(vo2ui[val]);
                            }
                            
                            try
                            {
                                if (val == null)
                                {
                                    Logger.LogWarning("TrayGroupModeConvertor.Vo2Ui(): CassetteType is null");
                                }
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        Logger.LogWarning("Vo2Ui(): cassetteEntry.group_setting is null");
                    }
                    cassettes.Add(cassetGroups);
                }

                return cassettes;
            }
            catch(Exception e)
            {
                Logger.LogError("Vo2Ui(): Exception caught:", e);
                return null;
            }
        }

        /// <summary>
        /// Convert UI value to VO
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public object Ui2Vo(object value)
        {
            try
            {
                if (value == null)
                {
                    Logger.LogError("Ui2Vo(): value is null");
                    return null;
                }

                List<CASSETTE_GROUP_SETTING_ENTRY> cassetteEntryList = new List<CASSETTE_GROUP_SETTING_ENTRY>();
                // The input must be an ArrayList of ArrayLists, matching what Vo2Ui returns; a
                // single inner item of any other type aborts the whole conversion with null.
                ArrayList cassettes = value as ArrayList;
                if (cassettes == null)
                {
                    Logger.LogError("Ui2Vo(): Cassettes is null");
                    return null;
                }

                foreach(object cassetteObj in cassettes)
                {
                    ArrayList cassetGroups = cassetteObj as ArrayList;
                    if (cassetGroups == null)
                    {
                        Logger.LogError("Ui2Vo(): CassetGroups is null");
                        return null;
                    }

                    CASSETTE_GROUP_SETTING_ENTRY cassetteEntry = new CASSETTE_GROUP_SETTING_ENTRY();
                    List<string> tmpArr = new List<string>();
                    foreach(object group in cassetGroups)
                    {
                        // Each group is looked up by its ToString text. Unknown text throws
                        // KeyNotFoundException and a null group throws NullReferenceException;
                        // both reach the outer catch, which returns null.
                        tmpArr.Add(ui2vo[group.ToString()]);
                    }
                    cassetteEntry.group_setting = tmpArr.ToArray();
                    cassetteEntryList.Add(cassetteEntry);
                }

                return cassetteEntryList.ToArray();
            }
            catch(Exception e)
            {
                Logger.LogError("Ui2Vo(): Exception caught:", e);
                return null;
            }
        }
    }
}
