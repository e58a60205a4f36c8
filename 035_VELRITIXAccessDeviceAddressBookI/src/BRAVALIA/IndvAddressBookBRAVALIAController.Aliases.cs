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
    private AddressBookIndividualModel addIndvModel => this.kmAddressBookMod;

    private AddressBookIndividualModel _wsdlSettings => this.kmAddressBookMod;

    // The connection.
    private Hashtable deviceInfoDictionary => this.parameters;

    // The session token and the services that use it.
    private USERTOKEN_ENTRY kmDeviceUserToken { get => this.token; set => this.token = value; }

    private USERTOKEN_ENTRY _authenticationInfo { get => this.token; set => this.token = value; }

    private ILoginController soapUserClient => this.loginController;

    private AddressBookIndividualService indvAddressService => this.indvAddressBookService;

    private IUserListService _userListService => this.userListService;

    // The one-touch keys go through the panel settings service.
    private PanelSettingService ServiceClient => this.oneTouchService;

    // The encryption keys the device offers.
    private List<int> userAuthElements { get => this.faxOptionlistAvailableInList; set => this.faxOptionlistAvailableInList = value; }

    // What was read from the device.
    private INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[] cacheIndvEntries => this.addressBookResult;

    private Dictionary<int, PERSONAL_ADDRESS_ENTRY[]> cachePersonalEntries => this.allIndividualData;

    private Dictionary<int, GROUP_ADDRESS_ENTRY[]> cacheGroupEntriesbyIndv => this.allGroupData;

    private List<PERSONAL_ADDRESS_ENTRY> cacheDeviceMemories => this.allIndividualDetailsDest;

    private List<GROUP_ADDRESS_ENTRY> cacheIndvGroups => this.allGroupDetailsDest;

    // The one-touch keys: read from the device, queued, and sent.
    private Dictionary<int, ONE_TOUCH_KEY_ENTRY[]> EntryDictionary => this.oneTouchIndexWiseDestinations;

    private List<ONE_TOUCH_KEY_ENTRY> ResultList => this.oneTouchKeyGetList;

    private Dictionary<int, List<IndvOneTouchKeyValue>> _resultsToDeleteDictionary => this.oneTouchGetListDestIndexWise;

    private int pairsCountPerOperationConst => this.delOneTouchKeyAtaTime;

    // Cancel, results and listeners.
    private bool CancelCurrentOperation { get => this.cancelRequested; set => this.cancelRequested = value; }

    private List<SubOperation> subOperations => this.subOperationResult;

    private OperationResultDelegate DataChanged => this.onOperationResult;
}
