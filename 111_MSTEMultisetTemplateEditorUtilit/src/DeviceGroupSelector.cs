/*
 * Builds the lists of device model groups and copier features that a selection dialog binds to.
 * The constructor fills the static modelGroups map, which all instances share and every new
 * selector rebuilds. It also loads every copier registered under the add-in path for this tool.
 * FillModelGroups turns the map into a sorted, merged list of DeviceGroupsValue items.
 * FillFeatureList filters the copiers against a chosen model. Setting the public copier field
 * narrows the model list to that copier's destinations and makes FillFeatureList return null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fenvevo.Core.Adaptors;
using Fenvevo.Device.Controllers.DeviceController;
using Fenvevo.Device.Applications.CommonDeviceProperties;
using Fenvevo.Device.Applications.CommonMultiSet;
using Fenvevo.Device.Applications.CommonMultiSet.Copiers;
using log4net;
using ICSharpCode.Core;
using System.Xml.Serialization;
using MSTE.MultisetTemplateEditorUtilites.Resources;
using Fenvevo.Core.Serialization;

namespace MSTE.MultisetTemplateEditorUtilites
{
    class DeviceGroupSelector
    {
        private static log4net.ILog logger = LogManager.GetLogger("fenvevo.log");
        /// <summary>
        /// Keys are a device file name, or brand;device file for OEM entries. Each value holds the
        /// display names of the models that share that key, in the order they were added.
        /// </summary>
        private static Dictionary<string, List<string>> modelGroups;

        /// <summary>
        /// When set, FillModelGroups keeps only models this copier supports, and FillFeatureList
        /// returns null.
        /// </summary>
        public IMultiSetCopier copier = null;

        // Models that used to be supported but will not be supported ever again
        private static readonly List<string> listOfModelsThatShouldNotBeDisplayed = new List<string>(new string[] {
            "CD 1250_DC 2250",
            "CD 1240_DC 2240",
            "CD 1230_DC 2230",
            "Copystar 250ci",
            "Copystar 300ci",
            "Copystar 400ci",
            "Copystar 500ci",
            "TASKalfa 250ci(J)",
            "TASKalfa 300ci(J)",
            "TASKalfa 400ci(J)",
            "TASKalfa 500ci(J)",
            "FS-2100D",
            "P-4030D",
            "TASKalfa 2200",
            "TASKalfa 1800",
            "TASKalfa 2210",
            "TASKalfa 2010"});
        
        /// <summary>
        /// Holds one entry per add-in copier with its localized name. loadModelGroups replaces it
        /// each time it runs.
        /// </summary>
        private List<FeatureValue> featureList;
       

        public DeviceGroupSelector()
        {
            loadModelGroups();
        }

       /// <summary>
       /// The OEM settings in Utilites decide which brands are filled. A non-OEM build gets the
       /// native models plus the JALROVIK brand's OEM entries. An OEM build gets either every
       /// mapped brand except JALROVIK or only the configured brands, and adds the native and
       /// JALROVIK entries only when asked.
       /// </summary>
       public void loadModelGroups()
        {
            modelGroups = new Dictionary<string, List<string>>();
            ModelHandler models = ModelHandler.getModelHandler();

            if (Utilites.IsOem)
            {
                if (Utilites.IsUseAllOemBrands)
                {
                    // JALROVIK is skipped here and is only added below, when IsAddJalrovikModelInOem
                    // asks for it.
                    foreach (KeyValuePair<string, Dictionary<string, string>> pair in ModelHandler.OemModelHandler.Instance.OemToJalrovikModelNameMapping)
                    {
                        if (pair.Key != "JALROVIK")
                            FillOemModels(models, pair.Key);
                    }
                }
                else
                    foreach (string oemBrand in Utilites.GetOemBrand)
                        FillOemModels(models, oemBrand);

                if (Utilites.IsAddJalrovikModelInOem)
                {
                    FillJalrovikModels(models);
                    FillOemModels(models, "JALROVIK");
                }
            }
            else
            {
                FillJalrovikModels(models);
                FillOemModels(models, "JALROVIK");
            }

          
            featureList = new List<FeatureValue>();
            IEnumerable copiers = AddInTree.BuildItems("/Fenvevo/DeviceMultiSet/Copiers/ForMste", new object(), false);
            foreach (IMultiSetCopier copier in copiers)
            {
                FeatureValue val = new FeatureValue(LocalizeManager.GetLocalized(copier.Name), copier);
                featureList.Add(val);    
            }
        }

        public ModelGroupSourceItem FillModelGroups()
        {
            List<DeviceGroupsValue> tempList = new List<DeviceGroupsValue>();
            foreach (KeyValuePair<string, List<string>> pair in modelGroups)
            {
                // Only FillOemModels puts a semicolon in a key, so this marks groups whose names
                // are OEM names that must be mapped back to native model names.
                bool isOemModel = pair.Key.Contains(";");

                // Joins the whole group, so ["A", "B", "C"] becomes "A, B, C". A group always has
                // at least one name, because AddModelToGroup creates a list only while adding to
                // it.
                string allDeviceStr = pair.Value[0];
                for (int j=1; j<pair.Value.Count; j++ )
                    allDeviceStr += ", " + pair.Value[j];
                
                foreach (string s in pair.Value)
                {
                    string JalrovikModel;
                    if (isOemModel)
                    {
                        ModelHandler.OemModelHandler oemModels = ModelHandler.OemModelHandler.Instance;
                        String OEM = pair.Key.Split(new char[] { ';' })[0];
                        // The brand is the text before the semicolon, and the OEM name is looked
                        // up in that brand's table to get the native name.
                        JalrovikModel = oemModels.OemToJalrovikModelNameMapping[OEM][s];
                    }
                    else
                        JalrovikModel = s;

                    if (copier != null)
                    {
                        copier.SetDestinationType(JalrovikModel);
                        if (!copier.IsSupportedByDestination)
                            continue;
                    }

                    DeviceGroupsValue dv = new DeviceGroupsValue(s, JalrovikModel, allDeviceStr);
                    int listLocation;
                    // Finds the first entry whose Display sorts equal to or after the new one and
                    // inserts before it, which keeps tempList ascending by Display. With B and D
                    // present, C lands between them, and a second C lands before the first.
                    for (listLocation = 0; listLocation < tempList.Count; listLocation++)
                    {
                        if (tempList[listLocation].Display.CompareTo(dv.Display) > -1)
                            break;
                    }
                    tempList.Insert(listLocation, dv);
                }
            }

            // if multiple labels, then combine the device lists
            List<DeviceGroupsValue> tempList2 = new List<DeviceGroupsValue>();
            // Appends to each entry's AllDevices the lists of every other entry with the same
            // Value. v2.Equals skips v1 itself and any entry identical in all three fields. For
            // example, entries whose lists are "X" and "Y, Z" and which share one value become "X,
            // Y, Z" and "Y, Z, X".
            foreach (DeviceGroupsValue v1 in tempList)
            {
                string allDevices = v1.AllDevices;
                foreach (DeviceGroupsValue v2 in tempList)
                {
                    if (v2.Equals(v1))
                        continue;

                    if (v2.Value == v1.Value)
                        allDevices = allDevices + ", " + v2.AllDevices;

                }
                tempList2.Add(new DeviceGroupsValue(v1.Display, v1.Value, allDevices));
            }

            ModelGroupSourceItem source = new ModelGroupSourceItem();
            source.DataSource = tempList2;
            source.DisplayProperty = DeviceGroupsValue.DisplayProperty;
            source.ValueProperty = DeviceGroupsValue.ValueProperty;

            return source;
        }

        /// <summary>
        /// Returns null when no model is given or when copier is set. Otherwise it lists, in
        /// featureList order, the features whose copier supports SelectedModelName, and each
        /// copier's destination is left set to that model.
        /// </summary>
        public FeatureSourceItem FillFeatureList(string SelectedModelName)
        {
            if ((SelectedModelName != null) && (copier == null))
            {
                List<FeatureValue> source = new List<FeatureValue>();
                foreach (FeatureValue featureValue in featureList)
                {
                    featureValue.Value.SetDestinationType(SelectedModelName);
                    if (featureValue.Value.IsSupportedByDestination)
                    {
                        source.Add(featureValue);
                    }
                }

                FeatureSourceItem sourceItem = new FeatureSourceItem();
                sourceItem.DataSource = source;
                sourceItem.DisplayProperty = FeatureValue.DisplayProperty;
                sourceItem.ValueProperty = FeatureValue.ValueProperty;
                return sourceItem;
            }

            return null;
        }

        /// <summary>
        /// Adds each table model that passes IsModelSupported and is not on the hidden list, under
        /// its own name and keyed by its device file.
        /// </summary>
        private static void FillJalrovikModels(ModelHandler models)
        {
            foreach (DictionaryEntry entry in models.ModelTable)
            {
                ModelHandler.Model currentModel = entry.Value as ModelHandler.Model;
                if ((currentModel != null) && IsModelSupported(currentModel.Name) && !listOfModelsThatShouldNotBeDisplayed.Contains(currentModel.Name))
                {
                    AddModelToGroup(currentModel.DevFile, currentModel.Name);
                }
            }
        }

        /// <summary>
        /// Logs and skips unknown brands. Hidden OEM names, and OEM names whose native model is
        /// unsupported, are left out. The rest are grouped under brand;device file of the native
        /// model.
        /// </summary>
        private static void FillOemModels(ModelHandler models, string brandName)
        {
            ModelHandler.OemModelHandler oemModels = ModelHandler.OemModelHandler.Instance;

            if(!oemModels.OemToJalrovikModelNameMapping.ContainsKey(brandName))
            {
                logger.Error(String.Format("MultisetTemplateEditorUtilites.SelectDeviceGroupDlg.FillOemModels(): Cannot find brand {0}", brandName));
                return;
            }

            foreach (KeyValuePair<string, string> pair in oemModels.OemToJalrovikModelNameMapping[brandName])
            {
                String oemModelName = pair.Key;

                if (!listOfModelsThatShouldNotBeDisplayed.Contains(oemModelName))
                {
                    string ap4ModelName = pair.Value; 
                    if (IsModelSupported(ap4ModelName))
                    {
                        ModelHandler.Model currentModel = (ModelHandler.Model)models.ModelTable[ap4ModelName];
                        AddModelToGroup(brandName + ";" + currentModel.DevFile, oemModelName);
                    }
                }
            }
        }

        /// <summary>
        /// SF and WC1 models count only when the controller's LimitedMode property has "Yes" as its
        /// first value. After that check, a model counts when its generation is non-empty and is
        /// none of three excluded names, compared without regard to case.
        /// </summary>
        private static bool IsModelSupported(String modelName)
        { 
            String generation = DeviceController.GetDeviceGeneration(modelName);
            // For SFs and 1C1s check the limited mode property of the model
            if( generation == "SF" || generation == "WC1" )
            {
                AdaptorParams adaptorParams = null;
                RequestResult res = (RequestResult)DeviceController.GetController(modelName, adaptorParams).GetProperty((int)PropertyList.PropId.LimitedMode);
                if (res == null || res.VectorValue == null || res.VectorValue.Count <= 0 || !res.VectorValue[0].Equals("Yes"))
                    return false;
            }

            if (!String.IsNullOrEmpty(generation) && !"RICOH".Equals(generation, StringComparison.OrdinalIgnoreCase)
                                                  && !"Unknown".Equals(generation, StringComparison.OrdinalIgnoreCase)
                                                  && !"GDI".Equals(generation, StringComparison.OrdinalIgnoreCase))
                return true;
            else
                return false;
        
        }

        /// <summary>
        /// Creates a group on first use, so no key maps to an empty list. Duplicate names are kept.
        /// </summary>
        private static void AddModelToGroup(string key, string value)
        {
            List<string> group;
            if (modelGroups.ContainsKey(key))
            {
                group = modelGroups[key];
            }
            else
            {
                group = new List<string>();
                modelGroups[key] = group;
            }
            group.Add(value);
        }        
    }
}
