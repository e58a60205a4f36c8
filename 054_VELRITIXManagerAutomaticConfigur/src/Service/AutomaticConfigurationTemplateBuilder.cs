/*
 * Collects uploaded feature files keyed by MultiSetFeatures and, on Build, turns them into an
 * AutomaticConfigurationTemplate by passing each file to the proxy for its feature. AddProxy keeps
 * the first stream per feature and, through AddOrReplaceFile, lets the system settings file stand
 * in for the system authentication settings unless one was given. Build merges part files into
 * combined features, fills template sections from the service replies, and applies the
 * document-box and media export flags from marker features. The builder's state is the _files
 * dictionary shared by all methods.
 */
using VELRITIX.Manager.AutomaticConfiguration.FileParser;
using VELRITIX.Manager.AutomaticConfiguration.Models.Enums;
using VELRITIX.Manager.AutomaticConfiguration.Service.Abstract;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.MediaCatalog.ImportExport;
using Newtonsoft.Json;


using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace VELRITIX.Manager.AutomaticConfiguration.Service;

public partial class AutomaticConfigurationTemplateBuilder : IAutomaticConfigurationTemplateBuilder
{
	/// <summary>
	/// Holds one stream per feature. Build adds merged entries to it, so it changes between
	/// AddProxy calls and Build.
	/// </summary>
	private Dictionary<MultiSetFeatures, MemoryStream> _files = [];

	/// <summary>
	/// A second stream for a key already present is ignored, except for
	/// DeviceSystemAuthenticationSettings, which AddOrReplaceFile overwrites.
	/// </summary>
	public void AddProxy(MultiSetFeatures type, MemoryStream file)
	{
		if (!_files.ContainsKey(type))
		{
			_files.Add(type, file);
		}
		AddOrReplaceFile(type, file);
	}

	public AutomaticConfigurationTemplate Build(string[] deviceIds)
	{
		bool isMediaIEP = false;

		// With no files at all, the result is null rather than an empty template.
		if (_files.Count() == 0)
		{
			return null;
		}

		AutomaticConfigurationTemplate template = new AutomaticConfigurationTemplate();

		// The overload taking an array (AutomaticConfigurationTemplateBuilder.FeaturePartZips.cs)
		// joins the part files of each feature into one zip stored under the feature.
		AddOrReplaceFile(MultiSetFeatures.DeviceSettings, new[] { MultiSetFeatures.DeviceSystemSettings, MultiSetFeatures.DeviceDefaultSettings, MultiSetFeatures.DeviceNetworkSettings, MultiSetFeatures.DeviceAdvancedSettings });
		AddOrReplaceFile(MultiSetFeatures.DeviceUserManagement, new[] { MultiSetFeatures.DeviceUserList, MultiSetFeatures.PACGroups, MultiSetFeatures.DeviceAuthenticationSettings, MultiSetFeatures.DeviceSystemAuthenticationSettings });

		// Dictionary order is not guaranteed, so the BoxMultiSet entry is enumerated first and
		// DocumentBoxInfo exists by the time the IEP_DOC and IEP_SYS flags are reached.
		foreach (var features in _files.OrderBy(f => f.Key != MultiSetFeatures.BoxMultiSet))
		{
			// Every key left in _files needs a case here, or Build throws at the default branch.
			switch (features.Key)
			{
				case MultiSetFeatures.DeviceSettings:
					template.DeviceSettingsInfo = new DeviceSettingFileProxy().GetFeatureModel(features.Value, deviceIds);
					break;
				case MultiSetFeatures.DeviceAddressBook:
					template.AddressBookInfo = new AddressBookFileProxy().GetFeatureModel(features.Value);
					break;
				case MultiSetFeatures.AddressBookIndividual:
					template.DepartmentalAddressBookInfo = new AddressBookIndividualFileProxy().GetFeatureModel(features.Value);
					break;
				case MultiSetFeatures.DeviceRestart:
					template.DeviceRestartInfo = new DeviceRestartFileProxy().GetFeatureModel(features.Value);
					break;
				case MultiSetFeatures.TaskDefinition:
					template.TaskDefinitionInfo = new TaskDefinitionFileProxy().GetFeatureModel(features.Value);
					break;
				case MultiSetFeatures.BoxMultiSet:
					template.DocumentBoxInfo = new DocumentBoxFileProxy().GetFeatureModel(features.Value);
					break;
				case MultiSetFeatures.DeviceUserManagement:
					template.DeviceUsersConfigurationInfo = new DeviceUserFileProxy().GetFeatureModel(features.Value);
					break;
				case MultiSetFeatures.DeviceRemoteSettings:
					template.RemoteServicesSettings = new RemoteServicesSettingsFileProxy().GetFeatureModel(features.Value);
					break;
				case MultiSetFeatures.IEP_DOC_S1:
				case MultiSetFeatures.IEP_DOC_S2:
				case MultiSetFeatures.IEP_DOC_S3:
				case MultiSetFeatures.IEP_DOC_S4:
				case MultiSetFeatures.IEP_DOC_S5:
					// The flag is only kept when the box section loaded. If BoxMultiSet was absent
					// or its proxy returned null, the flag is dropped.
					if (template.DocumentBoxInfo != null)
					{
						template.DocumentBoxInfo.IsExportDocData = true;
					}
					break;
				case MultiSetFeatures.IEP_SYS_S1:
					if (template.DocumentBoxInfo != null)
					{
						template.DocumentBoxInfo.IsExportSysData = true;
					}
					break;
				case MultiSetFeatures.DeviceCloudAccess:
					template.CloudAccessInfo = new CloudAccessFileProxy().GetFeatureModel(features.Value);
					break;
				case MultiSetFeatures.AccountingDeviceValue:
					template.JobAccountingInfo = new JobAccountingFileProxy().GetAccountingSettingsModel(features.Value, deviceIds);
					break;
				case MultiSetFeatures.DeviceAccountsList:
					template.JobAccountingInfo = new JobAccountingFileProxy().GetAccountingPropertiesModel(features.Value, deviceIds);
					break;
				case MultiSetFeatures.MediaGroup:
					MediaCatalogInfo mediaGroup = new MediaCatalogInfo();
					mediaGroup = new MediaCatalogFileProxy().GetFeatureModel(features.Value);
					// MediaGroup and SizeProfile share one MediaCatalogInfo. The first to arrive
					// creates it with an empty FileId list, and both append their file ids to it.
					if (template.MediaCatalogInfo == null)
					{
						template.MediaCatalogInfo = new MediaCatalogInfo();
						template.MediaCatalogInfo.FileId = new List<string>();
					}
					if (mediaGroup != null)
					{
						template.MediaCatalogInfo.MediaGroup = mediaGroup.MediaGroup;
						if (mediaGroup.FileId != null && mediaGroup.FileId.Count() > 0)
						{
							foreach (var file in mediaGroup.FileId)
							{
								template.MediaCatalogInfo.FileId.Add(file);
							}
						}
					}
					break;
				case MultiSetFeatures.SizeProfile:
					MediaCatalogInfo sizeList = new MediaCatalogInfo();
					sizeList = new MediaCatalogFileProxy().GetSizeListFeatureModel(features.Value);
					if (template.MediaCatalogInfo == null)
					{
						template.MediaCatalogInfo = new MediaCatalogInfo();
						template.MediaCatalogInfo.FileId = new List<string>();
					}
					if (sizeList != null)
					{
						template.MediaCatalogInfo.SizeList = sizeList.SizeList;
						if (sizeList.FileId != null && sizeList.FileId.Count() > 0)
						{
							foreach (var file in sizeList.FileId)
							{
								template.MediaCatalogInfo.FileId.Add(file);
							}
						}
					}
					break;
				case MultiSetFeatures.IEP_MED_S1:
				case MultiSetFeatures.IEP_MED_S2:
				case MultiSetFeatures.IEP_MED_S3:
					// Any of the three media markers sets the flag. The markers carry no file
					// content of their own.
					if (!isMediaIEP)
					{
						isMediaIEP = true;
					}
					break;
				default:
					throw new Exception($"Feature = {features.Key} does not support LoadFromFile method");
			}
		}

		// ExportICC needs both media parts to report true plus at least one media marker. For
		// example, MediaGroup, SizeProfile and IEP_MED_S2 set it, while the same two parts without
		// a marker leave it unchanged.
		if (template.MediaCatalogInfo != null && template.MediaCatalogInfo.MediaGroup && template.MediaCatalogInfo.SizeList && isMediaIEP == true)
		{
			template.MediaCatalogInfo.ExportICC = true;
		}

		return template;
	}

	/// <summary>
	/// A feature that was never added is simply left alone.
	/// </summary>
	private void RemoveFile(MultiSetFeatures type)
	{
		if (_files.ContainsKey(type))
		{
			_files.Remove(type);
		}
	}

	/// <summary>
	/// Applies the rule that an explicitly given system authentication file wins over a copy of the
	/// system settings. If DeviceSystemSettings arrives first, its stream is also stored as the
	/// authentication entry, and a later authentication file replaces it. If the authentication
	/// file came first, the system settings file is not copied.
	/// </summary>
	private void AddOrReplaceFile(MultiSetFeatures type, MemoryStream file)
	{
		if (type == MultiSetFeatures.DeviceSystemAuthenticationSettings && _files.ContainsKey(MultiSetFeatures.DeviceSystemAuthenticationSettings))
		{
			_files[MultiSetFeatures.DeviceSystemAuthenticationSettings] = file;
			return;
		}
		else if (type == MultiSetFeatures.DeviceSystemSettings && !_files.ContainsKey(MultiSetFeatures.DeviceSystemAuthenticationSettings))
		{
			// The same stream object is stored under both keys, so both entries read from one
			// stream.
			_files.Add(MultiSetFeatures.DeviceSystemAuthenticationSettings, file);
		}
	}
}
