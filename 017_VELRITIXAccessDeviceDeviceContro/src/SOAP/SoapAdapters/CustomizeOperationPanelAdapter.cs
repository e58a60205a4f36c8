/*
 * Reads and writes the device's operation-panel home-screen layout over SOAP, converting between
 * device entries and UI items. A get call first builds the home-menu item list. If that list is
 * empty, it falls back to the home-menu setting endpoints. A set call makes the same check to
 * choose which endpoint receives the write. Reading merges registered items with capability-only
 * items, then fills display names from the program, workflow and application record lists. The
 * UserToken setter must run before these calls, because it hands the token and URL to the three
 * shared wrappers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController.Convertors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Entities;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.SOAP.DeviceSettings.RESULT_CODE_TYPE;
using VELRITIX.AccessDevice.DeviceController.SOAP.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.SoapServices.SoapWrappers;
using VELRITIX.AccessDevice.DeviceController.SOAP.SoapAdapters;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.SOAP.SoapAdapters {
	/// <summary>
	/// Implements IMultisetAdjustable through IsMultiset. The three wrappers are created once and
	/// reused by every call, so a change to UserToken or Url reaches them only through Initialize.
	/// </summary>
	public sealed class CustomizeOperationPanelAdapter : SoapClientService, IMultisetAdjustable {
		private static readonly ILogger<CustomizeOperationPanelAdapter> Logger = OBROVIK.Utility.Common.Log.Logger.Create<CustomizeOperationPanelAdapter>();

		private readonly PanelProgramSoapWrapper panelProgramWrapper;
		private readonly HyPasApplicationSoapWrapper hyPasApplicationWrapper;
		private readonly WorkflowEntrySoapWrapper workflowEntryWrapper;

		/// <summary>
		/// One strategy instance is shared across set calls and is used only when IsMultiset is
		/// true.
		/// </summary>
		private readonly FunctionItemEvaluatorStrategy multisetStrategy = new FunctionItemEvaluatorStrategy();

		private USERTOKEN_ENTRY userToken;

		public USERTOKEN_ENTRY UserToken {
			get {
				return userToken;
			}

			// Each assignment re-runs Initialize, so setting the token again also repeats the
			// panel wrapper's GetServiceInformation call.
			set {
				userToken = value;
				Initialize(value);
			}
		}

		/// <summary>
		/// When true, set calls drop unregistered items and resolve item Ids against the device's
		/// current program, workflow and application lists before writing.
		/// </summary>
		private bool multiset;

		public bool IsMultiset {
			get => multiset;
			set => multiset = value;
		}

		/// <summary>
		/// The wrappers receive UserToken while it is still unset; the real token reaches them
		/// later through the UserToken setter.
		/// </summary>
		public CustomizeOperationPanelAdapter() : base("http://127.0.0.1:9090/ws/km-wsdl/setting/panel_setting") {
			panelProgramWrapper = new PanelProgramSoapWrapper(UserToken, Url, Timeout);
			hyPasApplicationWrapper = new HyPasApplicationSoapWrapper(UserToken, Url, Timeout);
			workflowEntryWrapper = new WorkflowEntrySoapWrapper(UserToken, Url, Timeout);
		}

		/// <summary>
		/// Url is copied along with the token, so a Url changed on this adapter reaches the
		/// wrappers only the next time UserToken is assigned. Only the panel wrapper fetches
		/// service information here.
		/// </summary>
		private void Initialize(USERTOKEN_ENTRY value) {
			panelProgramWrapper.UserToken = value;
			panelProgramWrapper.Url = Url;
			panelProgramWrapper.GetServiceInformation();

			hyPasApplicationWrapper.UserToken = value;
			hyPasApplicationWrapper.Url = Url;

			workflowEntryWrapper.UserToken = value;
			workflowEntryWrapper.Url = Url;
		}

		/// <summary>
		/// True when the panel wrapper returns a home-menu setting, false when it returns null.
		/// </summary>
		private bool ServiceIsAvailable() {
			if (panelProgramWrapper.GetPanelHomeMenuSetting() != null) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// Order matters. Registered items go in first, so SetCapabilities adds only capability
		/// entries that are not already present, and the name passes run last over the complete
		/// list. Exceptions are logged and rethrown, so a failure never comes back as a null
		/// result.
		/// </summary>
		private FunctionalityItemCollection GetRegisteredItemsInPanelHomeMenu(get_customize_operation_panel_settingsResponse response) {
			FunctionalityItemCollection ret = null;
			try {
				FunctionalityItemCollection collection = new FunctionalityItemCollection();

				FillRegisteredItemsByPage(collection, response);
				SetCapabilities(collection);

				SetProgramNames(collection);
				SetWorkflowNames(collection);
				SetApplicationNames(collection);

				ret = collection;
			} catch (Exception e) {
				Logger.LogError("CustomizeOperationPanelAdapter.GetRegisteredItemsInPanelHomeMenu(): Exception caught:", e);
				throw;
			}

			return ret;
		}

		/// <summary>
		/// Same sequence as GetRegisteredItemsInPanelHomeMenu but against the home-menu setting
		/// endpoints. The finally block logs the collection whether or not an exception escapes,
		/// and prints null in the failure case.
		/// </summary>
		private FunctionalityItemCollection GetRegisteredItemsInPanelHomeSetting(get_customize_operation_panel_settingsResponse response) {
			Logger.LogError("CustomizeOperationPanelAdapter.GetRegisteredItemsInPanelHomeMenu(): Started");

			FunctionalityItemCollection ret = null;
			try {
				FunctionalityItemCollection collection = new FunctionalityItemCollection();

				FillRegisteredItemsBySetting(collection, response);
				SetSettingCapabilities(collection);

				SetProgramNames(collection);
				SetWorkflowNames(collection);
				SetApplicationNames(collection);

				ret = collection;
			} catch (Exception e) {
				Logger.LogError("CustomizeOperationPanelAdapter.GetRegisteredItemsInPanelHomeSetting(): Exception caught:", e);
				throw;
			} finally {
				Logger.LogError("CustomizeOperationPanelAdapter.GetRegisteredItemsInPanelHomeSetting(): Finished. Collection: {0}", ret);
			}

			return ret;
		}

		/// <summary>
		/// Fills collection from the home-menu item endpoint and copies its background and
		/// utility-area fields into response, which is how those fields reach the get reply.
		/// </summary>
		private void FillRegisteredItemsByPage(FunctionalityItemCollection collection,
		                                       get_customize_operation_panel_settingsResponse response) {
			Core.Services.Soap.DeviceSettingManagement.PanelSettings.HOME_MENU_ITEM_INFORMATION_ENTRY settings = panelProgramWrapper.GetPanelHomeMenuItem();

			if (settings != null && settings.main_functionality_area != null) {
				int optionalFunctionAndApplicationCount = 0;
				// TotalCount starts at 40 and grows by one for each optional-function button or
				// application item; for example, 3 optional buttons and 2 applications give 45. If
				// settings or its area list is null, TotalCount is left untouched.
				collection.TotalCount = 40;
				foreach (var homeMenuMainFunctionalityAreaItemEntry in settings.main_functionality_area) {
					var item = HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR.GetInstance().
					           Vo2Ui(homeMenuMainFunctionalityAreaItemEntry) as HomeMenuMainFunctionalityAreaItem;
					if (item != null) {
						// Items taken from this list are both registered and available, unlike the
						// capability-only items added later.
						item.Registered = true;
						item.Available = true;

						collection.Add(item);

						if (item.IsOptionalFunctionButton() || item.Type ==
						    HomeMenuMainFunctionalityAreaItemType.APPLICATION) {
							optionalFunctionAndApplicationCount += 1;
						}
					}
				}

				collection.TotalCount += optionalFunctionAndApplicationCount;
			}

			// The background and utility fields are copied even when main_functionality_area is
			// null.
			if (settings != null)
			{
				response.background_image = settings.background_image;
				response.background_imageSpecified = settings.background_imageSpecified;
				response.utility_area = settings.utility_area;
				response.utility_area_always_displayed = settings.utility_area_always_displayed;
				response.utility_area_always_displayedSpecified = settings.utility_area_always_displayedSpecified;
			}

		}

		/// <summary>
		/// Mirrors FillRegisteredItemsByPage against the home-menu setting endpoint, with the same
		/// TotalCount rule.
		/// </summary>
		private void FillRegisteredItemsBySetting(FunctionalityItemCollection collection,
		                                          get_customize_operation_panel_settingsResponse response) {
			Core.Services.Soap.DeviceSettingManagement.PanelSettings.HOME_MENU_ITEM_INFORMATION_ENTRY settings = panelProgramWrapper.GetPanelHomeMenuSetting();

			if (settings != null && settings.main_functionality_area != null) {
				int optionalFunctionAndApplicationCount = 0;
				collection.TotalCount = 40;
				foreach (var homeMenuMainFunctionalityAreaItemEntry in settings.main_functionality_area) {
					var item =
						HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR.GetInstance().Vo2Ui(homeMenuMainFunctionalityAreaItemEntry) as
							HomeMenuMainFunctionalityAreaItem;
					if (item != null) {
						item.Registered = true;
						item.Available = true;

						collection.Add(item);

						if (item.IsOptionalFunctionButton() || item.Type == HomeMenuMainFunctionalityAreaItemType.APPLICATION) {
							optionalFunctionAndApplicationCount += 1;
						}
					}
				}

				collection.TotalCount += optionalFunctionAndApplicationCount;
			}

			// Unlike the page variant, utility_area_always_displayed and its Specified flag are
			// not copied here.
			if (settings != null) {
				response.background_image = settings.background_image;
				response.background_imageSpecified = settings.background_imageSpecified;
				response.utility_area = settings.utility_area;
			}
		}

		/// <summary>
		/// The program record list is fetched only when at least one PROGRAM item exists.
		/// </summary>
		private void SetProgramNames(IEnumerable<HomeMenuMainFunctionalityAreaItem> collection) {
			HomeMenuMainFunctionalityAreaItem[] itemsToBeUpdated = collection.Where(item =>
				item.Type == HomeMenuMainFunctionalityAreaItemType.PROGRAM).ToArray();
			if (!itemsToBeUpdated.Any()) {
				return;
			}

			List<Core.Services.Soap.DeviceSettingManagement.PanelSettings.PANEL_PROGRAM_IDENTIFICATION_ENTRY> panelPrograms = panelProgramWrapper.GetRecordList();
			foreach (var item in itemsToBeUpdated) {
				// Ids are matched as text: program_id is formatted with the invariant culture and
				// compared ordinally, so program_id 12 matches Id "12" but not "012". Items
				// without a match keep their current Name.
				var panelProgram = panelPrograms.Find(entry => string.CompareOrdinal(entry.program_id.ToString(CultureInfo.InvariantCulture), item.Id) == 0);
				if (panelProgram != null) {
					item.Name = panelProgram.name;
				}
			}
		}

		/// <summary>
		/// Runs after SetProgramNames, so a PROGRAM item whose Id also matches a workflow id ends
		/// up with the workflow name.
		/// </summary>
		private void SetWorkflowNames(IEnumerable<HomeMenuMainFunctionalityAreaItem> collection) {
			HomeMenuMainFunctionalityAreaItem[] itemsToBeUpdated = collection.Where(item => item.Type == HomeMenuMainFunctionalityAreaItemType.WIZARD || item.Type == HomeMenuMainFunctionalityAreaItemType.PROGRAM).ToArray();
			if (!itemsToBeUpdated.Any()) {
				return;
			}

			List<Core.Services.Soap.DeviceSettingManagement.PanelSettings.WORKFLOW_COMMON_ENTRY> workflows = workflowEntryWrapper.GetRecordList();
			foreach (var item in itemsToBeUpdated) {
				var panelProgram = workflows.Find(entry => string.CompareOrdinal(entry.id.ToString(CultureInfo.InvariantCulture), item.Id) == 0);
				if (panelProgram != null) {
					item.Name = panelProgram.workflow_name;
				}
			}
		}

		private void SetApplicationNames(IEnumerable<HomeMenuMainFunctionalityAreaItem> collection) {
			HomeMenuMainFunctionalityAreaItem[] itemsToBeUpdated = collection.Where(item =>
				item.Type == HomeMenuMainFunctionalityAreaItemType.APPLICATION).ToArray();
			if (!itemsToBeUpdated.Any()) {
				return;
			}

			List<Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.HYPAS_APPLICATION_ENTRY> apps = hyPasApplicationWrapper.GetRecordList();
			foreach (var item in itemsToBeUpdated) {
				// application_number is compared to Id directly, ordinally and case-sensitively,
				// with no number formatting.
				var app = apps.Find(entry =>
					string.CompareOrdinal(entry.application_number, item.Id) == 0);
				if (app != null) {
					item.Name = app.application_name;
				}
			}
		}

		/// <summary>
		/// Adds each capability entry that the converter turns into an item and that does not equal
		/// one already in the collection. These items are marked Available, while their Registered
		/// flag is whatever the converter produced.
		/// </summary>
		private void SetCapabilities(FunctionalityItemCollection collection) {
			Core.Services.Soap.DeviceSettingManagement.PanelSettings.HOME_MENU_ITEM_INFORMATION_CAPABILITY_ENTRY capability = panelProgramWrapper.GetPanelHomeMenuItemCapability();
			if (capability != null && capability.main_functionality_area != null) {
				foreach (var homeMenuMainFunctionalityAreaItemEntry in capability.main_functionality_area) {
					var item =
						HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR.GetInstance().Vo2Ui(homeMenuMainFunctionalityAreaItemEntry) as
							HomeMenuMainFunctionalityAreaItem;
					if (item != null && collection.Find(existingItem => item.Equals(existingItem)) == null) {
						item.Available = true;
						collection.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Same merge as SetCapabilities, using the home-menu setting capability endpoint.
		/// </summary>
		private void SetSettingCapabilities(FunctionalityItemCollection collection) {
			Core.Services.Soap.DeviceSettingManagement.PanelSettings.HOME_MENU_ITEM_INFORMATION_CAPABILITY_ENTRY capability = panelProgramWrapper.GetPanelHomeMenuSettingCapability();
			if (capability != null && capability.main_functionality_area != null) {
				foreach (var homeMenuMainFunctionalityAreaItemEntry in capability.main_functionality_area) {
					var item =
						HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR.GetInstance().Vo2Ui(homeMenuMainFunctionalityAreaItemEntry) as
							HomeMenuMainFunctionalityAreaItem;
					if (item != null && collection.Find(existingItem => item.Equals(existingItem)) == null) {
						item.Available = true;
						collection.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Picks the source by whether the home-menu item endpoint yields any items; zero items
		/// switches to the setting endpoints. Both branches write background and utility fields
		/// into response as a side effect. result is set to SUCCESS only when no exception
		/// occurred.
		/// </summary>
		public get_customize_operation_panel_settingsResponse get_customize_operation_panel_settings(
			get_customize_operation_panel_settingsRequest request) {
			get_customize_operation_panel_settingsResponse response = new get_customize_operation_panel_settingsResponse();
			try {
				if (GetRegisteredItemsInPanelHomeMenu(response).Count == 0) {
					response.main_functionality_area = GetRegisteredItemsInPanelHomeSetting(response);
				} else {
					response.main_functionality_area = GetRegisteredItemsInPanelHomeMenu(response);
				}
				response.result = RESULT_CODE_TYPE.SUCCESS;
			} catch (Exception e) {
				Logger.LogError("CustomizeOperationPanelAdapter.customize_operation_panel_settings(): Exception caught: ", e);
				throw;
			}

			return response;
		}

		/// <summary>
		/// checkMenuResponse exists only to probe the home-menu item endpoint. Its filled fields
		/// are discarded, and only the item count decides where the request is written.
		/// </summary>
		public set_customize_operation_panel_settingsResponse set_customize_operation_panel_settings(
			set_customize_operation_panel_settingsRequest request) {
			set_customize_operation_panel_settingsResponse response = new set_customize_operation_panel_settingsResponse();
			get_customize_operation_panel_settingsResponse checkMenuResponse = new get_customize_operation_panel_settingsResponse();
			try
			{
				if (GetRegisteredItemsInPanelHomeMenu(checkMenuResponse).Count == 0)
				{
					response.result = SetRegisteredItemsInPanelHomeSettings(request);
				}
				else
				{
					response.result = SetRegisteredItemsInPanelHomeMenu(request);
				}
			} catch (Exception e) {
				Logger.LogError("CustomizeOperationPanelAdapter.set_customize_operation_panel_settings(): Exception caught: ", e);
				throw;
			}

			return response;
		}

		/// <summary>
		/// Accepts main_functionality_area either as an ArrayList, which is wrapped in a new
		/// collection, or as a FunctionalityItemCollection. Any other runtime type makes the cast
		/// throw, while null passes through and leads to a null area being sent.
		/// </summary>
		private RESULT_CODE_TYPE SetRegisteredItemsInPanelHomeMenu(set_customize_operation_panel_settingsRequest request)
		{
			FunctionalityItemCollection collection;
			if (request.main_functionality_area is ArrayList arrayList)
			{
				collection = new FunctionalityItemCollection(arrayList);
			}
			else
			{
				collection = (FunctionalityItemCollection)request.main_functionality_area;
			}

			// In multiset mode unregistered items are removed first, so the Id lookups that follow
			// see only items that will be written.
			if (IsMultiset && collection != null) {
				collection.RemoveAll(item => !item.Registered);

				CollectDataForOptionButtons(collection);
				CollectDataForTrays(collection);
			}

			var settings = new Core.Services.Soap.DeviceSettingManagement.PanelSettings.HOME_MENU_ITEM_INFORMATION_ENTRY
			{
				main_functionality_area = ToDeviceSoapEntries(collection),
				background_imageSpecified = request.background_imageSpecified,
				background_image = request.background_image,
				utility_area = request.utility_area,
				utility_area_always_displayedSpecified = request.utility_area_always_displayedSpecified,
				utility_area_always_displayed = request.utility_area_always_displayed
			};

			var ret = panelProgramWrapper.SetPanelHomeMenuItem(settings);
			// The wrapper's result is mapped to this namespace's RESULT_CODE_TYPE by name; a name
			// missing from that enum makes Enum.Parse throw ArgumentException.
			return (RESULT_CODE_TYPE)Enum.Parse(typeof(RESULT_CODE_TYPE), ret.ToString());
		}

		/// <summary>
		/// Same steps as SetRegisteredItemsInPanelHomeMenu, but writes through the setting endpoint
		/// and leaves out the utility_area_always_displayed fields.
		/// </summary>
		private RESULT_CODE_TYPE SetRegisteredItemsInPanelHomeSettings(set_customize_operation_panel_settingsRequest request)
		{
			FunctionalityItemCollection collection;
			if (request.main_functionality_area is ArrayList arrayList)
			{
				collection = new FunctionalityItemCollection(arrayList);
			}
			else
			{
				collection = (FunctionalityItemCollection)request.main_functionality_area;
			}

			Logger.LogError("CustomizeOperationPanelAdapter.SetRegisteredItemsInPanelHomeSettings(): Collection: {0}", collection);

			if (IsMultiset && collection != null)
			{
				collection.RemoveAll(item => !item.Registered);

				CollectDataForOptionButtons(collection);
				CollectDataForTrays(collection);
			}

			var settings = new Core.Services.Soap.DeviceSettingManagement.PanelSettings.HOME_MENU_ITEM_INFORMATION_ENTRY
			{
				main_functionality_area = ToDeviceSoapEntries(collection),
				background_imageSpecified = request.background_imageSpecified,
				background_image = request.background_image,
				utility_area = request.utility_area,
			};

			var ret = panelProgramWrapper.SetPanelHomeMenuSetting(settings);
			return (RESULT_CODE_TYPE)Enum.Parse(typeof(RESULT_CODE_TYPE), ret.ToString());
		}

		/// <summary>
		/// Handles application items only. The application list is fetched only when some exist,
		/// then converted to items and passed with them to the strategy's EvaluateItemIdByName.
		/// </summary>
		private void CollectDataForTrays(FunctionalityItemCollection collection) {
			List<HomeMenuMainFunctionalityAreaItem> appItems = collection.Where(FunctionItemEvaluatorStrategy.IsApplication).ToList();
			if (appItems.Any()) {
				List<HomeMenuMainFunctionalityAreaItem> allApps = hyPasApplicationWrapper.GetRecordList().Select(FunctionItemEvaluatorStrategy.Convert).ToList();
				multisetStrategy.EvaluateItemIdByName(appItems, allApps);
			}
		}

		/// <summary>
		/// Program and workflow records are merged into one candidate list, programs first, so both
		/// kinds are looked up in a single EvaluateItemIdByName pass.
		/// </summary>
		private void CollectDataForOptionButtons(FunctionalityItemCollection collection) {
			List<HomeMenuMainFunctionalityAreaItem> functionalItems = collection.Where(FunctionItemEvaluatorStrategy.IsProgramOrWizard).ToList();
			if (functionalItems.Any()) {
				List<HomeMenuMainFunctionalityAreaItem> allPrograms = panelProgramWrapper.GetRecordList().Select(FunctionItemEvaluatorStrategy.Convert).ToList();
				IEnumerable<HomeMenuMainFunctionalityAreaItem> allWorkflows = workflowEntryWrapper.GetRecordList().Select(FunctionItemEvaluatorStrategy.Convert);
				allPrograms.AddRange(allWorkflows);

				multisetStrategy.EvaluateItemIdByName(functionalItems, allPrograms);
			}
		}

		/// <summary>
		/// Returns null for a null collection. Otherwise it returns an array, possibly empty,
		/// holding only the Registered items that the converter maps to a device entry; items it
		/// cannot map are skipped.
		/// </summary>
		private static Core.Services.Soap.DeviceSettingManagement.PanelSettings.HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY[] ToDeviceSoapEntries(
			IEnumerable<HomeMenuMainFunctionalityAreaItem> collection) {
			Core.Services.Soap.DeviceSettingManagement.PanelSettings.HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY[]
				ret = null;
			if (collection != null) {
				var deviceEntryItems = new List<Core.Services.Soap.DeviceSettingManagement.PanelSettings.HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY>();
				foreach (var functionalityItem in collection) {
					if (functionalityItem.Registered) {
						var deviceEntry = HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR.GetInstance().Ui2Vo(functionalityItem) as
							Core.Services.Soap.DeviceSettingManagement.PanelSettings.HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY;
						if (deviceEntry != null) {
							deviceEntryItems.Add(deviceEntry);
						}
					}
				}

				ret = deviceEntryItems.ToArray();
			}

			return ret;
		}
	}
}
