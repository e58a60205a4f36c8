using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using ONE_TOUCH_KEY_ENTRY = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.ONE_TOUCH_KEY_ENTRY;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA;

public partial class IndvAddressBookBRAVALIAController
{
    // Other names the parts of this controller read its fields under. Each stands for the field
    // of the main file (or of Caches.cs) whose type and use it shares.

    // The model settings.
    private AddressBookIndividualModel cr => this.kmAddressBookMod;

    private AddressBookIndividualModel addIndvModel => this.kmAddressBookMod;

    private AddressBookIndividualModel _wsdlSettings => this.kmAddressBookMod;

    // The connection.
    private AdaptorParams cs => this.adaptorParams;

    private SoapParams ct => this.adaptorSoapParams;

    private string cu => this.basedModelName;

    private Hashtable deviceInfoDictionary => this.parameters;

    // The session token and the services that use it.
    private USERTOKEN_ENTRY cw { get => this.token; set => this.token = value; }

    private USERTOKEN_ENTRY kmDeviceUserToken { get => this.token; set => this.token = value; }

    private USERTOKEN_ENTRY _authenticationInfo { get => this.token; set => this.token = value; }

    private ILoginController ef { get => this.loginController; set => this.loginController = value; }

    private ILoginController soapUserClient => this.loginController;

    private AddressBookIndividualService cy => this.indvAddressBookService;

    private AddressBookIndividualService indvAddressService => this.indvAddressBookService;

    private IUserListService cz { get => this.userListService; set => this.userListService = value; }

    private IUserListService _userListService => this.userListService;

    // The one-touch keys go through the panel settings service.
    private PanelSettingService ev => this.oneTouchService;

    private PanelSettingService ServiceClient => this.oneTouchService;

    // The encryption keys the device offers.
    private List<int> cx => this.faxOptionlistAvailableInList;

    private List<int> userAuthElements { get => this.faxOptionlistAvailableInList; set => this.faxOptionlistAvailableInList = value; }

    // What was read from the device.
    private INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] dn { get => this.addressBookResult; set => this.addressBookResult = value; }

    private INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] cacheIndvEntries => this.addressBookResult;

    private Dictionary<int, PERSONAL_ADDRESS_ENTRY[]> dp => this.allIndividualData;

    private Dictionary<int, PERSONAL_ADDRESS_ENTRY[]> cachePersonalEntries => this.allIndividualData;

    private Dictionary<int, GROUP_ADDRESS_ENTRY[]> dq => this.allGroupData;

    private Dictionary<int, GROUP_ADDRESS_ENTRY[]> cacheGroupEntriesbyIndv => this.allGroupData;

    private List<PERSONAL_ADDRESS_ENTRY> dr => this.allIndividualDetailsDest;

    private List<PERSONAL_ADDRESS_ENTRY> cacheDeviceMemories => this.allIndividualDetailsDest;

    private List<GROUP_ADDRESS_ENTRY> ds => this.allGroupDetailsDest;

    private List<GROUP_ADDRESS_ENTRY> cacheIndvGroups => this.allGroupDetailsDest;

    // What a Submit has sent to the device.
    private List<INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY> dt => this.validaddressBookResult;

    private List<PERSONAL_ADDRESS_ENTRY> du => this.validaddressBookResultPersonalDest;

    private List<GROUP_ADDRESS_ENTRY> dv => this.validaddressBookResultGroup;

    // The queues of Caches.cs.
    private List<IndvAddressValue> dc => this.cacheAddIndvEntries;

    private List<IndvAddressValue> df => this.cacheEditIndvEntries;

    private List<int> di => this.cacheRemoveIndvEntries;

    private List<IndvPersonalAddressValue> dd => this.cacheAddPersonals;

    private List<IndvPersonalAddressValue> dg => this.cacheEditPersonals;

    private Dictionary<int, List<IndvPersonalAddressValue>> dl => this.cacheRemovePersonals;

    private List<int> dk => this.cacheRemoveRecords;

    private List<IndvGroupAddressValue> de => this.cacheAddGroups;

    private List<IndvGroupAddressValue> dh => this.cacheEditGroups;

    private Dictionary<int, List<IndvGroupAddressValue>> dm => this.cacheGroupEntries;

    // The one-touch keys: read from the device, queued, and sent.
    private bool eo => this.applyLimitToDestinations;

    private Dictionary<int, ONE_TOUCH_KEY_ENTRY[]> ep => this.oneTouchIndexWiseDestinations;

    private Dictionary<int, ONE_TOUCH_KEY_ENTRY[]> EntryDictionary => this.oneTouchIndexWiseDestinations;

    private List<ONE_TOUCH_KEY_ENTRY> ResultList => this.oneTouchKeyGetList;

    private List<IndvOneTouchKeyValue> er => this.oneTouchGetListDest;

    private Dictionary<int, List<IndvOneTouchKeyValue>> es => this.oneTouchGetListDestIndexWise;

    private Dictionary<int, List<IndvOneTouchKeyValue>> _resultsToDeleteDictionary => this.oneTouchGetListDestIndexWise;

    private List<IndvOneTouchKeyValue> et => this.oneTouchGetListDestFail;

    private List<ONE_TOUCH_KEY_ENTRY> eu => this.oneTouchGetListValid;

    private int ew => this.addOneTouchKeyAtaTimeCount;

    private int ex => this.editOneTouchKeyAtaTime;

    private int pairsCountPerOperationConst => this.delOneTouchKeyAtaTime;

    // Cancel, results and listeners.
    private bool CancelCurrentOperation { get => this.cancelRequested; set => this.cancelRequested = value; }

    private List<SubOperation> subOperations => this.subOperationResult;

    private OperationResultDelegate DataChanged => this.onOperationResult;
}
